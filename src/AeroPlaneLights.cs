using UnityEngine;

/// <summary>
/// The plane's navigation and landing lights, off by day. Night missions turn them on.
/// </summary>
public class AeroPlaneLights : MonoBehaviour
{
    public GameObject[] NightLights;

    public void NightEffectOn()
    {
        for (int i = 0; i < NightLights.Length; i++)
        {
            NightLights[i].SetActive(true);
        }
    }
}
