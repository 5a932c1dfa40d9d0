using UnityEngine;

/// <summary>
/// Menu scenery: spins the aeroplane's propeller about its own axis while enabled.
/// </summary>
public class PropellerRotator : MonoBehaviour
{
    public Transform propeller;
    // The propeller's local axis of turning.
    public Vector3 axis = Vector3.forward;
    // Degrees per second.
    public float speed = 1500f;

    void Update()
    {
        propeller.Rotate(axis, speed * Time.deltaTime, Space.Self);
    }
}
