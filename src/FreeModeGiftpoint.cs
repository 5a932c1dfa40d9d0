/*
 * A collectible trigger that fires once when the Player enters it. It swaps its map marker sprite,
 * plays a sound, raises the shared gift event and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeGiftpoint : MonoBehaviour
{

    public bool isChecked;

    public Sprite m_ChangeMarkerSprite;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !isChecked)
        {
            GetComponent<MapMarker>().markerImage.sprite = m_ChangeMarkerSprite;
            // Set before the event so a repeat entry cannot count the same point twice before a
            // mission reset.
            isChecked = true;
            Debug.Log("Entering The Trigger");
            SoundManager._Instance.playCheckpointSound();
            Events._Instance.freeModeGiftPoint();
            gameObject.SetActive(false);
        }

    }
}
