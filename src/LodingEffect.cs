using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen's progress bar, fed by GameManager while a scene loads.
/// </summary>
public class LodingEffect : MonoBehaviour
{
    public Image m_LodingBar;

    // value runs from 0 to 1.
    public void setLodingBArValue(float value)
    {
        m_LodingBar.fillAmount = value;
    }
}
