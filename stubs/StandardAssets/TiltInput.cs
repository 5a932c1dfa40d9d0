// Stand-in for the Standard Assets' mobile tilt control (UnityStandardAssets.CrossPlatformInput.TiltInput), which
// the gameplay scene puts on its Tilt control: while enabled it turns the device tilt into a virtual axis.
namespace UnityStandardAssets.CrossPlatformInput
{
    using UnityEngine;

    public class TiltInput : MonoBehaviour
    {
        public enum AxisOptions { SidewaysAxis, ForwardAxis }

        public string axisName = "Horizontal";
        public AxisOptions tiltAroundAxis = AxisOptions.SidewaysAxis;
        // The tilt in degrees that gives a full axis value.
        public float fullTiltAngle = 25f;

        float levelAngle;

        // The way the device is held when the control shows counts as level.
        void OnEnable()
        {
            levelAngle = Angle();
        }

        void Update()
        {
            float tilt = Mathf.DeltaAngle(levelAngle, Angle()) / fullTiltAngle;
            // Right side down gives a positive sideways value; the top edge tipped up (towards the
            // player) a negative forward one, which pulls the nose up.
            CrossPlatformInputManager.SetAxis(axisName, Mathf.Clamp(tiltAroundAxis == AxisOptions.SidewaysAxis ? tilt : -tilt, -1f, 1f));
        }

        void OnDisable()
        {
            CrossPlatformInputManager.SetAxis(axisName, 0f);
        }

        // Gravity in screen axes: x right, y up, z out of the screen.
        float Angle()
        {
            Vector3 g = Input.acceleration;
            if (tiltAroundAxis == AxisOptions.SidewaysAxis)
                return Mathf.Atan2(g.x, Mathf.Sqrt(g.y * g.y + g.z * g.z)) * Mathf.Rad2Deg;
            return Mathf.Atan2(-g.y, -g.z) * Mathf.Rad2Deg;
        }
    }
}
