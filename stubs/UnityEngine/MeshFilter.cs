// Stand-in for the Unity engine's MeshFilter: holds the mesh of its object; `mesh` gives the object its
// own copy the first time it is read, as the engine does.
namespace UnityEngine
{
    public partial class MeshFilter : Component
    {
        Mesh m_Mesh;
        bool m_Owned;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; m_Owned = false; }
        }

        public Mesh mesh
        {
            get
            {
                if (!m_Owned)
                {
                    Mesh copy = new Mesh();
                    if (m_Mesh != null)
                    {
                        copy.name = m_Mesh.name + " Instance";
                        copy.vertices = m_Mesh.vertices;
                        copy.normals = m_Mesh.normals;
                        copy.tangents = m_Mesh.tangents;
                        copy.uv = m_Mesh.uv;
                        copy.uv2 = m_Mesh.uv2;
                        copy.colors = m_Mesh.colors;
                        copy.triangles = m_Mesh.triangles;
                        copy.bounds = m_Mesh.bounds;
                    }
                    m_Mesh = copy;
                    m_Owned = true;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; m_Owned = value != null; }
        }
    }
}
