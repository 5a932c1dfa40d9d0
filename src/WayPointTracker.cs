using UnityEngine;

/// <summary>
/// Menu scenery: moves this object from waypoint to waypoint at a steady speed, facing the one it
/// heads for, and starts again from the first after the last. Disabling it stops the object where
/// it is.
/// </summary>
public class WayPointTracker : MonoBehaviour
{
    public Transform[] wayPoints;
    // Units per second.
    public float speed = 10f;

    private int current;

    void Update()
    {
        if (wayPoints.Length == 0)
            return;

        Vector3 target = wayPoints[current].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position != target)
        {
            transform.LookAt(target);
        }
        else
        {
            // Reached: head for the next one, back to the first after the last.
            current = (current + 1) % wayPoints.Length;
        }
    }
}
