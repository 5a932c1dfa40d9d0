using UnityEngine;

/// <summary>
/// Stop zone on a mission course (landing spot, green or red zone): the first time the player's
/// plane comes to a stop inside it, the zone is marked checked and the mission it belongs to is
/// told through TakeOffPointTriger. The mission reads isChecked to tell which zone it was.
/// </summary>
public class StopPoint : MonoBehaviour
{
    public bool isChecked;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && !isChecked)
        {
            // Counts only once the plane has almost stopped, at speed 1 or below.
            if (other.attachedRigidbody.velocity.magnitude <= 1)
            {
                isChecked = true;
                GetComponentInParent<MissionSpecs>().BroadcastMessage("TakeOffPointTriger");
            }
        }
    }
}
