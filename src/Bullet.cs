using UnityEngine;

/// <summary>
/// A gun round. It flies at speed toward Target and hits it on arrival: the player's plane
/// (AeroplaneExplossion) or an AI plane takes damage. Without a target it flies straight on. It is
/// removed after lifeTime seconds either way.
/// </summary>
public class Bullet : MonoBehaviour
{
    public GameObject Target;
    public float speed = 250f;
    public int damage = 5;
    public float lifeTime = 2f;

    void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        float step = speed * Time.deltaTime;
        if (Target != null)
        {
            Vector3 aimVector = Target.transform.position - transform.position;
            if (aimVector.magnitude <= step)
            {
                Hit();
                return;
            }
            transform.rotation = Quaternion.LookRotation(aimVector);
        }
        transform.position += transform.forward * step;
    }

    void Hit()
    {
        AeroplaneExplossion plane = Target.GetComponent<AeroplaneExplossion>();
        AeroplaneCustomAIController ai = Target.GetComponent<AeroplaneCustomAIController>();
        // The player's plane is checked first: after an eject it carries an AI as well.
        if (plane != null)
        {
            plane.Damage(damage);
        }
        else if (ai != null)
        {
            ai.Damage(damage);
        }
        Destroy(gameObject);
    }
}
