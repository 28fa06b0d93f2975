// Stand-in for Unity's physics, plainly: colliders are spheres around their transforms; Physics.Raycast/Linecast
// test against them; OnCollisionEnter when two of them meet; CharacterController.Move moves the transform (down
// to the height it stood on); a Rigidbody moves by its velocity, forces and gravity in the fixed steps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [System.Flags] public enum CollisionFlags { None = 0, Below = 4 }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal bool placeholder;
        internal abstract Vector3 LocalCenter { get; }
        internal abstract float LocalRadius { get; }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(LocalCenter); } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return LocalRadius * Mathf.Max(Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)), Mathf.Abs(s.z)); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        /// <summary>
        /// The box counts as the sphere around its largest side, so raycasts and contacts ignore
        /// its shape and rotation, unlike Unity, which tests the oriented box.
        /// </summary>
        internal override float LocalRadius { get { return Mathf.Max(Mathf.Max(size.x, size.y), size.z) * 0.5f; } }
    }

    public class CharacterController : Collider
    {
        Vector3 lastPosition;
        float groundY;
        bool moved;
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public bool isGrounded { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float LocalRadius { get { return radius; } }

        /// <summary>
        /// Unlike Unity's CharacterController.Move, no collider blocks or deflects the motion. The
        /// only obstacle is the height where other code last placed the controller, and the
        /// controller cannot go below it. Reaching that height is what sets isGrounded and Below.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !go.activeInHierarchy) return CollisionFlags.None;
            Vector3 p = transform.position;
            if (!moved || p != lastPosition) groundY = p.y;   // placed by the code: it stands there
            moved = true;
            Vector3 next = p + motion;
            isGrounded = next.y <= groundY;
            if (isGrounded) next.y = groundY;
            transform.position = next;
            lastPosition = next;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        // A force acts for one fixed step on a mass of 1, as ForceMode.Force does.
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
        internal void Step(float dt)
        {
            velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public struct RaycastHit
    {
        internal Collider colliderValue;
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get { return colliderValue; } }
        public Transform transform { get { return colliderValue != null ? colliderValue.transform : null; } }
    }

    public class Collision
    {
        internal Collider other;
        public Collider collider { get { return other; } }
        public GameObject gameObject { get { return other.gameObject; } }
        public Transform transform { get { return other.transform; } }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = -5;
        internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<long> touching = new HashSet<long>();

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in EngineLoop.LiveObjects())
                foreach (Component c in go.components)
                    if (c is Collider col && col.enabled && !col.placeholder) yield return col;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

        // The nearest collider sphere the ray enters within maxDistance; spheres holding the origin are not hit.
        static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 oc = origin - c.WorldCenter;
                float r = c.WorldRadius;
                float cc = oc.sqrMagnitude - r * r;
                if (cc <= 0f) continue;
                float b = Vector3.Dot(oc, d);
                float disc = b * b - cc;
                if (b > 0f || disc < 0f) continue;
                float t = -b - Mathf.Sqrt(disc);
                if (t > best) continue;
                best = t; found = true;
                Vector3 p = origin + d * t;
                // The normal points away from the sphere's center, not along the face of the box
                // that was hit as it would in Unity.
                hitInfo = new RaycastHit { colliderValue = c, point = p, distance = t, normal = (p - c.WorldCenter).normalized };
            }
            return found;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        }

        // One fixed step: bodies move, then each pair of spheres that newly meet gets OnCollisionEnter.
        internal static void Step()
        {
            foreach (GameObject go in EngineLoop.LiveObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is Rigidbody rb) rb.Step(Time.fixedDeltaTime);
            List<Collider> cols = Colliders().ToList();
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject) continue;
                    float r = a.WorldRadius + b.WorldRadius;
                    if ((a.WorldCenter - b.WorldCenter).sqrMagnitude > r * r) continue;
                    long key = ((long)a.instanceId << 32) ^ (uint)b.instanceId;
                    now.Add(key);
                    if (!touching.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            // Each touching pair gets OnCollisionEnter with or without a Rigidbody, unlike Unity,
            // which needs a non-kinematic Rigidbody on one of the two.
            foreach (var p in enter)
            {
                if (!p.Key.destroyed && !p.Value.destroyed) EngineLoop.Message(p.Key.gameObject, "OnCollisionEnter", new Collision { other = p.Value });
                if (!p.Key.destroyed && !p.Value.destroyed) EngineLoop.Message(p.Value.gameObject, "OnCollisionEnter", new Collision { other = p.Key });
            }
        }

        internal static void Reset() { touching.Clear(); }
    }
}
