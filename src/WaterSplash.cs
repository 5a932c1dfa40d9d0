/*
 * Drives the water spray and crash splash under the player's plane. Start takes the plane from the
 * gameplay manager and silences both emitters. LateUpdate then follows the plane, animating the
 * spray while it skims just above the water and raising or fading an on-screen distortion. A
 * plane-destroyed event, subscribed while enabled, swaps the spray for the crash burst, which
 * stops after two seconds or when the plane is grounded.
 */
using UnityEngine;

public class WaterSplash : MonoBehaviour
{
    public AeroplanesContainer _allFlightsData;
    public ParticleSystem waterCrashParticle;
    public Vector3 offset;

    [SerializeField]
    AeroplaneCustomeController _aeroplane = null;

    [SerializeField]
    GameObject _aeroplaneObject = null;

    public StaticRainBehaviour waterOnScreen;

    private float timer = 0;

    private ParticleSystem waterParticle;
    private int currentFlightIndex;

    private GameObject _water;
    private GameObject _waterObject;
    private float counter = 0;
    private AeroplaneCustomeController _aeroplaneCustomController;

    private void OnEnable()
    {
        AddEvents();
    }

    public void Start()
    {
        _waterObject = GameObject.Find("WaterEffectPoint");

        _aeroplaneObject = GamePlayManager._Instance._aeroplaneObject;
        _aeroplane = GamePlayManager._Instance._aeroplane;

        waterParticle = GetComponent<ParticleSystem>();
        // Both emitters start off; LateUpdate and WaterCrash decide when each one emits.
        var er = waterParticle.emission;
        er.enabled = false;

        _aeroplaneCustomController = _aeroplane.GetComponent<AeroplaneCustomeController>();

        waterCrashParticle.transform.localPosition = new Vector3(0, 0, 0);
        _water = GameObject.FindGameObjectWithTag("Water");
        var er1 = waterCrashParticle.emission;
        er1.enabled = false;
    }

    private void Update()
    {
        // Pins the height each frame before LateUpdate moves the object.
        transform.transform.position = new Vector3(gameObject.transform.position.x, 35.99f, gameObject.transform.position.z);
    }

    private void LateUpdate()
    {
        // Re-read every frame so a replaced plane is picked up; with none, nothing updates.
        _aeroplane = GamePlayManager._Instance._aeroplane;

        if (_aeroplane == null)
        {
            return;
        }

        Vector3 _currentPlanePos = _aeroplane.gameObject.transform.position;

        if (_waterObject)
        {
            // Steps at most 100 units per second, so it never overshoots the target.
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, _waterObject.transform.position, Time.deltaTime * 100);

        }
        else
        {
            waterCrashParticle.gameObject.SetActive(false);
        }

        gameObject.transform.LookAt(_aeroplane.gameObject.transform.position);
        waterCrashParticle.transform.localPosition = new Vector3(_aeroplane.gameObject.transform.position.x, 34.63f, _aeroplane.gameObject.transform.position.z);

        var main = waterParticle.main;
        var em = waterParticle.emission;
        var sh = waterParticle.shape;

        var emWaterCrash = waterCrashParticle.emission;

        // Spray band: the plane is 0 to 5 units above the water, e.g. plane at 38 over water at 35
        // gives 3.
        if (_aeroplane.transform.position.y - _water.transform.position.y < 5f && _aeroplane.transform.position.y - _water.transform.position.y > 0f)
        {
            em.enabled = true;
            main.startSize = Lerp(1, 2.6f, true);
            main.gravityModifier = Lerp(-0.2f, 0.2f, true);
            sh.radius = Lerp(1, 1.5f, true);
            if (waterOnScreen.Variables.DistortionValue < 190)
            {
                waterOnScreen.Variables.DistortionValue = Mathf.Lerp(waterOnScreen.Variables.DistortionValue, 190, Time.deltaTime * 0.1f);
            }
        }
        else if (_aeroplane.transform.position.y > 6f)
        {
            // Reached on absolute height above 6, not the gap to the water; when neither branch
            // matches, emission and distortion keep their state.
            em.enabled = false;

            if (waterOnScreen.Variables.DistortionValue > 1)
            {
                waterOnScreen.Variables.DistortionValue = Mathf.Lerp(waterOnScreen.Variables.DistortionValue, 0.05f, Time.deltaTime * 0.2f);

            }
            counter = 0;
        }

        // Overrides both branches: on the ground all effects stop and distortion clears at once.
        if (_aeroplaneCustomController.isInAir == false)
        {
            em.enabled = false;
            emWaterCrash.enabled = false;
            waterOnScreen.Variables.DistortionValue = 0;
        }
        // The timer adds frame time while crash emission is on and switches it off after two
        // seconds.
        if (emWaterCrash.enabled == true)
        {
            timer += Time.deltaTime;
            if (timer > 2)
            {
                emWaterCrash.enabled = false;
                timer = 0;
            }
        }
    }
    private void AddEvents()
    {
        // Paired with RemoveEvents in OnDisable so the handler is detached on disable.
        Events._Instance._planeDestroyed += WaterCrash;
    }

    private void RemoveEvents()
    {
        Events._Instance._planeDestroyed -= WaterCrash;
    }

    void WaterCrash()
    {
        var ePlane = waterParticle.emission;
        ePlane.enabled = false;
        var eCrash = waterCrashParticle.emission;
        eCrash.enabled = true;
    }

    /// <summary>
    /// Static, so one phase is shared by every instance and by all three Lerp calls per frame.
    /// </summary>
    static float t = 0;
    float Lerp(float minimum, float maximum, bool continuous)
    {
        // Uses t before it grows by 0.8 times frame time; at t 0.5, Lerp(1, 2.6) gives 1.8. Past
        // 1, t resets to 0 and the ramp restarts at the minimum.
        float value = Mathf.Lerp(minimum, maximum, t);
        t += 0.8f * Time.deltaTime;
        if (continuous && t > 1f)
        {
            float x = maximum;
            maximum = minimum;
            minimum = x;
            t = 0.0f;
        }

        return value;
    }

    private void OnDisable()
    {
        RemoveEvents();
    }
}
