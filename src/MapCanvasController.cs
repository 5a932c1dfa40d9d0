using UnityEngine;

/// <summary>
/// The radar: its centre is the player's plane, which GamePlayManager hands over when a plane
/// spawns. Each MapMarker places its icon around that centre.
/// </summary>
public class MapCanvasController : MonoBehaviour
{
    public static MapCanvasController _instance;

    public Transform playerTransform;
    // Map units per world unit.
    public float mapScale = 0.1f;

    void Awake()
    {
        _instance = this;
    }
}
