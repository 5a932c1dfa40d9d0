using UnityEngine;

/// <summary>
/// Damage and destruction of the player's plane. Damage (bullets, missiles, the missions' engine
/// failures) takes HEALTH off the plane and marks it hit; under minHealth it smokes. The plane
/// explodes when its body touches anything solid (the wheels carry it on a runway), or when told
/// to by the gear and surface checks: it leaves a burnt wreck, raises Events._planeDestroyed and
/// is destroyed. The mission then fails on the wreck, unless isJanKiBaji is set (the pilot has
/// ejected, or the tutorial restarts its phase): then the mission is only marked failed.
/// </summary>
public class AeroplaneExplossion : MonoBehaviour
{
    public GameObject m_BurntAeroplane;
    public GameObject damagePartical;
    public int minHealth = 50;
    public float missileDamage = 50f;

    [HideInInspector]
    public bool isMissileHitMission;
    [HideInInspector]
    public bool isJanKiBaji;

    private AeroplaneCustomeController m_aeroplane;
    private bool isExploded;

    void Awake()
    {
        m_aeroplane = GetComponent<AeroplaneCustomeController>();
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.rigidbody != null && other.rigidbody.GetComponent<EnemyMissile>() != null)
        {
            Damage(missileDamage);
        }
        else
        {
            Explosion();
        }
    }

    public void Damage(float damage)
    {
        m_aeroplane.HEALTH -= damage;
        isMissileHitMission = true;
        if (m_aeroplane.HEALTH < minHealth)
        {
            damagePartical.SetActive(true);
        }
    }

    /// <summary>
    /// Several checks may call this in one frame; the plane blows up once.
    /// </summary>
    public void Explosion()
    {
        if (isExploded)
            return;
        isExploded = true;

        GameObject burntPlane = Instantiate(m_BurntAeroplane, transform.position, transform.rotation);
        Events._Instance._planeDestroyed();
        if (isJanKiBaji)
        {
            GamePlayManager._Instance.allMission.FailedMission(GamePlayManager._Instance.m_MissionNumber);
        }
        else
        {
            MissionFailedManager._instance.MissionFailed(string.Empty, burntPlane);
        }
        // Destroyed at the end of the frame, so the fail checks above still see the plane.
        Destroy(gameObject);
    }
}
