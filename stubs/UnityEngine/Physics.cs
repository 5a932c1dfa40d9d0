// Stand-in for Unity's physics scene (Physics, Collision, RaycastHit): the fixed step, box overlaps with trigger and collision messages, push-out, raycasts, written for the .NET host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collision
    {
        internal Collision(Collider collider, Vector3 relativeVelocity) { this.collider = collider; this.relativeVelocity = relativeVelocity; }

        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { Rigidbody rb = rigidbody; return rb != null ? rb.transform : collider.transform; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;
        const float kContact = 1e-3f;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        class Contact { public Collider a, b; public bool trigger; public Vector3 relative; }
        static Dictionary<(int, int), Contact> s_Contacts = new Dictionary<(int, int), Contact>();

        // ---- queries ----
        /// <summary>The nearest solid collider (triggers and wheels skipped) on a layer in the mask; a ray starting inside a box does not hit it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            bool found = false;
            foreach (Collider c in LiveColliders())
            {
                // Triggers are skipped on every call here, unlike Unity, whose raycasts hit
                // triggers by default (Physics.queriesHitTriggers).
                if (c.isTrigger || c is WheelCollider || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // Each collider counts as the axis-aligned box that GetBox returns, whatever its
                // shape, where Unity tests the collider's own sphere, capsule or mesh.
                c.GetBox(out Vector3 center, out Vector3 half);
                if (!Slab(origin, dir, center - half, center + half, out float t, out Vector3 normal) || t > maxDistance) continue;
                if (found && t >= hitInfo.distance) continue;
                found = true;
                hitInfo = new RaycastHit { point = origin + dir * t, normal = normal, distance = t, collider = c };
            }
            return found;
        }

        /// <summary>Every live collider (triggers included, wheels not) on a layer in the mask whose box the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            var list = new List<Collider>();
            foreach (Collider c in LiveColliders())
            {
                if (c is WheelCollider || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.GetBox(out Vector3 center, out Vector3 half);
                Vector3 d = Vector3.zero;
                for (int k = 0; k < 3; k++) d[k] = Math.Max(Math.Abs(position[k] - center[k]) - half[k], 0f);
                if (d.sqrMagnitude <= radius * radius) list.Add(c);
            }
            return list.ToArray();
        }

        static List<Collider> LiveColliders()
        {
            var list = new List<Collider>();
            foreach (GameObject go in Engine.AllSceneObjects(false))
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components)
                        if (c is Collider col && col.IsLive) list.Add(col);
            return list;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t, out Vector3 normal)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            t = 0f; normal = Vector3.zero;
            int axis = -1;
            for (int k = 0; k < 3; k++)
            {
                if (Math.Abs(d[k]) < 1e-8f) { if (o[k] < min[k] || o[k] > max[k]) return false; continue; }
                float t1 = (min[k] - o[k]) / d[k], t2 = (max[k] - o[k]) / d[k];
                if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = k; }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (axis < 0 || near > far || near < 0f) return false;
            t = near;
            normal[axis] = d[axis] > 0f ? -1f : 1f;
            return true;
        }

        // ---- the fixed step ----
        internal static void Simulate(float dt)
        {
            var bodies = new List<Rigidbody>();
            var cols = new List<Collider>();
            foreach (GameObject go in Engine.AllSceneObjects(false))
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    if (c.m_Destroyed) continue;
                    if (c is Rigidbody rb) bodies.Add(rb);
                    else if (c is Collider col && col.enabled) cols.Add(col);
                }
            }
            foreach (Rigidbody rb in bodies) rb.Integrate(dt);

            int n = cols.Count;
            var rbs = new Rigidbody[n];
            var centers = new Vector3[n];
            var halves = new Vector3[n];
            for (int i = 0; i < n; i++) { rbs[i] = cols[i].attachedRigidbody; cols[i].GetBox(out centers[i], out halves[i]); }

            var current = new Dictionary<(int, int), Contact>();
            for (int i = 0; i < n; i++)
            {
                if (rbs[i] == null) continue;
                for (int j = 0; j < n; j++)
                {
                    if (j == i || (rbs[j] != null && j < i) || ReferenceEquals(rbs[i], rbs[j])) continue;
                    Collider a = cols[i], b = cols[j];
                    bool trigger = a.isTrigger || b.isTrigger, wheel = a is WheelCollider || b is WheelCollider;
                    bool aMoves = !rbs[i].isKinematic, bMoves = rbs[j] != null && !rbs[j].isKinematic;
                    if ((trigger && wheel) || (!trigger && !aMoves && !bMoves)) continue;
                    if (wheel && !Upright(a is WheelCollider ? a : b)) continue;
                    if (!Overlap(centers[i], halves[i], centers[j], halves[j], trigger ? 0f : kContact)) continue;
                    if (!wheel)
                    {
                        Vector3 va = rbs[i].velocity, vb = rbs[j] != null ? rbs[j].velocity : Vector3.zero;
                        current[Key(a, b)] = new Contact { a = a, b = b, trigger = trigger, relative = vb - va };
                    }
                    if (trigger) continue;
                    // Two dynamic bodies are never pushed apart here, and nothing bounces or
                    // slides: the moving body only loses its velocity into the still box. Unity's
                    // solver separates dynamic pairs and applies physic material friction and
                    // bounce.
                    if (aMoves && !bMoves) PushOut(rbs[i], i, j, rbs, centers, halves);
                    else if (bMoves && !aMoves) PushOut(rbs[j], j, i, rbs, centers, halves);
                }
            }

            Dictionary<(int, int), Contact> previous = s_Contacts;
            s_Contacts = current;
            foreach (var pair in current)
            {
                Contact c = pair.Value;
                string stage = previous.Remove(pair.Key) ? "Stay" : "Enter";
                Send(c, stage);
            }
            foreach (Contact c in previous.Values)
                if (Alive(c.a) && Alive(c.b)) Send(c, "Exit");

            for (int i = 0; i < n; i++)
                if (cols[i] is WheelCollider w) Ground(w, i, cols, rbs, centers, halves);
        }

        static (int, int) Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x, y) : (y, x);
        }
        static bool Alive(Collider c) { return !c.m_Destroyed && c.gameObject != null && !c.gameObject.m_Destroyed; }

        static bool Overlap(Vector3 ca, Vector3 ha, Vector3 cb, Vector3 hb, float tolerance)
        {
            for (int k = 0; k < 3; k++)
                if (Math.Abs(ca[k] - cb[k]) >= ha[k] + hb[k] + tolerance) return false;
            return true;
        }

        // Moves the body out of the still box along the axis of least penetration and removes its
        // velocity into that box; the boxes of the body's colliders move with it.
        static void PushOut(Rigidbody body, int moving, int still, Rigidbody[] rbs, Vector3[] centers, Vector3[] halves)
        {
            int axis = 0;
            float best = float.PositiveInfinity, sign = 1f;
            for (int k = 0; k < 3; k++)
            {
                float up = centers[still][k] + halves[still][k] - (centers[moving][k] - halves[moving][k]);
                float down = centers[moving][k] + halves[moving][k] - (centers[still][k] - halves[still][k]);
                float pen = Math.Min(up, down);
                if (pen < best) { best = pen; axis = k; sign = up <= down ? 1f : -1f; }
            }
            Vector3 v = body.velocity;
            if (v[axis] * sign < 0f) { v[axis] = 0f; body.velocity = v; }
            if (best <= 0f) return;
            Vector3 delta = Vector3.zero;
            delta[axis] = best * sign;
            body.transform.position += delta;
            for (int i = 0; i < rbs.Length; i++) if (ReferenceEquals(rbs[i], body)) centers[i] += delta;
        }

        static void Send(Contact c, string stage)
        {
            if (c.trigger)
            {
                SendTo(c.a, "OnTrigger" + stage, c.b);
                SendTo(c.b, "OnTrigger" + stage, c.a);
            }
            else
            {
                SendTo(c.a, "OnCollision" + stage, new Collision(c.b, c.relative));
                SendTo(c.b, "OnCollision" + stage, new Collision(c.a, -c.relative));
            }
        }
        static void SendTo(Collider self, string message, object arg)
        {
            GameObject go = self.gameObject;
            Engine.SendToEnabled(go, message, arg);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != go) Engine.SendToEnabled(rb.gameObject, message, arg);
        }

        // A wheel's suspension reaches down its own down axis: tipped more than 30 degrees it touches nothing.
        static bool Upright(Collider wheel) { return Vector3.Dot(wheel.transform.up, Vector3.up) > 0.85f; }

        /// <summary>
        /// Grounding here is a box overlap within 0.05 rather than Unity's suspension ray, and rpm
        /// only follows the body. With a half-width of 0.5 and 3.14 m/s along forward it gives 3.14
        /// / 3.14 * 60 = 60 rpm, where Unity's rpm comes from its own wheel simulation.
        /// </summary>
        static void Ground(WheelCollider w, int i, List<Collider> cols, Rigidbody[] rbs, Vector3[] centers, Vector3[] halves)
        {
            bool grounded = false;
            if (!Upright(w)) { w.isGrounded = false; return; }
            for (int j = 0; j < cols.Count && !grounded; j++)
                grounded = j != i && !cols[j].isTrigger && !(cols[j] is WheelCollider) && (rbs[i] == null || !ReferenceEquals(rbs[i], rbs[j]))
                    && Overlap(centers[i], halves[i], centers[j], halves[j], 0.05f);
            w.isGrounded = grounded;
            if (grounded && rbs[i] != null && halves[i].x > 0f)
                w.rpm = Vector3.Dot(rbs[i].velocity, w.transform.forward) / (2f * Mathf.PI * halves[i].x) * 60f;
        }
    }
}
