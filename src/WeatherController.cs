using System.Collections;
using UnityEngine;

/// <summary>
/// The gameplay scene's weather. Day is the default; a mission picks another in its OnEnable or
/// Start. Night dims the sun and switches the airports to their night look, thunder night adds
/// rain, and fog is left to the mission, which thickens RenderSettings fog itself.
/// </summary>
public class WeatherController : MonoBehaviour
{
    public static WeatherController _instance;

    public enum WeatherType
    {
        DayWeather,
        NightWeather,
        ThunderNightWeather,
        FoggyWeather
    }

    public WeatherType _wetherType;
    public Light sunLight;
    public float dayLightIntensity = 1f;
    public float nightLightIntensity = 0.2f;
    public Airport[] airports;
    public GameObject rain;
    public GameObject lightning;

    WeatherType currentWeather;

    void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        // The scene starts as day; a weather a mission sets is applied on the next frame.
        if (_wetherType != currentWeather)
        {
            setWeather();
        }
    }

    void setWeather()
    {
        currentWeather = _wetherType;
        bool isNight = _wetherType == WeatherType.NightWeather || _wetherType == WeatherType.ThunderNightWeather;

        sunLight.intensity = isNight ? nightLightIntensity : dayLightIntensity;
        for (int i = 0; i < airports.Length; i++)
        {
            if (isNight)
                airports[i].setNight();
            else
                airports[i].setDay();
        }
        rain.SetActive(_wetherType == WeatherType.ThunderNightWeather);
    }

    /// <summary>
    /// Lightning strikes for the given seconds. The mission runs it as its own coroutine.
    /// </summary>
    public IEnumerator LightningFall(float time)
    {
        lightning.SetActive(true);
        yield return new WaitForSeconds(time);
        lightning.SetActive(false);
    }
}
