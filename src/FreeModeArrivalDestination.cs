/*
 * Completes a free-mode arrival mission when the player's rigidbody is inside this trigger at a
 * speed of 1 or less. It sets the completion heading, pays the arrival reward, and hides the
 * destination so it completes only once.
 */
using UnityEngine;

public class FreeModeArrivalDestination : MonoBehaviour 
{
    public MissionFreeMode _freeModeMission;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (other.attachedRigidbody.velocity.magnitude <= 1)
            {
               FreeModeManager._instance.FreeModeCompleteHeadingText.text = _freeModeMission.DestinationCompleteMission;
               _freeModeMission.FreeModeMissionComplete(FreeModeManager._instance.arrivalRewardAmount);

               gameObject.SetActive(false);
            }
        }
    }
}
