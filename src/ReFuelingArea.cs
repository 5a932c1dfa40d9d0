using UnityEngine;

/// <summary>
/// Refuelling zone behind the tanker: isRefueling is true while the player's plane is inside it,
/// and the mission fills the tank for as long as it stays true.
/// </summary>
public class ReFuelingArea : MonoBehaviour
{
    public bool isRefueling;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            isRefueling = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            isRefueling = false;
        }
    }
}
