using UnityEngine;

/// <summary>
/// Flies the plane it sits on, arcade style, from the InputController beside it. The throttle
/// eases the engine toward its setting and the engine pulls along the nose against air drag; the
/// stick turns the plane about its own axes at fixed rates, a banked plane turns and in the air the
/// plane eases back to level flight; from TakeOffSpeed on the wings carry the plane's whole weight
/// and keep its velocity along the nose, below it the plane sinks. On the ground the wings stay
/// level, the nose comes up only at take-off speed and the brakes stop the plane, but braking above
/// minimumSpeedForBreak crashes it. isInAir is kept by the ground and water triggers
/// (GroundAeroplane, WaterAeroplane) and by the missions.
/// </summary>
public class AeroplaneCustomeController : MonoBehaviour
{
    [Header("Engine")]
    // Pull of the engine at full throttle, in units per second squared.
    public float MaxEnginePower = 10f;
    // Slows the plane by this share of its speed each second; with MaxEnginePower sets the top speed
    // (10 / 0.25 = 40).
    public float DragCoefficient = 0.25f;
    // How fast the engine follows the throttle, in full range per second.
    public float ThrottleChangeSpeed = 0.5f;

    [Header("Flight")]
    public float TakeOffSpeed = 10f;
    // How fast the wings turn the velocity onto the nose, per second.
    public float AerodynamicEffect = 2f;
    // Turn rates at full stick, in degrees per second.
    public float RollRate = 180f;
    public float PitchRate = 60f;
    public float YawRate = 30f;
    // Turn rate in a 90 degree bank, in degrees per second.
    public float BankTurnRate = 45f;
    // How fast the nose and wings ease back to level, per second of angle off level.
    public float AutoLevel = 1f;

    [Header("Ground")]
    public WheelCollider[] m_WheelColliders = new WheelCollider[0];
    public float WheelTorque = 20f;
    public float BrakeDeceleration = 8f;
    public float minimumSpeedForBreak = 6f;

    public GameObject InteriorCamera;
    public float HEALTH = 100f;

    [HideInInspector]
    public bool isInAir;
    [System.NonSerialized]
    public Rigidbody m_Rigidbody;

    public float Altitude { get; private set; }
    public float ForwardSpeed { get; private set; }
    public float ThrottleInput { get; private set; }

    private InputController m_Input;
    private float throttle;
    private bool isBreak;
    private bool m_Immobilized;

    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Input = GetComponent<InputController>();
        if (m_WheelColliders.Length == 0)
            m_WheelColliders = GetComponentsInChildren<WheelCollider>();
    }

    void OnEnable()
    {
        Events._Instance._breakDelegate += BreakChanged;
    }

    void OnDisable()
    {
        Events._Instance._breakDelegate -= BreakChanged;
    }

    void FixedUpdate()
    {
        ThrottleInput = m_Input.m_Throttle;
        float roll = m_Input.roll;
        float pitch = m_Input.pitch;
        float yaw = m_Input.yaw;

        // Immobilized, the plane flies straight on at the engine setting it had.
        if (m_Immobilized)
        {
            roll = 0;
            pitch = 0;
            yaw = 0;
        }
        else
        {
            throttle = Mathf.MoveTowards(throttle, Mathf.Clamp01(ThrottleInput), ThrottleChangeSpeed * Time.deltaTime);
        }

        ForwardSpeed = Mathf.Max(0, Vector3.Dot(m_Rigidbody.velocity, transform.forward));

        if (!isInAir)
        {
            roll = 0;
            if (ForwardSpeed < TakeOffSpeed)
                pitch = 0;
        }

        // Positive pitch lowers the nose and positive roll banks right, as the stick pushed forward
        // or right.
        Vector3 turn = new Vector3(pitch * PitchRate, yaw * YawRate, -roll * RollRate);
        // In the air a banked plane turns that way, faster the steeper the bank.
        float bank = isInAir ? Mathf.DeltaAngle(0, transform.eulerAngles.z) : 0;
        // In the air the plane eases back toward level flight, so a stick held part way holds a
        // bank or climb; a full roll or loop is flown without it.
        if (isInAir && !m_Input.isRollingg && !m_Input.isFlipbool)
        {
            turn.x -= Mathf.DeltaAngle(0, transform.eulerAngles.x) * AutoLevel;
            turn.z -= bank * AutoLevel;
        }
        m_Rigidbody.angularVelocity = transform.TransformDirection(turn * Mathf.Deg2Rad) - Vector3.up * (Mathf.Sin(bank * Mathf.Deg2Rad) * BankTurnRate * Mathf.Deg2Rad);

        m_Rigidbody.AddForce(transform.forward * (throttle * MaxEnginePower) - m_Rigidbody.velocity * DragCoefficient, ForceMode.Acceleration);

        // The share of the weight the wings carry grows with speed, full from TakeOffSpeed on.
        float lift = Mathf.Clamp01(ForwardSpeed / TakeOffSpeed);
        m_Rigidbody.AddForce(-Physics.gravity * lift, ForceMode.Acceleration);
        m_Rigidbody.velocity = Vector3.Lerp(m_Rigidbody.velocity, transform.forward * ForwardSpeed, AerodynamicEffect * lift * Time.deltaTime);

        if (isBreak && !isInAir)
        {
            m_Rigidbody.velocity = Vector3.MoveTowards(m_Rigidbody.velocity, Vector3.zero, BrakeDeceleration * Time.deltaTime);
        }

        // Height above whatever solid lies below, else above zero.
        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
            Altitude = hit.distance;
        else
            Altitude = transform.position.y;
    }

    void BreakChanged(bool value)
    {
        isBreak = value;
        // "Pilot do not apply brakes in high speed!"
        if (isBreak && !isInAir && ForwardSpeed > minimumSpeedForBreak)
        {
            MissionFailedManager._instance.isBrakeFailed = true;
            GetComponent<AeroplaneExplossion>().Explosion();
        }
    }

    /// <summary>
    /// True takes the controls from the pilot (a bomb or package drop, mission complete); false
    /// gives them back.
    /// </summary>
    public void Immobilize(bool value)
    {
        m_Immobilized = value;
    }

    /// <summary>
    /// Gives the controls back after Immobilize(true).
    /// </summary>
    public void Reset()
    {
        m_Immobilized = false;
    }
}
