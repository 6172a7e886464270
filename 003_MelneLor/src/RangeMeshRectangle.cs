/*
 * Builds a flat, nine-slice style rectangle mesh for a MeshRenderer: a fixed 4×4 grid of 16
 * vertices at height 0.3, whose inner grid lines come from the four pixel borders times PixelScale
 * and whose UVs put the same borders on the material's main texture. Start creates the Mesh and
 * calls ReDraw, which assigns vertices, then UVs, then the shared static index list, and
 * recalculates normals and bounds. ReDraw is also on the context menu and does nothing until Start
 * has run. ExecuteInEditMode lets all of this run in the editor, and OnDestroy releases the mesh.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("QK/RangeMeshRectangle")]
public class RangeMeshRectangle : MonoBehaviour
{
	public int FrontPixel = 10;
	public int BehindPixel = 10;
	public int LeftPixel = 10;
	public int RightPixel = 10;
	public float Width = 10;
	public float Height = 20;

	public float PixelScale;

	Mesh mesh;


	/// <summary>
	/// Eight quads, each as two triangles, over the grid, where vertex index = row × 4 + column and
	/// row 0 lies at X = Height. The middle cell of the last row (vertices 9, 10, 13, 14) has no
	/// triangles, so it stays open. The array is shared by every instance.
	/// </summary>
	static int[] triangles = MemoryManage.Create<int[]> (new int[]{
		1, 0, 4, 5, 1, 4,
		2, 1, 5, 6, 2, 5,
		2, 6, 3, 3, 6, 7,
		4, 8, 5, 5, 8, 9,
		5, 9, 6, 6, 9, 10,
		6, 10, 7, 7, 10, 11,
		8, 12, 9, 9, 12, 13,
		10, 14, 11, 11, 14, 15,
	});

	void Start () {
		_Init ();
	}

	[ContextMenu("ReDraw")]
	void ReDraw()
	{
		if(mesh == null)
		{
			return;
		}
			
		var meshFilter = GetComponent<MeshFilter> ();
		if (meshFilter == null) {
			meshFilter = gameObject.AddComponent<MeshFilter> ();
		}
		meshFilter.sharedMesh = mesh;

		// Assign properties to the mesh
		mesh.vertices = BuildVertices ();
		mesh.uv = BuildUV ();
		// Triangles are assigned after the vertices so that Unity's index check sees all 16
		// vertices.
		mesh.triangles = triangles;

		// Recalculate normals so that lighting is correct
		mesh.RecalculateNormals ();
		meshFilter.sharedMesh.RecalculateBounds ();
	}

	void _Init()
	{
        mesh = MemoryManage.Create<Mesh>(new Mesh());
        ReDraw ();
	}

	void OnDestroy () {
		if (mesh != null) {
			// DestroyImmediate is used because Destroy cannot be called in edit mode.
			DestroyImmediate (mesh);
			mesh = null;
		}
	}

	Vector2[] BuildUV()
	{
		float btm = 0;
		float top = 0;
		float left = 0;
		float right = 0;
		var renderObj = GetComponent<Renderer> ();
		if (renderObj != null) {
			if (renderObj.sharedMaterial != null) {
				var tex = renderObj.sharedMaterial.mainTexture;
				if (tex != null) {
					// Border pixels become fractions of the texture size; with no renderer,
					// material or texture they stay 0, and the inner UV lines fall on the outer
					// edges. Example: FrontPixel 10 on a 64-pixel-high texture gives top 0.15625,
					// so the second row uses v = 0.84375.
					top = FrontPixel / (float)tex.height;
					btm = BehindPixel / (float)tex.height;
					left = LeftPixel / (float)tex.width;
					right = RightPixel / (float)tex.width;
				}
			}
		}

        // U runs from 1 at the −Z edge to 0 at the +Z edge, so the texture is mirrored against the
        // vertex columns.
        int L1 = 1;
        float R2 = 1 - right;
        float L2 = left;
        int R3 = 0;

        return MemoryManage.Create<Vector2[]>(new Vector2[]{
            MemoryManage.Create<Vector2>(new Vector2(L1, 1)),MemoryManage.Create<Vector2>(new Vector2(R2, 1)),MemoryManage.Create<Vector2>(new Vector2(L2, 1)),MemoryManage.Create<Vector2>(new Vector2(R3, 1)),
            MemoryManage.Create<Vector2>(new Vector2(L1, 1 - top)),MemoryManage.Create<Vector2>(new Vector2(R2, 1 - top)),MemoryManage.Create<Vector2>(new Vector2(L2, 1 - top)),MemoryManage.Create<Vector2>(new Vector2(R3, 1 - top)),
            MemoryManage.Create<Vector2>(new Vector2(L1, btm)),MemoryManage.Create<Vector2>(new Vector2(R2, btm)),MemoryManage.Create<Vector2>(new Vector2(L2, btm)),MemoryManage.Create<Vector2>(new Vector2(R3, btm)),
            MemoryManage.Create<Vector2>(new Vector2(L1, 0)),MemoryManage.Create<Vector2>(new Vector2(R2, 0)),MemoryManage.Create<Vector2>(new Vector2(L2, 0)),MemoryManage.Create<Vector2>(new Vector2(R3, 0))});
    }

    Vector3[] BuildVertices()
    {
        float halfWidth = Width / 2;
        // Example: Width 10, Height 20, all borders 10 and PixelScale 0.1 give Z columns −5, −4,
        // 4, 5 and X rows 20, 19, 1, 0. PixelScale defaults to 0, which collapses the inner lines
        // onto the outer edges.
        float faceLeft = -halfWidth + LeftPixel * PixelScale;
        float faceRight = halfWidth - RightPixel * PixelScale;
        float front = Height - FrontPixel * PixelScale;
        float behind = BehindPixel * PixelScale;
        Vector3[] vectors = MemoryManage.Create<Vector3[]>(new Vector3[] {
            MemoryManage.Create<Vector3>(new Vector3(Height,0.3f,-halfWidth)),
            MemoryManage.Create<Vector3>(new Vector3(Height,0.3f,faceLeft)),
            MemoryManage.Create<Vector3>(new Vector3(Height,0.3f,faceRight)),
            MemoryManage.Create<Vector3>(new Vector3(Height,0.3f,halfWidth)),

            MemoryManage.Create<Vector3>(new Vector3(front,0.3f,-halfWidth)),
            MemoryManage.Create<Vector3>(new Vector3(front,0.3f,faceLeft)),
            MemoryManage.Create<Vector3>(new Vector3(front,0.3f,faceRight)),
            MemoryManage.Create<Vector3>(new Vector3(front,0.3f,halfWidth)),

            MemoryManage.Create<Vector3>(new Vector3(behind,0.3f,-halfWidth)),
            MemoryManage.Create<Vector3>(new Vector3(behind,0.3f,faceLeft)),
            MemoryManage.Create<Vector3>(new Vector3(behind,0.3f,faceRight)),
            MemoryManage.Create<Vector3>(new Vector3(behind,0.3f,halfWidth)),

            MemoryManage.Create<Vector3>(new Vector3(0,0.3f,-halfWidth)),
            MemoryManage.Create<Vector3>(new Vector3(0,0.3f,faceLeft)),
            MemoryManage.Create<Vector3>(new Vector3(0,0.3f,faceRight)),
            MemoryManage.Create<Vector3>(new Vector3(0,0.3f,halfWidth))
        });
        return vectors;
    }
}
