/*
 * Raises the shared refuel event each time a Player-tagged object enters this trigger.
 */
using UnityEngine;

public class FreeModeRefuling : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("PLayer entgerrrr");
            Events._Instance.freeModeRefule();
        }
    }
}
