// Stand-in for Unity 5.x's navigation (UnityEngine namespace): NavMeshAgent walks straight to its destination at
// its speed each frame, stopping at stoppingDistance; NavMeshObstacle keeps its values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();
        Vector3 destinationValue;
        bool hasPathValue;

        public NavMeshAgent() { lock (agents) agents.Add(this); }

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public int avoidancePriority { get; set; } = 50;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public bool hasPath { get { return hasPathValue; } }
        public Vector3 velocity { get; private set; }
        public Vector3 destination { get { return destinationValue; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasPathValue ? Vector3.Distance(transform.position, destinationValue) : 0f; } }
        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh) return false;
            destinationValue = target;
            hasPathValue = true;
            return true;
        }
        public void ResetPath() { hasPathValue = false; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; hasPathValue = false; return true; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        internal static void StepAll()
        {
            NavMeshAgent[] all;
            lock (agents) { agents.RemoveAll(a => a.destroyed); all = agents.ToArray(); }
            foreach (NavMeshAgent a in all) a.Step();
        }
        void Step()
        {
            velocity = Vector3.zero;
            if (go == null || !hasPathValue || isStopped || !isOnNavMesh) return;
            Vector3 p = transform.position, d = destinationValue - p;
            if (d.magnitude <= stoppingDistance) return;
            Vector3 next = Vector3.MoveTowards(p, destinationValue, speed * Time.deltaTime);
            if (updateRotation && new Vector3(d.x, 0f, d.z).sqrMagnitude > 1E-6f) transform.rotation = Quaternion.LookRotation(new Vector3(d.x, 0f, d.z));
            transform.position = next;
            velocity = Time.deltaTime > 0f ? (next - p) / Time.deltaTime : Vector3.zero;
        }
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving { get; set; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }
}
