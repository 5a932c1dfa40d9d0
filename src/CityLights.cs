/*
 * Holds Inspector settings for city lights: a material, two HDR colors and a spacing; it defines
 * no behavior.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CityLights : MonoBehaviour {

    public Material omnidirectionalCityLightsMat;

  [ColorUsageAttribute(true, true, 0f, 8f, 0.125f,3f)]
  public Color amberColor;
  [ColorUsageAttribute(true, true, 0f, 8f, 0.125f, 3f)]
  public Color whiteColor;
    public float spacing = 30f;
   
}
