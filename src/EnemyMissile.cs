/*
 * Homing missile aimed at a Target. Enabling it launches it, and each physics step turns it toward
 * Target by angular velocity and drives it forward at constant speed. Any collision, or the
 * destroyTime timer, replaces it with m_BurntMissile. While it flies it holds the game manager's
 * missile-lock flag and warning on.
 */
using UnityEngine;

public class EnemyMissile: MonoBehaviour 
{
    public GameObject Target;
    public GameObject m_BurntMissile;
    [Header("Speed")]
    public float speed = 0;
    public float rotateSpeed = 0;
    public Rigidbody m_rigibody;
    [HideInInspector]
    public bool isMissileLaunch;
    [HideInInspector]
    public bool isNonPlayerTarget;
    bool isExplosion;
    public float destroyTime = 10f;

    // Use this for initialization
    void Start()
    {
        // The timer and a collision can both call Explosion; the isExplosion guard lets only the
        // first call spawn a burnt missile.
        Invoke("Explosion", destroyTime);
        m_rigibody = GetComponent<Rigidbody>();
        AddEvents();
    }

    void AddEvents()
    {
    }

    void RemoveEvents()
    {
    }

    /// <summary>
    /// OnEnable runs before Start, so on the first enable m_rigibody must already be assigned in
    /// the Inspector for MissileLaunch.
    /// </summary>
    void OnEnable()
    {
        
        MissileLaunch();
        GetComponent<MapMarker>().enabled = true;
        GamePlayManager._Instance.missileLockUI.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void FixedUpdate()
    {
        if (!isMissileLaunch)
        {
            return;
        }

        if (Target != null)
        {
            Vector3 aimVector;

            if (!isNonPlayerTarget)
            {
                aimVector = Target.transform.position - m_rigibody.position;

                
            }
            else
            {
                aimVector = Target.transform.position - m_rigibody.position;
            }
            aimVector.Normalize();
            // The negated cross product of aim and forward turns forward toward the target. Its
            // length is the sine of the angle between them, so the turn rate is full at 90 degrees
            // off, half at 30, and fades as the missile lines up.
            Vector3 cross = Vector3.Cross(aimVector, transform.forward);

            Debug.DrawRay(this.transform.position, cross * 100.0f, Color.red);

            m_rigibody.angularVelocity = -cross * rotateSpeed;
        }

        // Set every physics step, so the lock and its warning stay on for as long as any launched
        // enemy missile exists.
        GamePlayManager._Instance.isMissileLock=true;
        GamePlayManager._Instance.missileLockUI.SetActive(true);

        m_rigibody.velocity = transform.forward * speed;
    }

    void OnCollisionEnter(Collision outher)
    {
        Explosion();
    }

    public void Explosion()
    {
        if (isExplosion)
            return;
        isExplosion = true;

        Instantiate(m_BurntMissile, transform.position, transform.rotation);

        Destroy(gameObject);
    }

    public void MissileLaunch()
    {
        isMissileLaunch = true;
        transform.parent = null;
        GetComponentInChildren<CapsuleCollider>().enabled = true;
        m_rigibody.isKinematic = false;
    }

    public void OnDestroy()
    {
        RemoveEvents();
        // Clears the shared lock and warning; another enemy missile still flying sets them again on
        // its next physics step.
        GamePlayManager._Instance.isMissileLock = false;
        // isDanger is cleared only when the camera script has an input controller.
        if (GamePlayManager._Instance._cameraFollowScript._inputController != null)
        {
            GamePlayManager._Instance._cameraFollowScript._inputController.isDanger = false;
        }
        GamePlayManager._Instance.missileLockUI.SetActive(false);
    }
   
}
