/*
 * A speed gate that counts as passed once, and only when the Player goes through fast enough. It
 * then marks its map marker, plays a sound, raises the speed-trap event with its transform and
 * hides itself.
 */
using UnityEngine;

public class FreeModeSpeedTrapPoint : MonoBehaviour
{
    public bool isChecked;

    public Sprite m_ChangeMarkerSprite;

    public TextMesh _text3D;
    public float minimumSpeed;
    private void Start()
    {
        _text3D.text = minimumSpeed + " KM/H";
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !isChecked)
        {
            // The speed is the rigidbody speed scaled by the selected aeroplane's speedMultiplier.
            // A speed of 40 with a multiplier of 4 gives 160, which passes a 150 gate. A slower
            // pass changes nothing, so the gate can be tried again on a later entry.
            if (other.attachedRigidbody.velocity.magnitude * GamePlayManager._Instance._allFlightsData.Aeroplanes[PlayerPrefsHelper.getAeroplane()].speedMultiplier >= minimumSpeed)
            {
                GetComponent<MapMarker>().markerImage.sprite = m_ChangeMarkerSprite;
                isChecked = true;
                SoundManager._Instance.playCheckpointSound();
                Events._Instance.freeModespeedTrapPoint(this.transform);
                gameObject.SetActive(false);
            }
        }
    }
}
