// Stand-in for the Unity engine's Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, LineRenderer,
// TrailRenderer): they keep their materials and settings; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum LightShadows
    {
        None = 0,
        Hard = 1,
        Soft = 2,
    }

    public partial class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public bool enabled = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;

        // Nothing is drawn, so nothing is ever seen by a camera.
        public bool isVisible { get { return false; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; }
        }

        // Reading `material(s)` gives this renderer its own copies the first time, as the engine does.
        void Instance()
        {
            if (m_Instanced)
                return;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null)
                {
                    string n = m_Materials[i].name;
                    m_Materials[i] = new Material(m_Materials[i]);
                    m_Materials[i].name = n + " (Instance)";
                }
            m_Instanced = true;
        }

        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; m_Instanced = true; }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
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
