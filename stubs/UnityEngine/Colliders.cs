// Stand-in for Unity's colliders (Collider, Box, Sphere, Capsule, Mesh, Wheel): each is an axis-aligned box from its size, the transform's world position and lossy scale, written for the .NET host.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return m_GameObject == null ? null : m_GameObject.GetComponentInParent<Rigidbody>(); } }

        internal bool IsLive { get { return !m_Destroyed && m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
        /// <summary>The world box: its center and half size (rotation ignored).</summary>
        internal void GetBox(out Vector3 center, out Vector3 half)
        {
            center = transform.TransformPoint(LocalCenter);
            half = HalfSize(Abs(transform.lossyScale));
        }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 HalfSize(Vector3 scale) { return scale * 0.5f; }
        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 HalfSize(Vector3 scale) { return Vector3.Scale(scale, Abs(size)) * 0.5f; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 HalfSize(Vector3 scale) { return Vector3.one * (Math.Abs(radius) * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z))); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>The axis of the capsule: 0 x, 1 y, 2 z.</summary>
        public int direction { get; set; } = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 HalfSize(Vector3 scale)
        {
            int axis = Mathf.Clamp(direction, 0, 2);
            float across = 0f;
            for (int k = 0; k < 3; k++) if (k != axis) across = Mathf.Max(across, scale[k]);
            Vector3 half = Vector3.one * (Math.Abs(radius) * across);
            half[axis] = Mathf.Max(Math.Abs(height) * 0.5f, Math.Abs(radius)) * scale[axis];
            return half;
        }
    }

    /// <summary>No mesh data here: the box of a unit cube under the transform's scale.</summary>
    public class MeshCollider : Collider
    {
    }

    /// <summary>Holds the values set on it; while upright it supports its body like a box of its radius and is grounded
    /// when that box touches a solid collider of another body or of the scene. It sends no collision or trigger messages.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float motorTorque { get; set; }
        public float steerAngle { get; set; }
        [field: NonSerialized] public float rpm { get; internal set; }
        [field: NonSerialized] public bool isGrounded { get; internal set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 HalfSize(Vector3 scale) { return Vector3.one * (Math.Abs(radius) * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z))); }

    }
}
