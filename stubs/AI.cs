// Stand-in for Unity's navigation API (not the real thing): an agent walks straight to its destination.
using System;

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    public class NavMeshSurface : Component
    {
        public void BuildNavMesh() { }
    }

    public class NavMeshAgent : Component
    {
        Vector3 dest;
        bool hasDest;
        public float speed = 3.5f;
        public bool isStopped;

        public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
        public float remainingDistance => hasDest ? Flat(dest - transform.position).magnitude : 0f;

        public NavMeshPath path
        {
            set { if (value != null && value.corners.Length > 0) SetDestination(value.corners[value.corners.Length - 1]); }
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            // Returns a straight path from the agent to the target and always true, unlike Unity,
            // which searches the baked NavMesh and can fail.
            path.corners = new[] { transform.position, targetPosition };
            return true;
        }

        public void ResetPath() { hasDest = false; }

        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);

        internal override void EngineTick()
        {
            if (isStopped || !hasDest) return;
            Vector3 to = Flat(dest - transform.position);
            float left = to.magnitude, step = speed * Time.deltaTime;
            if (left <= 0f || step <= 0f) return;
            transform.position += to.normalized * Math.Min(step, left);
            transform.rotation = Quaternion.LookRotation(to);
        }
    }
}
