// Stand-in for Unity's physics, plainly: colliders are spheres around their transforms; Physics.Raycast/Linecast
// test against them; OnCollisionEnter when two of them meet; CharacterController.Move moves the transform (down
// to the height it stood on); Rigidbody moves by its velocity, forces and gravity in the fixed steps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    [System.Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return go.GetComponentInParent<Rigidbody>(); } }
        public Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter, Vector3.one * (2f * r)); } }
        internal abstract Vector3 LocalCenter { get; }
        internal abstract float LocalRadius { get; }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(LocalCenter); } }
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return LocalRadius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float LocalRadius { get { return Mathf.Max(size.x, size.y, size.z) * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float LocalRadius { get { return radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float LocalRadius { get { return Mathf.Max(radius, height * 0.5f); } }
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
        public float slopeLimit { get; set; } = 45f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float LocalRadius { get { return radius; } }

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
            velocity = Time.deltaTime > 0f ? (next - p) / Time.deltaTime : Vector3.zero;
            collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }
        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime + Vector3.down * (9.81f * Time.deltaTime * Time.deltaTime));
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * dt; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Acceleration: velocity += force * dt; break;
            }
        }
        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            if (drag > 0f) velocity *= Mathf.Clamp01(1f - drag * dt);
            transform.position += velocity * dt;
        }
    }

    public struct RaycastHit
    {
        internal Collider colliderValue;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return colliderValue; } }
        public Transform transform { get { return colliderValue != null ? colliderValue.transform : null; } }
        public Rigidbody rigidbody { get { return colliderValue != null ? colliderValue.attachedRigidbody : null; } }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        internal Collider other;
        internal ContactPoint[] contactPoints;
        internal Vector3 relative;
        public Collider collider { get { return other; } }
        public GameObject gameObject { get { return other.gameObject; } }
        public Transform transform { get { return other.transform; } }
        public Rigidbody rigidbody { get { return other.attachedRigidbody; } }
        public ContactPoint[] contacts { get { return contactPoints; } }
        public Vector3 relativeVelocity { get { return relative; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int IgnoreRaycastLayer = 4;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<long> touching = new HashSet<long>();

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in EngineLoop.LiveObjects())
                foreach (Component c in go.components)
                    if (c is Collider col && col.enabled) yield return col;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

        // The nearest collider sphere the ray enters within maxDistance; spheres holding the origin are not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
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
                hitInfo = new RaycastHit { colliderValue = c, point = p, distance = t, normal = (p - c.WorldCenter).normalized };
            }
            return found;
        }

        public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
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
            List<Collider> cols = Colliders().Where(c => !c.isTrigger).ToList();
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject) continue;
                    float r = a.WorldRadius + b.WorldRadius;
                    if ((a.WorldCenter - b.WorldCenter).sqrMagnitude > r * r) continue;
                    long key = ((long)a.GetInstanceID() << 32) ^ (uint)b.GetInstanceID();
                    now.Add(key);
                    if (!touching.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var p in enter)
            {
                Send(p.Key, p.Value);
                Send(p.Value, p.Key);
            }
        }

        static void Send(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed) return;
            Vector3 point = Vector3.Lerp(self.WorldCenter, other.WorldCenter, 0.5f);
            Rigidbody ra = self.attachedRigidbody, rb = other.attachedRigidbody;
            var col = new Collision
            {
                other = other,
                contactPoints = new[] { new ContactPoint { point = point, normal = (self.WorldCenter - other.WorldCenter).normalized } },
                relative = (rb != null ? rb.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero)
            };
            EngineLoop.Message(self.gameObject, "OnCollisionEnter", col);
        }

        internal static void Reset() { touching.Clear(); }
    }
}
