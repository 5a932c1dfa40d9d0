using UnityEngine;

/// <summary>
/// Reads the device tilt from Input.acceleration (gravity in screen axes: x right, y up, z out of
/// the screen) and gives angleC, the tilt in degrees relative to the way the device was held when
/// this was enabled, which counts as level. Calibration shows a roll and a pitch controller.
/// </summary>
public class TilltController : MonoBehaviour
{
    // False: roll, turning the device like a steering wheel. True: pitch, tipping its top edge
    // away or towards the player.
    public bool isPitch;
    [HideInInspector]
    public float angleC;

    private float levelAngle;

    void OnEnable()
    {
        levelAngle = TiltAngle();
        angleC = 0;
    }

    void Update()
    {
        angleC = Mathf.DeltaAngle(levelAngle, TiltAngle());
    }

    // Held upright the gravity reads (0, -1, 0), which is 0 on both axes. Roll is measured out of
    // the screen's up-and-out plane, so it does not change with pitch.
    private float TiltAngle()
    {
        Vector3 gravity = Input.acceleration;
        if (isPitch)
            return Mathf.Atan2(gravity.z, -gravity.y) * Mathf.Rad2Deg;
        return Mathf.Atan2(gravity.x, Mathf.Sqrt(gravity.y * gravity.y + gravity.z * gravity.z)) * Mathf.Rad2Deg;
    }
}
