/*
 * Marks a checkpoint as passed the first time a collider tagged Player enters its trigger. It
 * swaps the radar marker sprite and the particle objects, plays the checkpoint sound, and
 * broadcasts CheckPointTriger with its own transform through the MissionSpecs object two levels
 * up.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

    [SerializeField]
    GameObject currentPartical;

    [SerializeField]
    GameObject checkedPartical;

    [SerializeField]
    private Sprite m_ChangeMarkerSprite;

    [HideInInspector]
    public Vector3 currentPosition;
    public bool isChecked;
    int counter;

    void Awake()
    {
        if (!m_ChangeMarkerSprite)
        {
            Debug.LogError("No Sprite Added to Change on Radar");
        }
    }

    void CheckpointTriger()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Detected");
            Debug.Log("Counter Value :: " + counter);

            // isChecked makes the pass happen once, so later entries only log.
            if (!isChecked)
            {
                GetComponent<MapMarker>().markerImage.sprite = m_ChangeMarkerSprite;
                isChecked = true;
                Debug.Log("Entering The Trigger");
                currentPartical.SetActive(false);
                checkedPartical.SetActive(true);
                SoundManager._Instance.playCheckpointSound();
                // The checkpoint must sit exactly two levels below the object that holds
                // MissionSpecs.
                transform.parent.parent.GetComponent<MissionSpecs>().BroadcastMessage("CheckPointTriger", transform);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
    }

}
