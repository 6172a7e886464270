/*
 * Builds a flat 120-degree ring-sector mesh at height y that opens along +X from an apex shifted
 * EdgeWidth along X, plus two side quads along its straight edges. ReDraw first corrects the
 * public parameters in place, then clears the mesh and has BuildVertices fill the vertex, UV and
 * index lists. Vertices and UVs are appended in lockstep, so each index points to matching entries
 * in both. The arc is cut into spans with an outer and an inner vertex per step, plus an optional
 * bottom vertex, and every span closes with a triangle back to vertex 0.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("QK/RangeMeshSector")]
public class RangeMeshSector : MonoBehaviour
{
	const float y = 0.18f;
	Mesh mesh;

	/// <summary>
	/// 扇形条带之间连续的夹角，比如20度。占用固定的角度，
	/// 比如扇形140度=140/20=7个夹角，
	/// </summary>
	public float FaceSpansAngle = 10;

	public int InsidePixel = 100;
	/// <summary>
	/// 外圈在贴图上的像素半径。
	/// </summary>
	public int OutsidePixel = 128;
	public int BottomDiameterPixel = 20;

	/// <summary>
	/// 扇形半径
	/// </summary>
	public float Radius = 10;
	public float PixelScale = 0.1f;

	/// <summary>
	/// 贴图跨越的角度，比如240度。
	/// </summary>
	public float TextureSectorAngle = 120;

	public int EdgeWidth = 20;
	public int EdgeTextureWidth = 128;
	public int EdgeTextureHeight = 25;

	private void Start()
	{
		_Init();
	}

	[ContextMenu("ReDraw")]
	void ReDraw()
	{
		if(mesh == null)
		{
			return;
		}

		ParameterCorrection();

		var meshFilter = GetComponent<MeshFilter> ();
		if (meshFilter == null) {
			meshFilter = gameObject.AddComponent<MeshFilter> ();
		}
		meshFilter.sharedMesh = mesh;

		// Assign properties to the mesh
		mesh.Clear();
		// The mesh is cleared just above because the vertex count changes with the parameters, and
		// Unity rejects fewer vertices while old triangles still reference higher indices.
		List<Vector3> vertices = MemoryManage.Create<List<Vector3>>(MemoryManage.Create<List<Vector3>>(new List<Vector3>()));
		List<Vector2> uv = MemoryManage.Create<List<Vector2>>(MemoryManage.Create<List<Vector2>>(new List<Vector2>()));
		List<int> indexBuff = MemoryManage.Create<List<int>>(MemoryManage.Create<List<int>>(new List<int>()));

		BuildVertices(vertices, uv, indexBuff);

		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = indexBuff.ToArray();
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
			DestroyImmediate (mesh);
			mesh = null;
		}
	}


	/// <summary>
	/// 矫正不正确的参数
	/// </summary>
	void ParameterCorrection(){
		// Corrections are written back into the public fields, so they persist on the component; a
		// PixelScale of exactly 0 is left unchanged.
		if (OutsidePixel < InsidePixel) {
			OutsidePixel = InsidePixel + 1;
		}
		if (FaceSpansAngle < 2) {
			FaceSpansAngle = 2;
		}
		if (Radius < 0.1F) {
			Radius = 0.1F;
		}
		if (PixelScale < 0) {
			PixelScale = 0.01f;
		}
	}

	/// <summary>
	/// 绘制网格、UV
	/// </summary>
	/// <param name="reVertices">返回顶点列表</param>
	/// <param name="reUV">返回UV列表</param>
	/// <param name="indexBuff">返回索引列表。</param>
	void BuildVertices(List<Vector3> reVertices, List<Vector2> reUV,List<int> indexBuff)
	{
		//美术贴图的尺寸
		int texWidth = 128;
		int texHeight = 128;
		var renderObj = GetComponent<Renderer> ();
		if (renderObj != null) {
			if (renderObj.sharedMaterial != null) {
				var tex = renderObj.sharedMaterial.mainTexture;
				if (tex != null) {
					texWidth = tex.width;
					texHeight = tex.height;
				}
			}
		}

		//输出顶点坐标
		float outWidth = (OutsidePixel - InsidePixel) * PixelScale;

		// (OutsidePixel − InsidePixel)/2 is integer division, and the band straddles Radius.
		// Example: 128 and 100 with PixelScale 0.1 give outWidth 2.8, outsideRadius 11.4 and
		// insideRadius 8.6; an odd difference of 29 still halves to 14.
		float outsideRadius = Radius + (OutsidePixel - InsidePixel)/2 * PixelScale;
		float insideRadius = outsideRadius - outWidth;
		float bottomRadius = BottomDiameterPixel*PixelScale;


		//像素数
		int outWidthPixel = OutsidePixel - InsidePixel;
		int outZidx = OutsidePixel;
		int insideZidx = InsidePixel;

		int bottomZidx = BottomDiameterPixel;
		bool hasBottom = BottomDiameterPixel > 0;

		float TextureSectorRadians = Mathf.Deg2Rad * TextureSectorAngle;



		int edgeWidth = EdgeWidth;


		//第一个顶点是重复的点
		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (0.5F, 0F)));
		// Vertex 0 is the apex, which BuildLoopFace uses as index d for the closing triangle of
		// every span.
		reVertices.Add (MemoryManage.Create<Vector3>(new Vector3(edgeWidth, y, 0)));

		//规格化之后的扇形条带夹角的弧度值
		float spansRadians = Mathf.Deg2Rad * FaceSpansAngle;
		//要跨越多个个条带
		int spansCount;
		// The arc is always ±60 degrees around +X; FaceSpansAngle only decides how many pieces it
		// is cut into, and perRadians spreads the full 120 degrees evenly over them. Example: 25
		// degrees gives (2.094 − 0.436)/0.436 = 3.8, which is cast to 3 and minus 1 gives 2 spans
		// of 60 degrees, with rings at +60, 0 and −60.
		float maxRadian = Mathf.PI/3;
		float minRadian = -Mathf.PI/3;
		if(minRadian > maxRadian){
			minRadian = maxRadian;
		}
		spansCount = (int)((maxRadian - spansRadians - minRadian) / spansRadians) -1;
		if(spansCount < 1){
			spansCount = 1;
		}
		//每一步的弧度值
		float perRadians = Mathf.Abs(minRadian - maxRadian) / spansCount;
		float tempRadians = maxRadian;
		
		// spansCount + 1 rings run from +60 down to −60 degrees, each written as outer, inner and,
		// when hasBottom, bottom vertex, so ring i starts at index 1 + i × (2 or 3).
		for (int i = 0; i <= spansCount; i++) {
			//根据篇幅计算XZ
			float outX = outsideRadius * Mathf.Cos (tempRadians);
			float outZ = outsideRadius * Mathf.Sin (tempRadians);
			reVertices.Add (MemoryManage.Create<Vector3>(new Vector3(outX + edgeWidth, y, outZ)));
			float insideX = insideRadius * Mathf.Cos (tempRadians);
			float insideZ = insideRadius * Mathf.Sin (tempRadians);
			reVertices.Add (MemoryManage.Create<Vector3>(new Vector3(insideX + edgeWidth, y, insideZ)));

			if (hasBottom) {
				float btmX = bottomRadius * Mathf.Cos (tempRadians);
				float btmZ = bottomRadius * Mathf.Sin (tempRadians);
				reVertices.Add (MemoryManage.Create<Vector3>(new Vector3(btmX + edgeWidth, y, btmZ)));
			}

			tempRadians -= perRadians;
		}
		// The texture arc is centred on straight up around UV (0.5, 0); for TextureSectorAngle 120
		// it runs from 150 down to 30 degrees, in as many steps as the mesh arc, so each UV ring
		// lines up with its vertex ring.
		float startRadians = Mathf.PI - (Mathf.PI - TextureSectorRadians) / 2;
		float endRadians = startRadians - TextureSectorRadians;
		//计算每个周期每一步的弧度值
		float texTempRadians = startRadians;
		float texPerRadians = Mathf.Abs(endRadians - startRadians) / spansCount;
		float offsetFactor = Mathf.Abs(endRadians - startRadians)/2;
		for (int i = 0; i <= spansCount; i++) {
			
			// factor is 0 at the middle of the arc and half the arc in radians at both ends, so
			// OutsideUVOffset pulls the outer and inner UV radii inward toward the ends; with its
			// default of 0 they stay fixed. Example: the middle step with OutsidePixel 128 on a
			// 128 texture gives UV (0.5, 1.0), and InsidePixel 100 gives (0.5, 0.78125).
			float factor =  Mathf.Abs(Mathf.Abs(texTempRadians - startRadians) - offsetFactor);

			float outRadius = outZidx - factor * OutsideUVOffset;
			reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (outRadius * Mathf.Cos (texTempRadians) / texWidth + 0.5f, 
				outRadius * Mathf.Sin (texTempRadians) / texHeight)));

			float inRadius = insideZidx - factor * OutsideUVOffset;
			reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (inRadius * Mathf.Cos (texTempRadians) / texWidth + 0.5f, 
				inRadius * Mathf.Sin (texTempRadians) / texHeight)));

			if (hasBottom) {
				reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (bottomZidx * Mathf.Cos (texTempRadians) / texWidth + 0.5f, 
					bottomZidx * Mathf.Sin (texTempRadians) / texHeight)));
			}
			//计算UV
			texTempRadians -= texPerRadians;
		}



		//构建索引
		int a,b,c;
		int aa,bb,cc;
		int insideCount = hasBottom ? 3 : 2;
		for(int i = 0;i<spansCount;i++){
			// a, b and c are ring i's outer, inner and third slot, and aa, bb and cc are the same
			// slots on ring i+1; without a bottom, c and cc are passed but never used.
			int index = 1 + i * insideCount;
			//首先是2个表面
			a = index;    b = index+1; c = index+2;
			aa = hasBottom?c+1:b+1; bb = aa+1; cc = bb + 1;
			BuildLoopFace(indexBuff, hasBottom, a, b, c, aa, bb, cc);
		}

		//绘制左右两个边的侧面。
		int startIdx = reUV.Count;
		//先处理UV
		float uvY = 1 - (float)EdgeTextureHeight/ (float)texHeight;
		float uvEdgeBottom = EdgeTextureWidth/2F/(float)texWidth;
		float uvEdgeTop = (float)EdgeTextureWidth/(float)texWidth;
		reUV.Add (MemoryManage.Create<Vector2>(new Vector2(uvEdgeBottom, uvY)));
		reVertices.Add (Vector3.zero);//第一个点回到原点即可，不影响绘制

		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (uvEdgeBottom, 1)));
		//第二个点的位置
		Vector3 bottom02 = MemoryManage.Create<Vector3>(new Vector3 (edgeWidth, y, 0)); 
		reVertices.Add (bottom02);

		//计算边沿2个平面的法线
		Vector3 vect20 = reVertices [1];
		// vect20 and vect22 are the first and last outer ring vertices moved back by EdgeWidth;
		// their normalized directions place the side-quad corners at outsideRadius from the apex.
		vect20.x -= edgeWidth;
		Vector3 vect22 = reVertices [startIdx - (hasBottom ? 3 : 2)];
		vect22.x -= edgeWidth;
		Vector3 normal20 = vect20;
		normal20.Normalize ();
		Vector3 normal22 = vect22;
		normal22.Normalize ();

		//绘制外沿
		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (0, 1)));
		reVertices.Add (bottom02 + normal20 * outsideRadius);
		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (0, uvY)));
		reVertices.Add (vect20);

		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (uvEdgeTop, 1)));
		reVertices.Add (bottom02 + normal22 * outsideRadius);
		reUV.Add (MemoryManage.Create<Vector2>(new Vector2 (uvEdgeTop, uvY)));
		reVertices.Add (vect22);

		//构建索引
		int outside02 = startIdx + 3;
		// First side quad, along the first straight edge: origin, apex, the corner at
		// outsideRadius from the apex, and vect20.
		int outside20 = startIdx;
		int outside22 = startIdx + 2;
		int outside21 = startIdx + 1;
		//左右2个侧面
		indexBuff.Add (outside02);
		indexBuff.Add (outside22);
		indexBuff.Add (outside21);
		indexBuff.Add (outside02);
		indexBuff.Add (outside21);
		indexBuff.Add (outside20);

		//---
		int top02 = startIdx + 4;
		// Second quad reuses the origin and apex and takes its other two corners from the last
		// straight edge.
		int top00 = startIdx + 1;
		int top04 = startIdx + 5;
		int top01 = startIdx;
		//左右2个顶部
		indexBuff.Add (top02);
		indexBuff.Add (top04);
		indexBuff.Add (top01);
		indexBuff.Add (top02);
		indexBuff.Add (top01);
		indexBuff.Add (top00);
	}

	/// <summary>
	/// 构建单侧循环条带面
	/// </summary>
	/// <param name="indexBuff"></param>
	/// <param name="buildBottom"></param>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <param name="c"></param>
	/// <param name="aa"></param>
	/// <param name="bb"></param>
	/// <param name="cc"></param>
	void BuildLoopFace(List<int> indexBuff, bool buildBottom, int a, int b,int c,int aa,int bb,int cc){
		int d = 0;
		indexBuff.Add (a); indexBuff.Add (aa); indexBuff.Add (bb);
		indexBuff.Add (a); indexBuff.Add (bb); indexBuff.Add (b);
		if(buildBottom){
			indexBuff.Add (b); indexBuff.Add (bb); indexBuff.Add (cc);
			indexBuff.Add (b); indexBuff.Add (cc); indexBuff.Add (c);

			indexBuff.Add (c); indexBuff.Add (cc); indexBuff.Add (d);
		}else{
			indexBuff.Add (b); indexBuff.Add (bb); indexBuff.Add (d);

		}
	}


    /// <summary>
    /// UV pixels removed per radian of distance from the middle of the texture arc; see the factor
    /// computation in BuildVertices.
    /// </summary>
    public float OutsideUVOffset;

}
