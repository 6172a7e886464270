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
        // Every area.
        public int areaMask = -1;

        Vector3[] m_Corners = new Vector3[0];
        int m_Next;
        bool m_Stopped;
        Vector3 m_Velocity;

        public bool isStopped
        {
            get { return m_Stopped; }
            set { m_Stopped = value; if (value) m_Velocity = Vector3.zero; }
        }

        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public bool hasPath { get { return m_Next < m_Corners.Length; } }
        public Vector3 velocity { get { return m_Velocity; } }

        // The agent's simulated position, which it keeps its transform at.
        public Vector3 nextPosition
        {
            get { return transform.position; }
            set { transform.position = value; }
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

        // No off-mesh links exist here.
        public void ActivateCurrentOffMeshLink(bool activated) { }

        // One frame's walk: speed * deltaTime along the remaining corners, turning to face the way it goes.
        internal void Step(float deltaTime)
        {
            if (!isActiveAndEnabled || m_Stopped || !hasPath)
            {
                m_Velocity = Vector3.zero;
                return;
            }
            Vector3 start = nextPosition, pos = start;
            float budget = speed * deltaTime;
            while (m_Next < m_Corners.Length && budget > 0f)
            {
                float d = Vector3.Distance(pos, m_Corners[m_Next]);
                pos = Vector3.MoveTowards(pos, m_Corners[m_Next], budget);
                if (d <= budget)
                    m_Next++;
                budget -= d;
            }
            m_Velocity = deltaTime > 0f ? (pos - start) / deltaTime : Vector3.zero;
            Vector3 flat = new Vector3(pos.x - start.x, 0f, pos.z - start.z);
            if (flat.sqrMagnitude > 0f)
                transform.rotation = Quaternion.LookRotation(flat);
            nextPosition = pos;
        }
    }
}
