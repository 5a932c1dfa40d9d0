using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies an aeroplane at its target: each physics step it turns toward the target at rotationSpeed
/// degrees per second and flies straight along its nose at speed. Enemies also shoot at the player
/// while their view triggers report him, and lose HelthBar when hit; at zero they blow up and raise
/// Events._enemyDestroy. Added at runtime to the player's plane it only needs SetTarget.
/// </summary>
public class AeroplaneCustomAIController : MonoBehaviour
{
    public Transform target;
    public float speed = 30f;
    public float rotationSpeed = 30f;
    public bool isBulletShoot = true;
    public bool isMissileShoot = true;
    [Header("Bullet")]
    public GameObject bulletPrefab;
    public Transform[] bulletSpwanPoints;
    public float timeDiffranceInBullet = 0.5f;
    [Header("Missile")]
    public GameObject MissileObject;
    public Transform missileSpawn;
    public float timeDiffranceInMissile = 5f;
    public float missileDamage = 50f;
    public GameObject m_BurntAeroplane;
    public float HelthBar = 100f;
    /// <summary>
    /// The health bar of this plane's objective pointer, handed over by Enemys.setPointer.
    /// </summary>
    [HideInInspector]
    public Image pointerHelthBar;
    Rigidbody m_Rigidbody;
    float bulletShootTime;
    float missileShootTime;

    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
    }

    void FixedUpdate()
    {
        if (target != null)
        {
            Vector3 aimVector = target.position - m_Rigidbody.position;
            // Sitting on the target gives no direction to turn to; the plane flies on and turns back.
            if (aimVector != Vector3.zero)
            {
                m_Rigidbody.MoveRotation(Quaternion.RotateTowards(m_Rigidbody.rotation, Quaternion.LookRotation(aimVector), rotationSpeed * Time.deltaTime));
            }
        }
        m_Rigidbody.angularVelocity = Vector3.zero;
        m_Rigidbody.velocity = transform.forward * speed;

        bulletShootTime -= Time.deltaTime;
        missileShootTime -= Time.deltaTime;
    }

    /// <summary>
    /// The player is inside the bullet view: one volley from every spawn point, at most every
    /// timeDiffranceInBullet seconds, each bullet aimed at the player's plane.
    /// </summary>
    public void OnTriggerEnterBullet(Collider other)
    {
        if (!isBulletShoot || bulletShootTime > 0)
            return;
        bulletShootTime = timeDiffranceInBullet;
        for (int i = 0; i < bulletSpwanPoints.Length; i++)
        {
            GameObject bullet = Instantiate(bulletPrefab, bulletSpwanPoints[i].position, bulletSpwanPoints[i].rotation);
            bullet.GetComponent<Bullet>().Target = other.attachedRigidbody.gameObject;
        }
    }

    /// <summary>
    /// The player is inside the missile view: launches a homing missile at him, at most every
    /// timeDiffranceInMissile seconds, starting with this plane's velocity.
    /// </summary>
    public void OnTriggerEnterMissile(Collider other)
    {
        if (!isMissileShoot || missileShootTime > 0)
            return;
        missileShootTime = timeDiffranceInMissile;
        EnemyMissile missile = Instantiate(MissileObject, missileSpawn.position, missileSpawn.rotation).GetComponent<EnemyMissile>();
        missile.transform.Find("Trail").gameObject.SetActive(true);
        missile.Target = other.attachedRigidbody.gameObject;
        missile.enabled = true;
        missile.m_rigibody.velocity = m_Rigidbody.velocity;
    }

    /// <summary>
    /// A player missile takes missileDamage; ramming the player's plane destroys this one.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.rigidbody != null && collision.rigidbody.GetComponent<Missile>() != null)
        {
            Damage(missileDamage);
        }
        else if (collision.collider.tag == "Player")
        {
            Damage(HelthBar);
        }
    }

    public void Damage(float damage)
    {
        // Destroy waits for the end of the frame, so later hits in the same frame are ignored here.
        if (HelthBar <= 0)
            return;
        HelthBar -= damage;
        if (pointerHelthBar != null)
        {
            pointerHelthBar.fillAmount = HelthBar / 100f;
        }
        if (HelthBar <= 0)
        {
            Instantiate(m_BurntAeroplane, transform.position, transform.rotation);
            Events._Instance._enemyDestroy();
            Destroy(gameObject);
        }
    }
}
