using UnityEngine;

/// <summary>
/// Race opponent: flies the race points in order, turning toward the next one at rotationSpeed
/// degrees per second and flying straight along its nose at speed; a point counts as passed within
/// reachDistance. After the last one it flies straight on. EnmeyIndex tells the racers apart at the
/// race checkpoints.
/// </summary>
public class AeroplaneRaceAIController : MonoBehaviour
{
    public int EnmeyIndex;
    public Transform[] racePoints;
    public float speed = 35f;
    public float rotationSpeed = 45f;
    public float reachDistance = 30f;
    Rigidbody m_Rigidbody;
    int currentPoint;

    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (currentPoint < racePoints.Length)
        {
            Vector3 aimVector = racePoints[currentPoint].position - m_Rigidbody.position;
            if (aimVector.magnitude < reachDistance)
            {
                currentPoint++;
            }
            else
            {
                // Turning about the plane's own up keeps the roll the race checkpoints give it.
                m_Rigidbody.MoveRotation(Quaternion.RotateTowards(m_Rigidbody.rotation, Quaternion.LookRotation(aimVector, transform.up), rotationSpeed * Time.deltaTime));
            }
        }
        m_Rigidbody.angularVelocity = Vector3.zero;
        m_Rigidbody.velocity = transform.forward * speed;
    }
}
