/*
 * A trigger that counts as reached once when the Player enters it. It then marks its map marker,
 * plays a sound, raises the shared checkpoint event and hides itself.
 */
using UnityEngine;

public class FreeModeCheckpoint : MonoBehaviour
{

    public bool isChecked;
    public Sprite m_ChangeMarkerSprite;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !isChecked)
        {
            GetComponent<MapMarker>().markerImage.sprite = m_ChangeMarkerSprite;
            // Stays set until the mission manager clears it on the next accept.
            isChecked = true;
            Debug.Log("Entering The Trigger");
            SoundManager._Instance.playCheckpointSound();
            Events._Instance.freeModeCheckpoint();
            gameObject.SetActive(false);
        }
    }
}
