using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The pilot's side of the plane it sits on. Each frame it reads the virtual axes the on-screen
/// controls set: "Throttle" (-1 to 1, below 0 the air brake), "Horizontal" for roll and yaw, and
/// "Vertical" for pitch, where a negative value pulls the nose up. The roll and flip buttons hold a
/// full roll or pull-up while pressed, a swipe rolls the plane once round when the mission allows
/// swipes, and the danger sound loops while isDanger is set. AeroplaneCustomeController flies the
/// plane from these values.
/// </summary>
public class InputController : MonoBehaviour
{
    [Header("Plane")]
    // Retractable gear: GamePlayManager shows the gear button for this plane.
    public bool isGear;
    // Fighter: GamePlayManager shows the weapons and the fighter controls.
    public bool isFighting;

    [Header("Controls")]
    // -1 reverses the stick for roll or yaw (Mission39's electronic failure).
    public float rollMultipier = 1f;
    public float yawMultiplier = 1f;
    // Pixels a finger must move sideways in one touch to count as a swipe.
    public float swipeDistance = 100f;

    [HideInInspector]
    public float m_Throttle;
    [HideInInspector]
    public float pitch;
    [HideInInspector]
    public float roll;
    [HideInInspector]
    public float yaw;

    [HideInInspector]
    public bool isSwippable;
    [HideInInspector]
    public bool isRollingg;
    [HideInInspector]
    public bool isFlipbool;
    [HideInInspector]
    public bool isDanger;

    private FixedTouchField swipeField;
    private float swipeDistanceX;
    private bool isSwiped;
    private bool rollPressed;
    // -1 left, 1 right while a swipe roll runs, else 0.
    private float swipeRoll;
    private float swipeRollAngle;
    private float lastRollAngle;
    private bool isDangerSoundOn;

    void OnEnable()
    {
        Events._Instance._rollDown += RollDown;
        Events._Instance._rollUp += RollUp;
        Events._Instance._flipDown += FlipDown;
        Events._Instance._flipUp += FlipUp;
    }

    void OnDisable()
    {
        Events._Instance._rollDown -= RollDown;
        Events._Instance._rollUp -= RollUp;
        Events._Instance._flipDown -= FlipDown;
        Events._Instance._flipUp -= FlipUp;
        if (isDangerSoundOn)
        {
            SoundManager._Instance.StopDangerSound();
            isDangerSoundOn = false;
        }
    }

    void Start()
    {
        swipeField = FindObjectOfType<FixedTouchField>();
    }

    void Update()
    {
        m_Throttle = CrossPlatformInputManager.GetAxis("Throttle");
        float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        roll = horizontal * rollMultipier;
        yaw = horizontal * yawMultiplier;
        pitch = CrossPlatformInputManager.GetAxis("Vertical");

        if (isSwippable && swipeField)
        {
            ReadSwipe();
        }

        if (swipeRoll != 0)
        {
            roll = swipeRoll;
            yaw = 0;
            // The swipe roll ends once the plane has turned a full circle about its nose.
            float rollAngle = transform.eulerAngles.z;
            swipeRollAngle += Mathf.Abs(Mathf.DeltaAngle(lastRollAngle, rollAngle));
            lastRollAngle = rollAngle;
            if (swipeRollAngle >= 360)
            {
                swipeRoll = 0;
            }
        }
        else if (rollPressed)
        {
            roll = 1;
            yaw = 0;
        }
        isRollingg = rollPressed || swipeRoll != 0;

        if (isFlipbool)
        {
            pitch = -1;
        }

        // A missile locked on the plane is a danger too; EnemyMissile clears both when it is gone.
        if (GamePlayManager._Instance.isMissileLock)
        {
            isDanger = true;
        }
        if (isDanger != isDangerSoundOn)
        {
            isDangerSoundOn = isDanger;
            if (isDanger)
                SoundManager._Instance.PlayDangerSound();
            else
                SoundManager._Instance.StopDangerSound();
        }
    }

    /// <summary>
    /// One swipe per touch: when the finger has moved swipeDistance sideways, the swipe is reported
    /// and the plane rolls once round that way.
    /// </summary>
    void ReadSwipe()
    {
        if (!swipeField.Pressed)
        {
            swipeDistanceX = 0;
            isSwiped = false;
            return;
        }
        swipeDistanceX += swipeField.TouchDist.x;
        if (isSwiped || Mathf.Abs(swipeDistanceX) < swipeDistance)
            return;
        isSwiped = true;
        if (swipeDistanceX < 0)
        {
            Events._Instance._leftSwipe();
            swipeRoll = -1;
        }
        else
        {
            Events._Instance._rightSwipe();
            swipeRoll = 1;
        }
        swipeRollAngle = 0;
        lastRollAngle = transform.eulerAngles.z;
    }

    // The roll and flip buttons report press (Down) and release (Up).
    void RollDown()
    {
        rollPressed = true;
    }

    void RollUp()
    {
        rollPressed = false;
    }

    void FlipDown()
    {
        isFlipbool = true;
        // Counted for the daily flip task.
        PlayerPrefManager.setFlipCount(PlayerPrefManager.getFlipCount() + 1);
    }

    void FlipUp()
    {
        isFlipbool = false;
    }
}
