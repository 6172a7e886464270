/*
 * Builds a one-unit square mesh on this object's MeshFilter, adding the filter if it is absent,
 * and places the square so the chosen pivot sits at the local origin. Start builds the mesh once.
 * Changing pivot afterwards rewrites only the four vertex positions and the bounds, leaving UVs,
 * triangles and tangents as built.
 */
using UnityEngine;
using Pivot = UIWidget.Pivot;


[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("BRASAREX/QKQuad")]
public class QKQuad : MonoBehaviour
{
    /// <summary>
    /// The field is serialized but hidden, so the pivot is saved with the object yet is changed
    /// only through the pivot property, which also rebuilds the vertices.
    /// </summary>
    [SerializeField, HideInInspector]
    private Pivot _pivot = Pivot.Center;
    // Use this for initialization
    void Start()
    {
        _Init();
    }

    public Pivot pivot
    {
        get
        {
            return _pivot;
        }
        set
        {
            _pivot = value;
            // Relies on a MeshFilter with a shared mesh, which _Init provides.
            RecalculateVertices();
        }
    }

    public void _Init()
    {

        Vector2[] texCoord = MemoryManage.Create<Vector2[]>(new Vector2[4]);
        // UVs follow the vertex order from BuildVertices (top-left, top-right, bottom-right,
        // bottom-left), so the whole texture maps once across the quad unflipped.
        texCoord[0] = MemoryManage.Create<Vector2>(new Vector2(0f, 1f));
        texCoord[1] = MemoryManage.Create<Vector2>(new Vector2(1.0f, 1f));
        texCoord[2] = MemoryManage.Create<Vector2>(new Vector2(1.0f, 0f));
        texCoord[3] = MemoryManage.Create<Vector2>(new Vector2(0f, 0f));

        Vector4[] tangents = MemoryManage.Create<Vector4[]>(new Vector4[4]);
        tangents[0] = MemoryManage.Create<Vector4>(new Vector4(-1f, 0f, 0f, 1f));
        tangents[1] = MemoryManage.Create<Vector4>(new Vector4(-1f, 0f, 0f, 1f));
        tangents[2] = MemoryManage.Create<Vector4>(new Vector4(-1f, 0f, 0f, 1f));
        tangents[3] = MemoryManage.Create<Vector4>(new Vector4(-1f, 0f, 0f, 1f));

        // The two triangles 0-1-2 and 0-2-3 run clockwise when seen from negative z looking along
        // positive z, which is the side Unity treats as the front.
        int[] triangle = MemoryManage.Create<int[]>(new int[6]
        {
            0,1,2,0,2,3
        });

        Mesh mesh = MemoryManage.Create<Mesh>(new Mesh());
        MeshFilter filter = this.GetComponent<MeshFilter>();
        if (filter == null)
        {
            filter = this.gameObject.AddComponent<MeshFilter>();
        }
        
        // A new mesh is created on every call and assigned as shared, so calling _Init again
        // replaces the previous mesh on this filter.
        filter.sharedMesh = mesh;
        mesh.vertices = this.BuildVertices();
        mesh.uv = texCoord;
        mesh.triangles = triangle;
        mesh.tangents = tangents;
        mesh.RecalculateNormals();
        RecalculateVertices();
    }

    private void RecalculateVertices()
    {
        MeshFilter filter = this.GetComponent<MeshFilter>();
        filter.sharedMesh.vertices = this.BuildVertices();
        // Bounds are recalculated because the vertex extents move with the pivot.
        filter.sharedMesh.RecalculateBounds();
    }


    private Vector3[] BuildVertices()
    {
        Vector3[] vertices = MemoryManage.Create<Vector3[]>(new Vector3[4]);
        float minX, maxX, minY, maxY;
        switch (_pivot)
        {
            // Each case gives a 1 by 1 square; for TopLeft, x runs 0 to 1 and y runs -1 to 0, so
            // the top-left corner lands on the origin.
            case Pivot.TopLeft:
                minY = -1.0f;
                maxY = 0.0f;
                minX = 0.0f;
                maxX = 1.0f;
                break;
            case Pivot.Top:
                minY = -1;
                maxY = 0;
                minX = -0.5f;
                maxX = 0.5f;
                break;
            case Pivot.TopRight:
                minY = -1;
                maxY = 0;
                minX = -1;
                maxX = 0;
                break;
            case Pivot.Left:
                minX = 0.0f;
                maxX = 1;
                minY = -0.5f;
                maxY = 0.5f;
                break;
            case Pivot.Right:
                minX = -1;
                maxX = 0;
                minY = -0.5f;
                maxY = 0.5f;
                break;
            case Pivot.BottomLeft:
                minY = 0.0f;
                maxY = 1.0f;
                minX = 0.0f;
                maxX = 1.0f;
                break;
            case Pivot.Bottom:
                minY = 0f;
                maxY = 1f;
                minX = -0.5f;
                maxX = 0.5f;
                break;
            case Pivot.BottomRight:
                minX = -1f;
                maxX = 0f;
                minY = 0f;
                maxY = 1f;
                break;
            default:
                // Center and any other value centre the square on the origin, spanning -0.5 to 0.5
                // on both axes.
                minX = -0.5f;
                maxX = 0.5f;
                minY = -0.5f;
                maxY = 0.5f;
                break;
        }
        vertices[0] = MemoryManage.Create<Vector3>(new Vector3(minX, maxY, 0));
        vertices[1] = MemoryManage.Create<Vector3>(new Vector3(maxX, maxY, 0));
        vertices[2] = MemoryManage.Create<Vector3>(new Vector3(maxX, minY, 0));
        vertices[3] = MemoryManage.Create<Vector3>(new Vector3(minX, minY, 0));
        return vertices;
    }
}
