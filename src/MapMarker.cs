using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An object's icon on the radar: shown while the marker is enabled, hidden while it is disabled,
/// and kept at the object's place relative to the player, north up. An icon that a prefab keeps on
/// its object (a launched missile's) moves onto the radar when the marker is enabled, and goes with
/// its object.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public Image markerImage;

    void OnEnable()
    {
        if (MapCanvasController._instance != null && markerImage.transform.parent == transform)
            markerImage.transform.SetParent(MapCanvasController._instance.transform, false);
        markerImage.enabled = true;
    }

    void OnDestroy()
    {
        if (markerImage != null)
            Destroy(markerImage.gameObject);
    }

    void OnDisable()
    {
        markerImage.enabled = false;
    }

    void LateUpdate()
    {
        MapCanvasController map = MapCanvasController._instance;
        // No plane has spawned yet, so there is no centre to place the icon around.
        if (map == null || map.playerTransform == null)
            return;

        Vector3 offset = transform.position - map.playerTransform.position;
        markerImage.transform.localPosition = new Vector3(offset.x, offset.z, 0) * map.mapScale;
    }
}
