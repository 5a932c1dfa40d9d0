/*
 * Places the main camera on an orbit around a target aeroplane model every frame and aims it at a
 * point above that model's origin. OnEnable picks the target and a starting distance (zval) from
 * the last aeroplane flagged active and, off the startup screen, from the current mission's flags.
 * Update then picks a framing routine from the isStartupScreen and isGarageScreen flags. Each
 * routine adds horizontal swipe distance to cameraAngleY, turns the offset (x, yval, zval) about
 * world up by that angle, and looks at target plus focusPoint upward. While the touch field
 * reports Pressed, zval sweeps between a per-type pair of bounds driven by the static t.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour {
    /// <summary>
    /// Each entry is read for isActive, its type flags and UIObject; the UIObject of the chosen
    /// entry becomes target.
    /// </summary>
    public AeroplanesContainer m_AeroplanesContainer;
    /// <summary>
    /// The object the camera orbits. OnEnable only assigns it off the startup screen or on a garage
    /// screen, so a startup-only rotator relies on the value set in the inspector.
    /// </summary>
    public GameObject target;
    public FixedTouchField touchField;
    /// <summary>
    /// Degrees added per unit of horizontal swipe, before the extra 1.2 factor: TouchDist.x of 10
    /// with a factor of 0.5 turns the camera 6 degrees that frame.
    /// </summary>
    public float cameraAngleYFactor;
    public bool isStartupScreen;
    public bool isGarageScreen;
    /// <summary>
    /// Reset to 0 on enable; on the startup screen it grows by 0.05 per second while not pressed
    /// and is used as the sideways x offset, so after 20 seconds the camera sits 1 unit to the
    /// side.
    /// </summary>
    public float time;
    [Header("IF STARTING MENU SCREEN")]
    public float zValStartScreenMin;
    public float zValStartScreenMax;
    public float yValStartScreenMin;
    public float yValStartScreenMax;

    /// <summary>
    /// yval is the camera height, zval its distance from the target along the rotated axis,
    /// focusPoint the height above the target's origin that the camera looks at.
    /// </summary>
    public float yval = 1;
    public float zval = 4;
    public float focusPoint = 1.0f;

    /// <summary>
    /// Zoom bounds for the single piston, passenger and fighter cases. They are swapped after every
    /// completed sweep, so a max field may hold the smaller number.
    /// </summary>
    private float spmin = 1.8f;
    private float spmax = 2.3f;
    private float pasmin = 5.0f;
    private float pasmax = 5.5f;
    private float fightmin = 3.0f;
    private float fightmax = 3.5f;

    private Transform initialTransform;
    private Transform objectTransform;

    private float cameraAngleY = 0;

    private int selectedIndex;

    /// <summary>
    /// Static, so it is shared by every ObjectRotator instance and by all three framing routines;
    /// each release branch resets it to 0.
    /// </summary>
    static float t = 0;

    void OnEnable()
    {
        time = 0;

        if (!isStartupScreen)
        {
            // Keeps the last active entry; if none is active, selectedIndex keeps its earlier
            // value (0 on the first enable).
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isActive)
                {
                    selectedIndex = i;
                }
            }
            target = m_AeroplanesContainer.Aeroplanes[selectedIndex].UIObject;
           
            // Checked in the order passenger, single piston, fighter, and a later match overrides:
            // a mission flagged both passenger and fighter starts at fightmax. The value read is
            // whatever the bound field holds now, which may already be swapped from an earlier
            // sweep.
            if(MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Passenger)
            {
                zval = pasmax;
            }

            if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand || MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonWater)
            {
                zval = spmax;
            }
            if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Fighter)
            {
                zval = fightmax;
            }
         
        }

        // Runs after the mission block, so on a screen that is not the startup screen but is a
        // garage, the selected aeroplane's own flags set the final zval.
        if (isGarageScreen)
        {
            for (int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
            {
                if (m_AeroplanesContainer.Aeroplanes[i].isActive)
                {
                    selectedIndex = i;
                }
            }
            target = m_AeroplanesContainer.Aeroplanes[selectedIndex].UIObject;
            if (m_AeroplanesContainer.Aeroplanes[selectedIndex].isPassenger)
            {
                zval = pasmax;
            }
            if (m_AeroplanesContainer.Aeroplanes[selectedIndex].isSPL || m_AeroplanesContainer.Aeroplanes[selectedIndex].isSWL)
            {
                zval = spmax;
            }
            if(m_AeroplanesContainer.Aeroplanes[selectedIndex].isFighter)
            {
                zval = fightmax;
            }
        }
    }

    void Update()
    {
        // The startup screen uses only its own drift; a garage screen is framed by its aeroplanes
        // below, and every other screen by the current mission.
        if (!isStartupScreen)
        {
            if (!isGarageScreen)
                SetUsingMissions();
        }
        else
        {
            MainMenuTransition();
        }

        // The only framing on a garage screen, so a swipe turns the camera and a hold moves the zoom
        // once per frame.
        if (isGarageScreen)
        {
            SetUsingAirplanes();
        }
    }

    /// <summary>
    /// Mission config is read each frame. While held, t rises 0.25 per second, so one sweep from
    /// max to min takes 4 seconds: a passenger mission at t = 0.5 gives Lerp(5.5, 5.0, 0.5) = 5.25.
    /// When t passes 1 the bounds swap and the next sweep runs back.
    /// </summary>
    private void SetUsingMissions()
    {
        
           if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Passenger)
        {
            focusPoint = 1.0f;
            if (touchField.Pressed)
            {
                zval = Mathf.Lerp(pasmax, pasmin, t);
                
                t += .25f * Time.deltaTime;
                if (t > 1.0f)
                {
                    float temp = pasmax;
                    pasmax = pasmin;
                    pasmin = temp;
                    t = 0.0f;
                }
            }
            else
            {
                // On release zval moves toward pasmax only by the fraction t had reached, then t
                // becomes 0, so later frames leave zval where it is.
                zval = Mathf.Lerp(zval, pasmax, t);
                t = 0.0f;
            }

        }

        if (MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonLand || MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_SinglePistonWater)
        {
            focusPoint = 0.7f;
            if (touchField.Pressed)
            {
                zval = Mathf.Lerp(spmax, spmin, t);
                t += .25f * Time.deltaTime;
                if (t > 1.0f)
                {
                    float temp = spmax;
                    spmax = spmin;
                    spmin = temp;
                    t = 0.0f;
                }
            }
            else
            {
                // Unlike the passenger case, releasing here moves toward the min bound.
                zval = Mathf.Lerp(zval, spmin, t);
                t = 0.0f;
            }
        }
        if(MissionContainer.instance.allMissionsConfig[PlayerPrefsHelper.getMissionIndex()].m_Fighter)
        {
            focusPoint = 0.8f;
            if (touchField.Pressed)
            {
                zval = Mathf.Lerp(fightmax, fightmin, t);
                t += .25f * Time.deltaTime;
                if (t > 1.0f)
                {
                    float temp = fightmax;
                    fightmax = fightmin;
                    fightmin = temp;
                    t = 0.0f;
                }
            }
            else
            {
                zval = Mathf.Lerp(zval, fightmin, t);
                t = 0.0f;
            }
        }
        
        //object rotate on swipe
        cameraAngleY += touchField.TouchDist.x * cameraAngleYFactor*1.2f;

        // With cameraAngleY 90 and offset (0, 1, 4), the rotation maps the offset to (4, 1, 0), so
        // the camera sits 4 units along world x from the target and 1 up.
        Camera.main.transform.position = target.transform.position + Quaternion.AngleAxis(cameraAngleY, Vector3.up) * new Vector3(0, yval, zval);
        // Must follow the position line, because the look direction is taken from the camera
        // position just set.
        Camera.main.transform.rotation = Quaternion.LookRotation(target.transform.position + Vector3.up * focusPoint - Camera.main.transform.position, Vector3.up);
    }

    private void MainMenuTransition()
    {
        // While not pressed, zval and yval sweep together at 0.05 per second, so one pass takes 20
        // seconds, and the sideways drift grows.
        if (!touchField.Pressed)
        {
            zval = Mathf.Lerp(zValStartScreenMax, zValStartScreenMin, t);
            yval = Mathf.Lerp(yValStartScreenMax, yValStartScreenMin, t);
            t += .05f * Time.deltaTime;
            if (t > 1.0f)
            {
                float tempZ = zValStartScreenMax;
                zValStartScreenMax = zValStartScreenMin;
                zValStartScreenMin = tempZ;
                float tempY = yValStartScreenMax;
                yValStartScreenMax = yValStartScreenMin;
                yValStartScreenMin = tempY;
                t = 0.0f;
            }

            //object rotate on swipe
            cameraAngleY += touchField.TouchDist.x * cameraAngleYFactor * 1.2f;

            time = time + (.05f * Time.deltaTime);
            Camera.main.transform.position = target.transform.position + Quaternion.AngleAxis(cameraAngleY, Vector3.up) * new Vector3(time, yval, zval);
            Camera.main.transform.rotation = Quaternion.LookRotation(target.transform.position + Vector3.up * focusPoint - Camera.main.transform.position, Vector3.up);
        }
        else
        {
            //object rotate on swipe
            cameraAngleY += touchField.TouchDist.x * cameraAngleYFactor * 1.2f;

            // While pressed, zval, yval and time are frozen and the x offset is 0; time is not
            // reset, so on release the camera returns to its accumulated sideways offset.
            Camera.main.transform.position = target.transform.position + Quaternion.AngleAxis(cameraAngleY, Vector3.up) * new Vector3(0, yval, zval);
            Camera.main.transform.rotation = Quaternion.LookRotation(target.transform.position + Vector3.up * focusPoint - Camera.main.transform.position, Vector3.up);
        }
    }

    /// <summary>
    /// Garage framing: the camera follows the active aeroplane that is shown (the one chosen in the
    /// list), so each swipe and hold counts once.
    /// </summary>
    public void SetUsingAirplanes()
    {
        // Every entry both active and with a visible UIObject runs the full block, including the
        // swipe and camera placement, once per frame.
        for(int i = 0; i < m_AeroplanesContainer.Aeroplanes.Length; i++)
        {
            if (m_AeroplanesContainer.Aeroplanes[i].isActive && m_AeroplanesContainer.Aeroplanes[i].UIObject.activeSelf)
            {
                target = m_AeroplanesContainer.Aeroplanes[i].UIObject;

                if (m_AeroplanesContainer.Aeroplanes[i].isSPL || m_AeroplanesContainer.Aeroplanes[i].isSWL)
                {
                    focusPoint = 0.7f;
                    if (touchField.Pressed)
                    {
                        zval = Mathf.Lerp(spmax, spmin, t);
                        // Slower than the mission case: 0.2 per second gives a 5 second sweep.
                        t += .2f * Time.deltaTime;
                        if (t > 1.0f)
                        {
                            float temp = spmax;
                            spmax = spmin;
                            spmin = temp;
                            t = 0.0f;
                        }
                    }
                    else
                    {
                        // On release the garage snaps zval straight to the min bound instead of
                        // easing.
                        zval = spmin;
                        t = 0.0f;
                    }
                }

                if (m_AeroplanesContainer.Aeroplanes[i].isPassenger)
                {
                    target = m_AeroplanesContainer.Aeroplanes[i].UIObject;
                    focusPoint = 1.0f;
                    if (touchField.Pressed)
                    {
                        zval = Mathf.Lerp(pasmax, pasmin, t);
                        t += .2f * Time.deltaTime;
                        if (t > 1.0f)
                        {
                            float temp = pasmax;
                            pasmax = pasmin;
                            pasmin = temp;
                            t = 0.0f;
                        }
                    }
                    else
                    {
                        zval = pasmin;
                        t = 0.0f;
                    }
                }

                // Checked last, so a fighter flag decides the final focusPoint and zval when
                // several type flags are set.
                if (m_AeroplanesContainer.Aeroplanes[i].isFighter)
                {
                    target = m_AeroplanesContainer.Aeroplanes[i].UIObject;
                    focusPoint = 0.8f;
                    if (touchField.Pressed)
                    {
                        zval = Mathf.Lerp(fightmax, fightmin, t);
                        t += .2f * Time.deltaTime;
                        if (t > 1.0f)
                        {
                            float temp = fightmax;
                            fightmax = fightmin;
                            fightmin = temp;
                            t = 0.0f;
                        }
                    }
                    else
                    {
                        zval = fightmin;
                        t = 0.0f;
                    }
                }

                //object rotate on swipe
                  cameraAngleY += touchField.TouchDist.x * cameraAngleYFactor * 1.2f;

                           // Uses the target set in this iteration, so the last matching entry is
                           // the one the camera ends up framing.
                           Camera.main.transform.position = target.transform.position + Quaternion.AngleAxis(cameraAngleY, Vector3.up) * new Vector3(0, yval, zval);
                           Camera.main.transform.rotation = Quaternion.LookRotation(target.transform.position + Vector3.up * focusPoint - Camera.main.transform.position, Vector3.up);

            }
        }
    }
}
