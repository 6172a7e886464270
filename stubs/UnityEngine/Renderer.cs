// Stand-in for the Unity engine's Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, LineRenderer,
// TrailRenderer): they keep their materials and settings; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Renderer : Component
    {
        Material m_Material;
        bool m_Instanced;

        public bool enabled = true;

        // Nothing is drawn, so no camera ever sees it.
        public bool isVisible { get { return false; } }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; m_Instanced = false; }
        }

        // Reading `material` gives this renderer its own copy the first time, as the engine does.
        public Material material
        {
            get
            {
                if (!m_Instanced && m_Material != null)
                {
                    string n = m_Material.name;
                    m_Material = new Material(m_Material);
                    m_Material.name = n + " (Instance)";
                    m_Instanced = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_Instanced = true; }
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public partial class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];

        Color m_StartColor = Color.white, m_EndColor = Color.white;
        float m_StartWidth = 1f, m_EndWidth = 1f;

        public bool useWorldSpace = true;

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value); }
        }

        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public void SetColors(Color start, Color end) { m_StartColor = start; m_EndColor = end; }
        public void SetWidth(float start, float end) { m_StartWidth = start; m_EndWidth = end; }
    }

    public partial class TrailRenderer : Renderer
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();

        public float time = 5f;

        public int positionCount { get { return m_Positions.Count; } }

        public void Clear() { m_Positions.Clear(); }
    }
}
