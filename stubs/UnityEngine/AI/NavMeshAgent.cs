// Stand-in for the Unity engine's UnityEngine.AI.NavMeshAgent: with no baked mesh, the agent walks
// straight along its path (its position, then its destination) at its speed, one step each frame,
// moving its transform while it is enabled, not stopped and its object is active. The frame loop has no
// hook for engine components, so a hidden object (NavMeshAgentDriver) steps the agents that have a path
// in its Update.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    sealed class NavMeshAgentDriver : MonoBehaviour
    {
        static NavMeshAgentDriver s_Driver;
        internal static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        internal static void Track(NavMeshAgent agent)
        {
            if (!s_Agents.Contains(agent))
                s_Agents.Add(agent);
            if (s_Driver == null)
            {
                GameObject go = new GameObject("NavMeshAgentDriver");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                s_Driver = go.AddComponent<NavMeshAgentDriver>();
            }
        }

        void Update()
        {
            foreach (NavMeshAgent agent in s_Agents.ToArray())
            {
                if (agent == null)
                {
                    s_Agents.Remove(agent);
                    continue;
                }
                agent.Step(Time.deltaTime);
                if (!agent.hasPath)
                    s_Agents.Remove(agent);
            }
        }
    }

    public partial class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float angularSpeed = 120f;
        public float stoppingDistance;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public bool autoBraking = true;
        public int areaMask = NavMesh.AllAreas;
        public float radius = 0.5f;
        public float height = 2f;

        Vector3[] m_Corners = new Vector3[0];
        int m_Next;
        bool m_Stopped;
        Vector3 m_Velocity;
        Vector3 m_NextPosition;
        bool m_HasNextPosition;

        public bool isStopped
        {
            get { return m_Stopped; }
            set { m_Stopped = value; if (value) m_Velocity = Vector3.zero; }
        }

        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public bool hasPath { get { return m_Next < m_Corners.Length; } }
        public bool pathPending { get { return false; } }
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public Vector3 destination
        {
            get { return m_Corners.Length > 0 ? m_Corners[m_Corners.Length - 1] : transform.position; }
            set { SetDestination(value); }
        }

        // The simulated position; it is the transform's unless updatePosition was turned off.
        public Vector3 nextPosition
        {
            get { return m_HasNextPosition ? m_NextPosition : transform.position; }
            set
            {
                if (updatePosition)
                    transform.position = value;
                m_NextPosition = value;
                m_HasNextPosition = !updatePosition;
            }
        }

        public float remainingDistance
        {
            get
            {
                float d = 0f;
                Vector3 p = nextPosition;
                for (int i = m_Next; i < m_Corners.Length; i++)
                {
                    d += Vector3.Distance(p, m_Corners[i]);
                    p = m_Corners[i];
                }
                return d;
            }
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.ClearCorners();
            if (!isOnNavMesh)
                return false;
            path.m_Corners = new Vector3[] { nextPosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }

        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            m_Corners = new Vector3[] { nextPosition, target };
            m_Next = 1;
            NavMeshAgentDriver.Track(this);
            return true;
        }

        public bool SetPath(NavMeshPath path)
        {
            if (path == null || path.status == NavMeshPathStatus.PathInvalid || path.m_Corners.Length == 0)
                return false;
            m_Corners = path.corners;
            m_Next = 1;
            NavMeshAgentDriver.Track(this);
            return true;
        }

        public void ResetPath()
        {
            m_Corners = new Vector3[0];
            m_Next = 0;
            m_Velocity = Vector3.zero;
        }

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        // No off-mesh links exist here.
        public void ActivateCurrentOffMeshLink(bool activated) { }

        public bool Warp(Vector3 newPosition)
        {
            ResetPath();
            transform.position = newPosition;
            m_HasNextPosition = false;
            return true;
        }

        // One frame's walk: speed * deltaTime along the remaining corners.
        internal void Step(float deltaTime)
        {
            if (!isActiveAndEnabled || m_Stopped || !hasPath)
            {
                m_Velocity = Vector3.zero;
                return;
            }
            Vector3 pos = nextPosition;
            float budget = speed * deltaTime;
            Vector3 start = pos;
            while (m_Next < m_Corners.Length && budget > 0f)
            {
                Vector3 corner = m_Corners[m_Next];
                float d = Vector3.Distance(pos, corner);
                bool last = m_Next == m_Corners.Length - 1;
                float stopAt = last ? stoppingDistance : 0f;
                if (d - stopAt <= budget)
                {
                    pos = d > stopAt ? Vector3.MoveTowards(pos, corner, d - stopAt) : pos;
                    budget -= d > stopAt ? d - stopAt : 0f;
                    m_Next++;
                }
                else
                {
                    pos = Vector3.MoveTowards(pos, corner, budget);
                    budget = 0f;
                }
            }
            m_Velocity = deltaTime > 0f ? (pos - start) / deltaTime : Vector3.zero;
            if (updateRotation && (pos - start).sqrMagnitude > 0f)
            {
                Vector3 flat = new Vector3(pos.x - start.x, 0f, pos.z - start.z);
                if (flat.sqrMagnitude > 0f)
                    transform.rotation = Quaternion.LookRotation(flat);
            }
            if (updatePosition)
            {
                transform.position = pos;
                m_HasNextPosition = false;
            }
            else
            {
                m_NextPosition = pos;
                m_HasNextPosition = true;
            }
        }
    }
}
