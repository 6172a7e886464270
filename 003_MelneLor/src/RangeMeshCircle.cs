/*
 * Builds a flat disc mesh at height 0.18 from an outer ring, an inner ring and a center point, and
 * assigns it to the object's MeshFilter. Start creates the mesh, then ReDraw clamps the settings
 * and fills in the vertices, UVs and triangles in that order. OnDestroy destroys the mesh.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(MeshRenderer)), AddComponentMenu("QK/RangeMeshCircle")]
public class RangeMeshCircle : MonoBehaviour
{
	private const float y = 0.18f;
	private Mesh mesh;
	public float FaceSpansAngle = 10f;
	/// <summary>
	/// Ring radii in texture pixels for the UVs; their difference times PixelScale is the band
	/// width in world units.
	/// </summary>
	public int InsidePixel = 100;
	public int OutsidePixel = 128;
	public float Radius = 10f;
	public float PixelScale = 0.1f;

	private void Start()
	{
		this._Init();
	}

	[ContextMenu("ReDraw")]
	private void ReDraw()
	{
		if (this.mesh == null)
		{
			return;
		}
		this.ParameterCorrection();
		// A partial last span counts as a segment: 10 degrees gives 36, and 7 degrees gives 51
		// plus a remainder, so 52.
		int lineCount = (int)(360f / this.FaceSpansAngle);
		if (360f % this.FaceSpansAngle != 0f)
		{
			lineCount++;
		}
		MeshFilter meshFilter = base.GetComponent<MeshFilter>();
		if (meshFilter == null)
		{
			meshFilter = base.gameObject.AddComponent<MeshFilter>();
		}
		meshFilter.sharedMesh = this.mesh;
		// Clearing first keeps the old triangle indices from clashing with the new vertices;
		// triangles come last because BuildTriangles sizes itself from the vertex count.
		this.mesh.Clear();
		this.mesh.vertices = this.BuildVertices(lineCount);
		this.mesh.uv = this.BuildUV(lineCount);
		this.mesh.triangles = this.BuildTriangles(this.mesh.vertices.Length);
		this.mesh.RecalculateNormals();
		meshFilter.sharedMesh.RecalculateBounds();
	}

	private void _Init()
	{
		this.mesh = MemoryManage.Create<Mesh>(new Mesh());
		this.ReDraw();
	}

	private void OnDestroy()
	{
		if (this.mesh != null)
		{
			UnityEngine.Object.DestroyImmediate(this.mesh);
			this.mesh = null;
		}
	}

	private int[] BuildTriangles(int verticesCount)
	{
		// The center vertex is last and each ring holds half of the rest: 73 vertices give 36 per
		// ring.
		int centerIndex = verticesCount - 1;
		int ringCount = (verticesCount - 1) / 2;
		int[] triangles = MemoryManage.Create<int[]>(new int[(ringCount + 1) * 3 * 3]);
		int lastSegment = ringCount - 1;
		int i;
		// Each segment writes nine indices: two triangles joining the outer and inner rings, then
		// one from the center to the inner edge, all wound clockwise when seen from above.
		for (i = 0; i < lastSegment; i++)
		{
			int outer0 = i;
			int outer1 = i + 1;
			int inner0 = i + ringCount;
			int inner1 = inner0 + 1;
			int offset = i * 9;
			triangles[offset] = inner0;
			triangles[offset + 1] = outer1;
			triangles[offset + 2] = outer0;
			triangles[offset + 3] = inner0;
			triangles[offset + 4] = inner1;
			triangles[offset + 5] = outer1;
			triangles[offset + 6] = centerIndex;
			triangles[offset + 7] = inner1;
			triangles[offset + 8] = inner0;
		}
		// The last segment wraps to index 0 on the outer ring and to ringCount on the inner ring
		// to close the circle.
		int lastOuter0 = i;
		int lastOuter1 = 0;
		int lastInner0 = i + ringCount;
		int lastInner1 = ringCount;
		int lastOffset = i * 9;
		triangles[lastOffset] = lastInner0;
		triangles[lastOffset + 1] = lastOuter1;
		triangles[lastOffset + 2] = lastOuter0;
		triangles[lastOffset + 3] = lastInner0;
		triangles[lastOffset + 4] = lastInner1;
		triangles[lastOffset + 5] = lastOuter1;
		triangles[lastOffset + 6] = centerIndex;
		triangles[lastOffset + 7] = lastInner1;
		triangles[lastOffset + 8] = lastInner0;
		return triangles;
	}

	private Vector2[] BuildUV(int lineCount)
	{
		float textureWidth = 128f;
		float textureHeight = 128f;
		Renderer rendererComponent = base.GetComponent<Renderer>();
		if (rendererComponent != null && rendererComponent.sharedMaterial != null)
		{
			Texture mainTexture = rendererComponent.sharedMaterial.mainTexture;
			if (mainTexture != null)
			{
				textureWidth = (float)mainTexture.width;
				textureHeight = (float)mainTexture.height;
			}
		}
		Vector2[] uvs = MemoryManage.Create<Vector2[]>(new Vector2[lineCount * 2 + 1]);
		this.BuildLineUV((float)this.OutsidePixel, textureWidth, textureHeight, uvs, 0);
		this.BuildLineUV((float)this.InsidePixel, textureWidth, textureHeight, uvs, lineCount);
		uvs[uvs.Length - 1] = MemoryManage.Create<Vector2>(new Vector2(0.5f, 0.5f));
		return uvs;
	}

	private void BuildLineUV(float bj, float textureWidth, float textureHeight, Vector2[] re, int startIndex)
	{
		float step = 0.0174532924f * this.FaceSpansAngle;
		for (float angle = 0f; angle < 6.28318548f; angle += step)
		{
			// Pixel offsets are divided by the texture size and shifted to the middle: on a
			// 256-pixel texture, 128 pixels at angle 0 give u = 1.0.
			float u = bj * Mathf.Cos(angle);
			float v = bj * Mathf.Sin(angle);
			re[startIndex++] = MemoryManage.Create<Vector2>(new Vector2(u / textureWidth + 0.5f, v / textureHeight + 0.5f));
		}
	}

	private void BuildLineVertices(float bj, Vector3[] re, int startIndex)
	{
		float step = 0.0174532924f * this.FaceSpansAngle;
		for (float angle = 0f; angle < 6.28318548f; angle += step)
		{
			float px = bj * Mathf.Cos(angle);
			float pz = bj * Mathf.Sin(angle);
			re[startIndex++] = MemoryManage.Create<Vector3>(new Vector3(px, y, pz));
		}
	}

	private void ParameterCorrection()
	{
		// Corrections write back into the public fields; equal inner and outer pixels and a zero
		// PixelScale pass unchanged.
		if (this.OutsidePixel < this.InsidePixel)
		{
			this.OutsidePixel = this.InsidePixel + 1;
		}
		if (this.FaceSpansAngle < 2f)
		{
			this.FaceSpansAngle = 2f;
		}
		if ((double)this.Radius < 0.1)
		{
			this.Radius = 0.1f;
		}
		if (this.PixelScale < 0f)
		{
			this.PixelScale = 0.01f;
		}
	}

	private Vector3[] BuildVertices(int lineCount)
	{
		float outsideWidth = (float)this.OutsidePixel * this.PixelScale;
		float insideWidth = (float)this.InsidePixel * this.PixelScale;
		// The band is centered on Radius: Radius 10, pixels 128 and 100 and scale 0.1 put the
		// outer ring at 11.4 and the inner ring at 8.6.
		float bj = this.Radius + (outsideWidth - insideWidth) / 2f;
		Vector3[] vertices = MemoryManage.Create<Vector3[]>(new Vector3[lineCount * 2 + 1]);
		this.BuildLineVertices(bj, vertices, 0);
		this.BuildLineVertices(bj - (outsideWidth - insideWidth), vertices, lineCount);
		vertices[vertices.Length - 1] = MemoryManage.Create<Vector3>(new Vector3(0f, y, 0f));
		return vertices;
	}
}
