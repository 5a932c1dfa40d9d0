/*
 * Turns a projectile into a bomb that blows up on a hard enough hit. While flying it faces along
 * its velocity and spins a child. On impact it shows a blast effect, optionally pushes nearby
 * rigidbodies, and destroys itself.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public bool isRealBlastEffect;
    public float explosionForce = 10.0f;
    public GameObject blastPartical;

    public float minmmumExplosionForce;
    public float radius;
    public Rigidbody m_rigibody;

    public Transform rotatedObject;
    private bool isExploded;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.LookRotation(m_rigibody.velocity, Vector3.up);
        // Spins the child about its own forward axis at 480 degrees per second, scaled by frame
        // time.
        rotatedObject.RotateAround(rotatedObject.position, rotatedObject.forward, Time.deltaTime * 480);
    }

    void OnCollisionEnter(Collision other)
    {
        if (!isExploded)
        {
            if (other.relativeVelocity.magnitude >= minmmumExplosionForce)
            {
                blastPartical.SetActive(true);
                // Detaching the effect lets it outlive the bomb, which is destroyed a few lines
                // later; the effect removes itself after five seconds.
                blastPartical.transform.parent = null;
                Destroy(blastPartical, 5f);

                if (isRealBlastEffect)
                {
                    Collider[] cols = Physics.OverlapSphere(transform.position, radius);
                    foreach (Collider obj in cols)
                    {
                        if (obj.attachedRigidbody != null)
                        {
                            // The upward modifier is half the force, so a force of 10 lifts the
                            // blast point by 5.
                            obj.attachedRigidbody.AddExplosionForce(explosionForce, transform.position,
                                radius, explosionForce / 2, ForceMode.Impulse);
                        }
                    }
                }
                Destroy(this.gameObject);
                // Destroy only takes effect at the end of the frame, so this flag keeps a second
                // contact in the same step from blasting again.
                isExploded = true;
            }
        }
    }
}
