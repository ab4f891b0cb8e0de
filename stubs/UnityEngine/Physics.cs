// Stand-in for the Unity engine's physics, kept plain: a Rigidbody moves its object by its velocity each fixed
// step, colliders are their world bounds, trigger messages follow from bounds that begin or end overlapping,
// and Physics.Raycast tests the same bounds.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size => extents * 2;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
        public Bounds bounds => WorldBounds();

        protected virtual Vector3 LocalCenter => Vector3.zero;
        protected virtual Vector3 LocalSize => Vector3.one;
        internal virtual float? SphereRadius => null;

        Bounds WorldBounds()
        {
            Vector3 s = transform.lossyScale, e = Vector3.Scale(LocalSize, s) * 0.5f;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            Quaternion r = transform.rotation;
            Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
            var world = new Vector3(
                Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
                Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
                Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
            return new Bounds(transform.TransformPoint(LocalCenter), world * 2);
        }

        /// <summary>
        /// Only two spheres are tested by the distance between their centres. Every other pair,
        /// capsules and mesh colliders included, is tested by axis-aligned world bounds, so rotated
        /// boxes and capsules overlap sooner than Unity's exact shapes would.
        /// </summary>
        internal bool Overlaps(Collider o)
        {
            float? ra = SphereRadius, rb = o.SphereRadius;
            if (ra.HasValue && rb.HasValue)
                return Vector3.Distance(bounds.center, o.bounds.center) <= ra.Value + rb.Value;
            return bounds.Intersects(o.bounds);
        }

        // Distance along the ray to the bounds, or null when it misses.
        internal float? Hit(Vector3 origin, Vector3 dir)
        {
            if (SphereRadius.HasValue)
            {
                Vector3 oc = origin - bounds.center;
                float b = Vector3.Dot(oc, dir), c = oc.sqrMagnitude - SphereRadius.Value * SphereRadius.Value, disc = b * b - c;
                if (disc < 0) return null;
                float t = -b - (float)Math.Sqrt(disc);
                return t < 0 ? (float?)null : t;
            }
            Bounds bb = bounds; float tmin = 0, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f) { if (origin[i] < bb.min[i] || origin[i] > bb.max[i]) return null; continue; }
                float t1 = (bb.min[i] - origin[i]) / dir[i], t2 = (bb.max[i] - origin[i]) / dir[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return null;
            }
            return tmin;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        protected override Vector3 LocalCenter => center;
        protected override Vector3 LocalSize => size;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        protected override Vector3 LocalCenter => center;
        protected override Vector3 LocalSize => Vector3.one * radius * 2;
        internal override float? SphereRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;
        protected override Vector3 LocalCenter => center;
        protected override Vector3 LocalSize
        {
            get
            {
                Vector3 s = Vector3.one * radius * 2;
                s[direction] = Math.Max(height, radius * 2);
                return s;
            }
        }
    }

    /// <summary>
    /// A MeshCollider takes the base unit box: one unit on each side, centred at its object's
    /// origin and scaled and rotated with it. Unity's MeshCollider follows its mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public float mass = 1f;
        public float drag;
        public float maxAngularVelocity = 7;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        /// <summary>
        /// Bodies pass through colliders because nothing here resolves contacts, and
        /// maxAngularVelocity is never applied. Unity stops bodies at solid colliders and clamps
        /// spin to that limit.
        /// </summary>
        internal void Move(float dt)
        {
            if (useGravity) velocity += Physics.gravity * dt;
            if (drag > 0) velocity *= Math.Max(0, 1 - drag * dt);
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Step(float dt)
        {
            foreach (var rb in Host.SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToArray())
                if (rb) rb.Move(dt);
            Host.UpdateContacts();
        }

        /// <summary>
        /// Overloads without a mask pass -1, which includes every layer. Unity's default raycast
        /// mask leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _, Mathf.Infinity, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, Mathf.Infinity, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(origin, direction, out hit, maxDistance, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var g in Host.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
                foreach (var c in g.GetComponents<Collider>().Where(c => c.enabled))
                {
                    float? t = c.Hit(origin, dir);
                    if (t.HasValue && t.Value > 0 && t.Value <= best)
                    {
                        best = t.Value; found = true;
                        hit = new RaycastHit { collider = c, distance = t.Value, point = origin + dir * t.Value };
                    }
                }
            return found;
        }
    }
}
