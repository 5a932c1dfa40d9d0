/*
 * Swaps the airport between day and night looks: setNight and setDay give each renderer the
 * material at the same index in the matching array, then switch the night light objects on or off.
 */
using UnityEngine;

public class Airport : MonoBehaviour 
{
    public Renderer[] EnviromentRenderers;
    public Material[] dayEnviromentMaterials;
    public Material[] NightEnviromentMaterials;
    public GameObject[] NightLights;



	public void setNight()
    {
        for (int i = 0; i < EnviromentRenderers.Length; i++)
        {
            // The material arrays are paired by index with EnviromentRenderers, so each must hold
            // at least as many entries as there are renderers.
            EnviromentRenderers[i].material = NightEnviromentMaterials[i];
        }

        for(int i=0; i <NightLights.Length; i++)
        {
            NightLights[i].SetActive(true);
        }

    }

     public void setDay()
    {
        for (int i = 0; i < EnviromentRenderers.Length; i++)
        {
            EnviromentRenderers[i].material = dayEnviromentMaterials[i];
        }

        for (int i = 0; i < NightLights.Length; i++)
        {
            NightLights[i].SetActive(false);
        }

    }
}
