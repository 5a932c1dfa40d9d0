using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD speedometer: shows the speed GamePlayManager hands it every frame.
/// </summary>
public class SpeedMeter : MonoBehaviour
{
    public Text speedText;

    public void setSpeed(int speed)
    {
        speedText.text = speed.ToString();
    }
}
