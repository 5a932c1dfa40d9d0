/*
 * Spins a rigidbody about its local x axis from arrow-key input and passes its spin rate to a
 * motion-vector material. Start caches the Rigidbody and raises its angular speed cap to 100; each
 * Update adds torque, then maps the spin to a shader value.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
     static class Uniforms
        {
            internal static readonly int _MotionAmount   = Shader.PropertyToID("_MotionAmount");
        }
    public float acceleration;
    public Renderer motionVectorRenderer;
     Rigidbody m_Rigidbody;
    // Start is called before the first frame update
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100f;

    }
     void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3( -1f * acceleration , 0 , 0), ForceMode.Acceleration);

        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0, 0), ForceMode.Acceleration);
        }

        // Angular velocity x of -20 rad/s gives 0.2; the clamp below saturates beyond 25 rad/s
        // either way.
        float motionAmount =  -m_Rigidbody.angularVelocity.x / 100f;
        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount,-0.25f,0.25f));
        }

    }
}
