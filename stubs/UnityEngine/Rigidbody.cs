// Stand-in for Unity's physics body (Rigidbody, ForceMode): plain integration of forces, torque, drag and gravity, written for the .NET host.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        // Velocity changes waiting for the next step: per second (Force, Acceleration) and at once (Impulse, VelocityChange).
        [NonSerialized] Vector3 m_LinearRate, m_LinearNow, m_AngularRate, m_AngularNow;
        float m_Mass = 1f;

        [field: NonSerialized] public Vector3 velocity { get; set; }
        [field: NonSerialized] public Vector3 angularVelocity { get; set; }
        public float mass { get { return m_Mass; } set { m_Mass = Mathf.Max(value, 1e-7f); } }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: m_LinearRate += force / m_Mass; break;
                case ForceMode.Acceleration: m_LinearRate += force; break;
                case ForceMode.Impulse: m_LinearNow += force / m_Mass; break;
                default: m_LinearNow += force; break;
            }
        }

        // The inertia is taken as the mass about every axis (there is no shape to derive a tensor from).
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: m_AngularRate += torque / m_Mass; break;
                case ForceMode.Acceleration: m_AngularRate += torque; break;
                case ForceMode.Impulse: m_AngularNow += torque / m_Mass; break;
                default: m_AngularNow += torque; break;
            }
        }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.TransformDirection(torque), mode); }

        // As Unity: pushes away from the explosion point moved down by upwardsModifier, falling off
        // linearly to nothing at radius (radius 0: full force at any distance).
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 pos = position;
            float distance = Vector3.Distance(pos, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius) return;
            Vector3 dir = pos - (explosionPosition - Vector3.up * upwardsModifier);
            dir = dir.sqrMagnitude > 0f ? dir.normalized : Vector3.up;
            float scale = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(dir * (explosionForce * scale), mode);
        }

        internal void Integrate(float dt)
        {
            if (!isKinematic)
            {
                Vector3 v = velocity + m_LinearNow + m_LinearRate * dt;
                if (useGravity) v += Physics.gravity * dt;
                velocity = v * (1f / (1f + drag * dt));
                Vector3 w = (angularVelocity + m_AngularNow + m_AngularRate * dt) * (1f / (1f + angularDrag * dt));
                if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;
                angularVelocity = w;
                transform.position += velocity * dt;
                float angle = w.magnitude * dt * Mathf.Rad2Deg;
                if (angle > 0f) transform.rotation = Quaternion.AngleAxis(angle, w.normalized) * transform.rotation;
            }
            m_LinearRate = m_LinearNow = m_AngularRate = m_AngularNow = Vector3.zero;
        }
    }
}
