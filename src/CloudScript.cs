using UnityEngine;

/// <summary>
/// Clouds streaming past the camera above altitude 100: they thicken with height and rush by
/// faster with speed. CameraFollow turns the object on and off and feeds it every frame.
/// </summary>
public class CloudScript : MonoBehaviour
{
    public ParticleSystem cloudPartical;

    public void ChangeSpeedEffect(float speed, float altitude)
    {
        ParticleSystem.MainModule mainModule = cloudPartical.main;

        Color pc = mainModule.startColor.color;
        // Clear at altitude 100, full at 200 and above.
        pc.a = Mathf.Clamp01((altitude - 100f) * 0.01f);
        mainModule.startColor = pc;

        // Speed 20 gives 2, speed 50 gives 5.
        mainModule.simulationSpeed = speed * 0.1f;
    }
}
