using UnityEngine;

/// <summary>
/// A star on a mission course: the first time the player's plane touches it, the mission is told
/// through Events._starTake (most missions count stars for their second objective) and the star
/// hides.
/// </summary>
public class StarPoint : MonoBehaviour
{

    public bool isChecked;

    void OnTriggerEnter(Collider other)
    {
        // isChecked stops one star from being counted twice.
        if (other.tag == "Player" && !isChecked)
        {
            isChecked = true;
            SoundManager._Instance.playCheckpointSound();
            Events._Instance._starTake();
            gameObject.SetActive(false);
        }
    }
}
