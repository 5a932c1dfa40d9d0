// Stand-in for Unity Standard Assets' UnityStandardAssets.ImageEffects.MotionBlur: a screen effect
// that is only switched on and off; it draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : MonoBehaviour
    {
    }
}
