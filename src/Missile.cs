/*
 * Homing missile that launches as soon as it is enabled. Each physics step turns it toward the
 * CapsuleCollider under Target and pushes it forward at constant speed. Any collision, or the
 * destroyTime timer, blows it up once into m_BurntMissile.
 */
using UnityEngine;

public class Missile : MonoBehaviour 
{
    public GameObject Target;
    public GameObject m_BurntMissile;
    [Header("Speed")]
    public float speed = 0;
	public float rotateSpeed = 0;
    public Rigidbody m_rigibody;
    [HideInInspector]
    public bool isMissileLaunch;
    bool isExplosion;
    public float destroyTime = 10f;

    // Use this for initialization
	void Start () 
    {
        Invoke("Explosion", destroyTime);
        m_rigibody = GetComponent<Rigidbody>();
    }

    void OnEnable()
    {
        MissileLaunch();
    }
    
	// Update is called once per frame
	void Update ()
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
            // Aims at the first CapsuleCollider found under Target rather than at Target itself,
            // so Target must have one.
            Vector3 aimVector = Target.GetComponentInChildren<CapsuleCollider>().transform.position - m_rigibody.position;
            aimVector.Normalize();
            Vector3 cross = Vector3.Cross(aimVector, transform.forward);

            Debug.DrawRay(this.transform.position, cross*100.0f, Color.red);

            m_rigibody.angularVelocity = -cross * rotateSpeed;
        }
        m_rigibody.velocity = transform.forward * speed;   
    } 

    void OnCollisionEnter(Collision outher)
    {
        if (outher.collider.tag == "Enemy")
        {
           
        }
         if (outher.collider.tag == "Player")
        {
           
        }

        // Every collision explodes the missile, whatever the other collider's tag.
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
        // Unparenting and turning off kinematic let physics move the missile freely from here on.
        transform.parent = null;
        GetComponentInChildren<CapsuleCollider>().enabled = true;
        m_rigibody.isKinematic = false;
    }
}
