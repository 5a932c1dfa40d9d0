using UnityEngine;

/// <summary>
/// Gate of a timed course: marked checked the first time the player's plane flies through it.
/// The mission only reads the flag; the gate's Checkpoint does the counting.
/// </summary>
public class RacePoints : MonoBehaviour
{
    public bool isChecked;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            isChecked = true;
        }
    }
}
