/*
 * Raises and lowers the landing gear in response to the shared gear event. It sets the animator's
 * GearOn flag and slides the wheel-collider holder between its starting local position and a point
 * six units above it. Retracting the gear while the aircraft is not in the air explodes it.
 */
using UnityEngine;

public class GearController : MonoBehaviour
{
    public Animator m_gearAnimator;
    [SerializeField]
    WheelCollider[] wheeColliders;
    [SerializeField]
    Transform WheelColliderObject;
    bool isGearOn = true;
    bool isGearChanging=false;
    float gearChangingTime = 0;
    Vector3 currentWheelPostion;
    AeroplaneCustomeController m_aeroplane;
    AeroplaneExplossion m_aeroplaneExplosion;
    void OnEnable()
    {
        if (m_gearAnimator == null)
            m_gearAnimator = gameObject.GetComponentInChildren<Animator>();
        m_gearAnimator.SetBool("GearOn", isGearOn);
        Events._Instance._gearDelegate -= GearChanged;
        Events._Instance._gearDelegate += GearChanged;
        m_aeroplane = GetComponent<AeroplaneCustomeController>();
        m_aeroplaneExplosion = GetComponent<AeroplaneExplossion>();
    }




    // Use this for initialization
    void Start()
    {
        if (m_gearAnimator == null)
            m_gearAnimator = gameObject.GetComponentInChildren<Animator>();
        if (wheeColliders.Length == 0)
            wheeColliders = GetComponentsInChildren<WheelCollider>();
        // This starting local position is the gear-down rest point; the raised point is derived
        // from it.
        currentWheelPostion = WheelColliderObject.localPosition;
    }

    // Update is called once per frame
    void Update()
    {

        if (isGearChanging)
        {
            if (isGearOn)
            {
                // Lerp with Time.deltaTime * 2 closes a fixed fraction of the gap each frame,
                // slowing near the end, so a 0.4 threshold ends the move; at 60 fps a 6-unit gap
                // takes about 80 frames.
                WheelColliderObject.localPosition = Vector3.Lerp(WheelColliderObject.localPosition, currentWheelPostion, Time.deltaTime * 2);
                if ((WheelColliderObject.localPosition - currentWheelPostion).magnitude < 0.4f)
                {
                    isGearChanging = false;
                }

            }
            else
            {
                WheelColliderObject.localPosition = Vector3.Lerp(WheelColliderObject.localPosition, currentWheelPostion + Vector3.up * 6, Time.deltaTime * 2);
                if ((WheelColliderObject.localPosition - (currentWheelPostion + Vector3.up * 6)).magnitude < 0.4f)
                {
                    isGearChanging = false;
                }
            }
        }
    }

    public void OnDestroy()
    {
        // The subscription is made in OnEnable (once, however often it is enabled) and removed here.
        Events._Instance._gearDelegate -= GearChanged;
    }


    public void GearChanged(bool value)
    {

        isGearOn = value;
        m_gearAnimator.SetBool("GearOn", isGearOn);
        isGearChanging = true;
        // The animator and wheel move start before this check, so they still begin on a grounded
        // retraction that explodes the aircraft.
        if(!isGearOn&&!m_aeroplane.isInAir)
        {
        m_aeroplaneExplosion.Explosion();
        }


    }
}
