// Stand-in for Unity 5.x's navigation (UnityEngine namespace): a NavMeshAgent walks straight to its destination at
// its speed each frame, stopping at stoppingDistance; NavMeshObstacle holds nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();
        Vector3 destination;
        bool hasPath;

        public NavMeshAgent() { lock (agents) agents.Add(this); }

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public int avoidancePriority { get; set; } = 50;
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0f; } }
        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh) return false;
            destination = target;
            hasPath = true;
            return true;
        }

        internal static void StepAll()
        {
            NavMeshAgent[] all;
            lock (agents) { agents.RemoveAll(a => a.destroyed); all = agents.ToArray(); }
            foreach (NavMeshAgent a in all) a.Step();
        }
        void Step()
        {
            if (go == null || !hasPath || !isOnNavMesh) return;
            Vector3 p = transform.position, d = destination - p;
            if (d.magnitude <= stoppingDistance) return;
            var flat = new Vector3(d.x, 0f, d.z);
            // The agent turns to face the flat direction at once and moves at full speed from the
            // first frame. angularSpeed and acceleration are never read, where a Unity agent turns
            // and speeds up gradually.
            if (flat.sqrMagnitude > 1E-6f) transform.rotation = Quaternion.LookRotation(flat);
            transform.position = Vector3.MoveTowards(p, destination, speed * Time.deltaTime);
        }
    }

    public class NavMeshObstacle : Behaviour { }
}
