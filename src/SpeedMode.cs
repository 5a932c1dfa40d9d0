using UnityEngine;

/// <summary>
/// The 2x speed switch on the gameplay HUD. Turning it on doubles the engine power of the plane
/// flying (so its top speed doubles), tells the missions (Events _speed2xDelegate) and starts the
/// camera's 2x effect; turning it off gives the engine its own power back and ends the effect.
/// </summary>
public class SpeedMode : MonoBehaviour
{
    public static SpeedMode _instance;

    private bool isOn;

    void Awake()
    {
        _instance = this;
    }

    public void set2xOn(bool value)
    {
        // The camera runs the effect, so it goes on even if this switch is hidden meanwhile.
        CameraFollow cameraFollow = GamePlayManager._Instance._cameraFollowScript;
        AeroplaneCustomeController plane = GamePlayManager._Instance._aeroplane;
        if (value != isOn && plane)
            plane.MaxEnginePower *= value ? 2f : 0.5f;
        isOn = value;
        if (value)
        {
            Events._Instance._speed2xDelegate();
            cameraFollow.StartCoroutine(cameraFollow.set2xSpeedEffect(1f, true));
        }
        else
        {
            cameraFollow.StartCoroutine(cameraFollow.set2xSpeedEffectOff(1f, true));
        }
    }
}
