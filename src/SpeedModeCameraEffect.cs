/*
 * Drives a speed-lines particle system from a speed value by setting its start alpha and playback
 * rate.
 */
using UnityEngine;

public class SpeedModeCameraEffect : MonoBehaviour
{

  public ParticleSystem particalSpeed;
  public float minAlpha;
  public float maxAlpha;
  public float minSpeed;
  public float maxSpeed;

  public void ChangeSpeedEffect(float speed)
  {

    ParticleSystem.MainModule mainModule = particalSpeed.main;

    Color pc = mainModule.startColor.color;
		// Speed 40 gives alpha 0.6; below 20 it goes negative.
		pc.a = (speed - 20.0f) * 0.03f;
    mainModule.startColor = pc;

    // Speed 10 plays at 8x.
    mainModule.simulationSpeed = 3f + (speed - 5f);
  }
  public void ChangeSpeedEffect2X(float speed)
  {

    ParticleSystem.MainModule mainModule = particalSpeed.main;

    Color pc = mainModule.startColor.color;
    mainModule.startColor = pc;

    mainModule.simulationSpeed = 3f + (speed - 5f);
  }
}
