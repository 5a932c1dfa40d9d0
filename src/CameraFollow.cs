/*
 * Third-person chase camera for the aircraft, run in LateUpdate. A level-start intro begins at a
 * short distance and a 270-degree yaw offset, eases back, fades, and restores the game UI. After
 * that, the rotation follows the target's pitch and roll according to _cameraType, and the
 * position is set from that rotation and an eased distance taken from AdjustLineOfSight.
 * updateCameraType switches between the exterior and interior cameras and their UI, while the
 * mission-complete and destroyed states replace following with a slow drift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour
{
    public float MoveAllAxisHeigtChaneg = 5;
    public Transform CameraTransform;
    public UnityStandardAssets.ImageEffects.MotionBlur _motionBlur;


    public CameraType _cameraType;
    /// <summary>
    /// Smooth time in seconds for the pitch and roll SmoothDampAngle calls; larger values make the
    /// camera lag further behind the target.
    /// </summary>
    public float smooth = 0.3F;
    public float distance = 5.0f;
    public float height = 1.0f;
    /// <summary>
    /// Pitch offset in degrees, added to the target's pitch.
    /// </summary>
    public float Angle = 20f;
    /// <summary>
    /// Yaw offset added to the target's heading; the intro animates it from 270 back to
    /// startingYAngle.
    /// </summary>
    public float yAngle;
    public float zAngle;
    /// <summary>
    /// Sideways offset added to the world x of the camera position; LerpxPos steps it toward zero.
    /// </summary>
    public float xpos;
    public bool isFighter;
    public FadeEffect _fadeEffect;
    public SpeedModeCameraEffect _speedCameraEffect;
    public CloudScript _cloudEffect;

    private Rigidbody targetrb;
    /// <summary>
    /// Distance actually used behind the target; it starts at minimumDistance and eases toward
    /// startingDistance in AdjustLineOfSight.
    /// </summary>
    public float currentDistance;
    [HideInInspector]
    public float minimumDistance = 2;

    [HideInInspector]
    public float maxEnginePower;
    float yVelocity = 0.0f;
    float xVelocity = 0.0f;
    float zVelocity = 0f;
    [HideInInspector]
    public float startingHieght;
    [HideInInspector]
    public float startingDistance;
    [HideInInspector]
    public float startingYAngle;

    /// <summary>
    /// Once camFreeze sets this, the camera still rotates but stops moving; nothing in this class
    /// clears it.
    /// </summary>
    bool camfreeze = false;
    [HideInInspector]
    public bool isLevelStartEffect { get; set; }

    bool rollPressed;
    bool flipPressed;
    [HideInInspector]
    public bool is2xEffect;
    [HideInInspector]
    public bool is2xEffectOff;
    float timer = 0;

    void Awake()
    {
        _aeroplaneExp = GetComponent<AeroplaneExplossion>();
        // Captures the Inspector height before anything can change it; rolling restores height to
        // this value.
        startingHieght = height;
        _cameraShake = GetComponentInChildren<CameraShaker>();
    }


    public void Start()
    {
        _swipeRotation = GetComponent<SwipeRotation>();
        updateCameraType();

        Debug.Log("type"+ CameraType.Interior);

        currentDistance = minimumDistance;

        // For the intro, block clicks and hide the UI, then start at 70% of distance (5 becomes
        // 3.5) with a yaw offset of 270, keeping the real values for LateUpdate to ease back to.
        if (!isLevelStartEffect)
        {

            GamePlayManager._Instance.stopClickObject.SetActive(true);
            GamePlayManager._Instance.m_GameUI.GetComponent<CanvasGroup>().alpha = 0;

             if (PlayerPrefManager.getJoystickState() == 1)
            {
                GamePlayManager._Instance.Joystick3D.SetActive(false);
            }
            startingDistance = distance;
            distance = distance * 0.7f;
            startingYAngle = yAngle;
            yAngle = 270;
        }
        else
        {
            startingDistance = distance;
            startingYAngle = yAngle;

        }
        // updateCameraType runs again after the intro setup; it relies on _swipeRotation, which is
        // only fetched at the top of Start.
        updateCameraType();
    }

    Vector3 offset;
    Vector3 offsetcam;


    SwipeRotation _swipeRotation;


    [HideInInspector]
    public bool isMissionComplete;
    Vector3 missionCompleteCameraPosition;

    private CameraShaker _cameraShake;

    void LateUpdate()
    {
        if (GamePlayManager._Instance.isPause)
            return;

        if (!targetObj)
            return;

        // Mission complete: stop following, keep looking at the target, and drift 0.1 along (1,
        // 0.5, -1) each frame; nothing below runs.
        if (isMissionComplete)
        {
             transform.LookAt(targetObj.transform.position);

             transform.position += new Vector3(1, 0.5f, -1) * 0.1f;
             currentDistance = 10;
            _speedCameraEffect.gameObject.SetActive(false);

             return;
        }

        // After the aircraft is destroyed, the same drift is used, but slower (0.02 per frame) and
        // flatter.
        if (isAeroplaneDestroy)
        {
            transform.LookAt(targetObj.transform);

            transform.position += new Vector3(1, 0.1f, -1) * 0.02f;
            currentDistance = 10;
            _speedCameraEffect.gameObject.SetActive(false);

             return;
        }

        if (!isLevelStartEffect)
        {
            // Intro phase one eases the yaw offset and distance toward their starting values by a
            // fraction deltaTime * 0.3 of the gap per frame. For example, yaw 270 toward 0 at 0.02
            // s per frame gives 270 - 270 * 0.006 = 268.38.
            if (yAngle > 40)
            {
                distance = Mathf.Lerp(distance, startingDistance, Time.deltaTime * 0.2f);
                yAngle = Mathf.Lerp(yAngle, startingYAngle, Time.deltaTime * 0.3f);
            }
            else
            {
                // Phase two, once the yaw offset is 40 or less: the fade drives sinAngle. Above 2
                // the offsets snap to their final values, and at 3 the UI and joystick return, the
                // intro ends and the level timer starts.
                _fadeEffect.setFade();
                if (_fadeEffect.sinAngle > 2f)
                {
                    yAngle = startingYAngle;
                    distance = startingDistance;
                }
                if (_fadeEffect.sinAngle >= 3)
                {
                    GamePlayManager._Instance.m_GameUI.GetComponent<CanvasGroup>().alpha = 1;
                     if (PlayerPrefManager.getJoystickState() == 1)
                    {
                        GamePlayManager._Instance.Joystick3D.SetActive(true);
                    }

                    isLevelStartEffect = true;
                    GamePlayManager._Instance.startTimer = true;
                }
            }
        }
        else
        {
            // After the intro, the click blocker is removed and the UI shown once. Distance and
            // yaw offset are pinned to their starting values every frame, so runtime edits to them
            // do not last.
            if (GamePlayManager._Instance.stopClickObject.activeSelf)
            {
                GamePlayManager._Instance.stopClickObject.SetActive(false);
                 GamePlayManager._Instance.m_GameUI.GetComponent<CanvasGroup>().alpha = 1;
                     if (PlayerPrefManager.getJoystickState() == 1)
                    {
                        GamePlayManager._Instance.Joystick3D.SetActive(true);
                    }
            }
            distance = startingDistance;
            yAngle = startingYAngle;
        }

        // The interior camera is not positioned by this script; clouds and follow movement apply
        // only to exterior views.
        if (_cameraType == CameraType.Interior)
            return;


        // Clouds show above altitude 100 and are fed the current speed and altitude; at or below
        // it they are hidden.
        if (_aeroplaneController.Altitude > 100)
        {
            if (!_cloudEffect.gameObject.activeSelf)
            {
                _cloudEffect.gameObject.SetActive(true);
            }

            _cloudEffect.ChangeSpeedEffect(_aeroplaneController.ForwardSpeed, _aeroplaneController.Altitude);
        }
        else if (_cloudEffect.gameObject.activeSelf)
        {
            _cloudEffect.gameObject.SetActive(false);
        }
        

        // Pitch and roll are smoothed toward the target's angles plus their offsets, while yaw
        // follows the target's heading directly with no smoothing.
        float rotationX = Mathf.SmoothDampAngle(transform.eulerAngles.x, targetObj.transform.eulerAngles.x + Angle, ref xVelocity, smooth);
        float rotationY = targetObj.transform.eulerAngles.y + yAngle;

        float rotationZ = Mathf.SmoothDampAngle(transform.eulerAngles.z, targetObj.transform.eulerAngles.z + zAngle, ref zVelocity, smooth);


        // Rolling overrides the camera type: only yaw is applied, so the view stays level, and
        // height returns to its start value. Swipeable matches no branch, so its rotation is left
        // as it is and only the position below is updated.
        if (_inputController.isRollingg)
        {
            height = startingHieght;
            transform.eulerAngles = new Vector3(0, rotationY, 0);
			Debug.Log ("Camrea rolling");
        }
        else if (_cameraType == CameraType.MoveYAxis)
        {
            transform.eulerAngles = new Vector3(0, rotationY, 0);
        }
        else if (_cameraType == CameraType.Normal)
        {
            transform.eulerAngles = new Vector3(rotationX, rotationY, 0);
        }
        else if (_cameraType == CameraType.MoveAllAxis)
        {
            transform.eulerAngles = new Vector3(rotationX, rotationY, rotationZ);
        }
		else if (_cameraType == CameraType.Static)
		{
            // Static only aims at the target from the spot set in updateCameraType and skips
            // following.
            transform.LookAt(targetObj.transform.position);
			return;
		}


        // The camera sits behind its own facing direction, measured from a point height units
        // above the target.
        Vector3 direction = transform.rotation * -Vector3.forward;
        float lineOfSightDistance = AdjustLineOfSight(targetObj.transform.position + new Vector3(0, height, 0), direction);
        // Example: xpos 0, height 1, distance 5 and a camera facing +z give an offset of (0, 1,
        // -5).
        offset = new Vector3(xpos, height, 0) + direction * lineOfSightDistance;


        if (!camfreeze)
        {
            // Vector3.Lerp clamps t to 1, so 1.6 places the camera exactly on the target point
            // every frame, with no easing.
            transform.position = Vector3.Lerp(transform.position, targetObj.transform.position + offset, 1.6f);
        }   
    }

    /// <summary>
    /// Clears the mission-complete and destroyed states so normal following resumes on the next
    /// frame.
    /// </summary>
    public void reSetCamera()
    {
        isMissionComplete = false;
        isAeroplaneDestroy = false;
    }
    public GameObject targetObj;
    public InputController _inputController;
    public GameObject InteriorCamera;
    public AeroplaneCustomeController _aeroplaneController;

    public void camFreeze()
    {
        camfreeze = true;
    }

    public void LerpxPos()
    {
        Debug.Log("Inside Lerp method");

        // Mathf.Lerp(10, 0, 0.5) is 5, so each call moves xpos 5 toward zero: 7 becomes 2, -7
        // becomes -2, and 3 becomes -2. Values within 0.5 of zero stay put.
        if (xpos > 0.5f)
        {
            xpos -= Mathf.Lerp(10f, 0, 0.5f);
        }
        else if (xpos < -0.5f)
        {
            xpos -= Mathf.Lerp(-10f, 0, 0.5f);
        }
    }

    /// <summary>
    /// Turns motion blur on for time seconds; like the other coroutines here, it runs only when
    /// passed to StartCoroutine.
    /// </summary>
    public IEnumerator setActiveMotionBlur(float time)
    {
        _motionBlur.enabled = true;
        yield return new WaitForSeconds(time);
        _motionBlur.enabled = false;
    }

    /// <summary>
    /// is2xEffect takes effect at once, so AdjustLineOfSight starts easing out to startingDistance
    /// + 2, while the speed effect appears only after the delay.
    /// </summary>
    public IEnumerator set2xSpeedEffect(float time, bool value)
    {
        is2xEffect = value;
        yield return new WaitForSeconds(time);
        _speedCameraEffect.gameObject.SetActive(true);
        _speedCameraEffect.ChangeSpeedEffect2X(_aeroplaneController.ForwardSpeed);
    }

    /// <summary>
    /// Hides the speed effect and drops the 2x distance at once; is2xEffectOff stays set for time
    /// seconds and is then cleared.
    /// </summary>
    public IEnumerator set2xSpeedEffectOff(float time, bool value)
    {
        is2xEffect = false;
        is2xEffectOff = value;
        _speedCameraEffect.gameObject.SetActive(false);
        yield return new WaitForSeconds(time);
        is2xEffectOff = false;
    }




    
    [HideInInspector]
    public bool isAeroplaneDestroy;
    private AeroplaneExplossion _aeroplaneExp;

    /// <summary>
    /// Eases currentDistance toward startingDistance + 2 during the 2x effect and toward
    /// startingDistance otherwise, covering a fraction deltaTime of the gap per frame. For example,
    /// 2 toward 5 at 0.02 s gives 2.06.
    /// </summary>
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit_farthest;

        if (is2xEffect)
        {
            Debug.Log("Is 2x Effect" + is2xEffect);
            currentDistance = Mathf.Lerp(currentDistance, startingDistance+2, Time.deltaTime * 1f);
        }
        else if (is2xEffectOff)
        {
            Debug.Log("Is 2x Effect Off" + is2xEffectOff);
            currentDistance = Mathf.Lerp(currentDistance, startingDistance, Time.deltaTime * 1f);
        }
        else
        {
            Debug.Log("Is 2x Effect in side" + is2xEffect);
            currentDistance = Mathf.Lerp(currentDistance, startingDistance, Time.deltaTime * 1f);
        }
                
        // The ray starts from the point above the target, runs back along the view for
        // currentDistance, and uses layer mask 0. A hit returns its distance; otherwise
        // currentDistance is used.
        if (Physics.Raycast(target, direction, out hit_farthest, currentDistance, 0))
        {
            return (hit_farthest.distance);
        }

        return currentDistance;
    }



    /// <summary>
    /// CameraButtonClick casts its int to this enum, so the order matters: 0 MoveAllAxis, 1 Normal,
    /// 2 Interior, 3 Static, 4 MoveYAxis, 5 Swipeable.
    /// </summary>
    [System.Serializable]
    public enum CameraType
    {
        MoveAllAxis,
        Normal,
        Interior,
        Static,
        MoveYAxis,
        Swipeable
    }

    /// <summary>
    /// Enables either the exterior or the interior camera, records it in MyCamera.current, toggles
    /// interior sound and the crosshair, and sets the joystick canvas plane distance (0.1 inside,
    /// 0.5 outside). Swipeable leaves the crosshair as it was.
    /// </summary>
    void updateCameraType()
    {
        switch (_cameraType)
        {
            case CameraType.Normal:
                _swipeRotation.enabled = false;
                
                CameraTransform.localPosition = Vector3.zero;
                CameraTransform.localEulerAngles = Vector3.zero;
                GamePlayManager._Instance.FighterCrossHairUIObject.SetActive(true);
				CameraTransform.gameObject.SetActive (true);
                InteriorCamera.SetActive(false);
                MyCamera.current = CameraTransform.GetComponent<Camera>();
                Events._Instance.intriorSoundOFF();
                GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas>().planeDistance=0.5f;
                break;
            case CameraType.MoveYAxis:
            case CameraType.MoveAllAxis:
                _swipeRotation.enabled = false;

                CameraTransform.localPosition = Vector3.zero;
                CameraTransform.localEulerAngles = Vector3.zero;
                GamePlayManager._Instance.FighterCrossHairUIObject.SetActive(true);
				CameraTransform.gameObject.SetActive (true);
                InteriorCamera.SetActive(false);
                MyCamera.current = CameraTransform.GetComponent<Camera>();
                  Events._Instance.intriorSoundOFF();
                GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas>().planeDistance=0.5f;
                break;
            case CameraType.Swipeable:
                _swipeRotation.enabled = true;
                CameraTransform.gameObject.SetActive(true);
                InteriorCamera.SetActive(false);
                MyCamera.current = CameraTransform.GetComponent<Camera>();
                  Events._Instance.intriorSoundOFF();
                GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas>().planeDistance=0.5f;
                break;
            case CameraType.Interior:
                CameraTransform.gameObject.SetActive(false);
                InteriorCamera.SetActive(true);
                _swipeRotation.enabled = false;
                GamePlayManager._Instance.FighterCrossHairUIObject.SetActive(false);
                MyCamera.current = InteriorCamera.GetComponent<Camera>();
                  Events._Instance.intriorSoundOn();
                GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas>().planeDistance=0.1f;
                break;
			case CameraType.Static:
				_swipeRotation.enabled = false;
				
				CameraTransform.localPosition = Vector3.zero;
				CameraTransform.localEulerAngles = Vector3.zero;
				// Static places the rig once, 100 units ahead of the target plus 5 up and 5 to its
				// right, so targetObj must already be set.
				transform.position = targetObj.transform.position + targetObj.transform.forward * 100 + targetObj.transform.up * 5 + targetObj.transform.right * 5;

				CameraTransform.gameObject.SetActive (true);
				InteriorCamera.SetActive(false);
				GamePlayManager._Instance.FighterCrossHairUIObject.SetActive(false);
				MyCamera.current = CameraTransform.GetComponent<Camera>();
				Events._Instance.intriorSoundOFF();
				GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas> ().planeDistance = 0.5f;
				break;
        }


        // The joystick canvas renders through whichever camera the switch just chose.
        GamePlayManager._Instance.Joystick3D.transform.parent.GetComponent<Canvas>().worldCamera = MyCamera.current;
    }

    public void CameraButtonClick(int type)
    {
        _cameraType = (CameraType)type;
        updateCameraType();
    }


    /// <summary>
    /// The camera type changes before targetObj is replaced, then the camera is placed 3 units
    /// above the new target for LateUpdate's destroyed drift.
    /// </summary>
    public void AeroplaneDestroyCamera(GameObject targetObject)
    {
        isAeroplaneDestroy = true;
        _cameraType = CameraType.MoveAllAxis;
        updateCameraType();
        targetObj = targetObject;
        transform.position = targetObject.transform.position + Vector3.up*3;

    }


    public void MissionCompleteCamera()
    {

        isMissionComplete = true;

    }

    /// <summary>
    /// Forwards the flag to the CameraShaker found among the children in Awake.
    /// </summary>
    public void ShakeStart(bool value)
    {
        _cameraShake.isCameraSHake = value;
    }

}
