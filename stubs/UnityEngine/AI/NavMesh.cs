// Stand-in for the Unity engine's UnityEngine.AI.NavMesh: there is no baked mesh, so every point is
// walkable and a path is the straight line. Areas: the three built-in ones keep their numbers; another
// area name gets the next free number (3 to 31) the first time it is named, and keeps it.
namespace UnityEngine.AI
{
    enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }

    public static partial class NavMesh
    {
        static readonly string[] s_Areas = new string[32];

        static NavMesh()
        {
            s_Areas[0] = "Walkable";
            s_Areas[1] = "Not Walkable";
            s_Areas[2] = "Jump";
        }

        // -1 for an empty name or when every area number is taken.
        public static int GetAreaFromName(string areaName)
        {
            if (string.IsNullOrEmpty(areaName))
                return -1;
            lock (s_Areas)
            {
                for (int i = 0; i < 32; i++)
                    if (s_Areas[i] == areaName)
                        return i;
                for (int i = 3; i < 32; i++)
                    if (s_Areas[i] == null)
                    {
                        s_Areas[i] = areaName;
                        return i;
                    }
            }
            return -1;
        }
    }

    public partial class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
        internal NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;

        internal void ClearCorners()
        {
            m_Corners = new Vector3[0];
            status = NavMeshPathStatus.PathInvalid;
        }
    }

    public partial struct NavMeshLinkData
    {
        public Vector3 startPosition;
        public Vector3 endPosition;
        public float costModifier;
        public bool bidirectional;
        public float width;
        public int area;
        public int agentTypeID;
    }

    public partial class NavMeshObstacle : Behaviour
    {
    }
}
