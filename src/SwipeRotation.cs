using UnityEngine;

/// <summary>
/// The Swipeable camera view: a finger dragged across the touch field swings the camera round the
/// plane. It sits beside CameraFollow, which enables it only for that view and puts the camera back
/// at its rest place (local zero) for the others.
/// </summary>
public class SwipeRotation : MonoBehaviour
{
    public FixedTouchField touchField;
    // Degrees turned per pixel dragged.
    public float rotationSpeed = 0.2f;

    private CameraFollow _cameraFollow;

    void Awake()
    {
        _cameraFollow = GetComponent<CameraFollow>();
    }

    void Update()
    {
        if (!_cameraFollow.targetObj)
            return;

        Vector3 pivot = _cameraFollow.targetObj.transform.position;
        Transform cameraTransform = _cameraFollow.CameraTransform;
        // A sideways drag turns the camera round the plane, an upward drag lowers it.
        cameraTransform.RotateAround(pivot, Vector3.up, touchField.TouchDist.x * rotationSpeed);
        cameraTransform.RotateAround(pivot, cameraTransform.right, -touchField.TouchDist.y * rotationSpeed);
    }
}
