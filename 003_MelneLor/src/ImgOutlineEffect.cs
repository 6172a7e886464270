/*
 * Draws outlines around two lists of GameObjects as an image effect on the attached camera. Before
 * the main camera renders, a disabled child camera with the same field of view and clip planes
 * renders each non-empty list on its own into a render texture. Before that render,
 * ReplaceLayerInChildren moves every listed object and its descendants onto the PhotoStudio layer,
 * the only layer that camera culls, and the saved layers are put back right after. OnRenderImage
 * then gives OutlineMaterial those textures with their colors and clamped widths, and blits with
 * pass 0 and, for the second list, pass 1. Awake creates the camera and textures that OnPreRender
 * needs, and OnDestroy releases them.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Camera))]
public class ImgOutlineEffect : MonoBehaviour {
	public Material OutlineMaterial;
	public Color BloomColor = Color.blue;
	
	//外边框1
	public Color OutlineColor = Color.blue;
	public List<GameObject> Objects = MemoryManage.Create<List<GameObject>>();
	public int OutlineWidth = 3;
	
	//外边框2
	public Color OutlineColor2 = Color.yellow;
	public List<GameObject> Objects2 = MemoryManage.Create<List<GameObject>>();
	public int OutlineWidth2 = 1;
	
//------------------------------------------
	public bool FlipY;//旋转翻转
	
	/// <summary>
	/// Saved layer of one object, so DrawObjs can restore it after the offscreen render.
	/// </summary>
	private class bklayer
	{
		public GameObject obj;
		public int Labyer;
	}
	
	//--------------------------------------
	private bool Outlineing;
	private bool Outlineing2;
	
	/// <summary>
	/// Records are reused across renders; m_BakLayersCount, not the length, says how many hold the
	/// current pass.
	/// </summary>
	private VectorSharp<bklayer> m_BakLayers = MemoryManage.Create<VectorSharp<bklayer>>(new VectorSharp<bklayer>(8));
	
	private int m_BakLayersCount;
	private RenderTexture m_RenderTexture;
	private RenderTexture m_RenderTexture2;
	private Camera m_ShaderCamera;
	private Camera m_OrigCamera;
	private int m_PhotoStudioLayer;
	private int m_PhotoStudioMask;
	void Awake()
	{
		m_PhotoStudioLayer = LayerMask.NameToLayer("PhotoStudio");
		m_PhotoStudioMask = LayerMask.GetMask("PhotoStudio");
		
		m_OrigCamera = GetComponent<Camera>();
		m_RenderTexture = CreateRenderTexture();
		m_RenderTexture2 = CreateRenderTexture();
		
		GameObject obj = MemoryManage.Create<GameObject>(new GameObject("OutlineCamera", typeof(Camera)));
		m_ShaderCamera = MemoryManage.Create<Camera>(obj.GetComponent<Camera>());
		m_ShaderCamera.transform.parent = transform;
		m_ShaderCamera.transform.localPosition = Vector3.zero;
		m_ShaderCamera.transform.localScale = Vector3.one;
		m_ShaderCamera.transform.localRotation = Quaternion.identity;
		
		// Disabled so it draws only through the explicit Render calls in DrawObjs.
		m_ShaderCamera.enabled = false;
		m_ShaderCamera.backgroundColor = Color.clear;
		m_ShaderCamera.clearFlags = CameraClearFlags.SolidColor;
		m_ShaderCamera.renderingPath = RenderingPath.Forward;
		m_ShaderCamera.depth = 10;
		m_ShaderCamera.cullingMask = m_PhotoStudioMask;
	}
	
	RenderTexture CreateRenderTexture()
	{
		float fAspect = (float)Screen.width/Screen.height;
		// Width is fixed at 1024 and height follows the screen aspect: a 1920x1080 screen gives
		// 1024/1.777 = 576.
		RenderTexture texture = MemoryManage.Create<RenderTexture>(new RenderTexture(1024, (int)(1024/fAspect), 16, RenderTextureFormat.ARGB32));
		texture.wrapMode = TextureWrapMode.Clamp;
		texture.useMipMap = false;
		texture.filterMode = FilterMode.Bilinear;
		texture.Create();
		
		return texture;
	}
	
	void OnDestroy() 
	{
		if(m_ShaderCamera != null)
		{
			Destroy(m_ShaderCamera);
			m_ShaderCamera = null;
		}
		
		if(m_RenderTexture!=null)
		{
			Destroy(m_RenderTexture);
			m_RenderTexture = null;
		}
		
		if(m_RenderTexture2!=null)
		{
			Destroy(m_RenderTexture2);
			m_RenderTexture2 = null;
		}
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	public void OnPreRender()
	{
		// Position and rotation already follow through parenting at zero offset; copying these
		// keeps the offscreen image aligned with the main view.
		m_ShaderCamera.fieldOfView = m_OrigCamera.fieldOfView;
		m_ShaderCamera.nearClipPlane = m_OrigCamera.nearClipPlane;
		m_ShaderCamera.farClipPlane = m_OrigCamera.farClipPlane;
		
		if(Objects.Count > 0)
		{
			DrawObjs(m_RenderTexture, Objects);
			Outlineing = true;
		}
		else if(Outlineing)
		{
			Outlineing = false;
		}
		
		if(Objects2.Count > 0)
		{
			DrawObjs(m_RenderTexture2, Objects2);
			Outlineing2 = true;
		}
		else
		{
			Outlineing2 = false;
		}
	}
	
	void DrawObjs(RenderTexture texture, List<GameObject> objs)
	{
		// Restarting at zero overwrites the records left by the previous list.
		m_BakLayersCount = 0;
		for(int i = 0, max = objs.Count; i < max; ++i)
		{
			ReplaceLayerInChildren(objs[i]);
		}
		
		m_ShaderCamera.targetTexture = texture;
		m_ShaderCamera.Render();
		
		for(int i = 0; i < m_BakLayersCount; ++i)
		{
			bklayer layer = m_BakLayers[i];
			layer.obj.layer = layer.Labyer;
		}
	}
	
	//渲染图片
	void OnRenderImage(RenderTexture source, RenderTexture dest)
	{
		OutlineMaterial.SetFloat("_FlipY", FlipY ? 1 : 0);
		
		if(Outlineing)
		{
			OutlineMaterial.SetColor("_Color", BloomColor);
			OutlineMaterial.SetTexture("_OutlineObjs", m_RenderTexture);
			OutlineMaterial.SetColor("_OutlineColor", OutlineColor);
			// Clamped to 0..4, so a width of 7 is drawn as 4.
			OutlineMaterial.SetFloat("_OutlineWidth", Mathf.Clamp(OutlineWidth, 0, 4));
			Graphics.Blit(source, dest, OutlineMaterial, 0);
		}
		else
		{
			// With no first list the source still passes through the material, with width 0.
			OutlineMaterial.SetColor("_Color", BloomColor);
			OutlineMaterial.SetFloat("_OutlineWidth", 0);
			Graphics.Blit(source, dest, OutlineMaterial, 0);
		}
		
		
		if(Outlineing2)
		{
			OutlineMaterial.SetTexture("_OutlineObjs", m_RenderTexture2);
			OutlineMaterial.SetColor("_OutlineColor", OutlineColor2);
			OutlineMaterial.SetFloat("_OutlineWidth", Mathf.Clamp(OutlineWidth2, 0, 4));
			Graphics.Blit(source, dest, OutlineMaterial, 1);
		}
	}
	
	void ReplaceLayerInChildren(GameObject obj)
	{
		if(m_BakLayersCount >= m_BakLayers.Length)
		{
			m_BakLayers.Length = m_BakLayers.Length * 2;
		}
		
		bklayer layer = m_BakLayers[m_BakLayersCount] == null ? null : m_BakLayers[m_BakLayersCount];
		if(layer == null)
		{
            bklayer wrap = MemoryManage.Create<bklayer>();
			m_BakLayers[m_BakLayersCount] = wrap;
			layer = wrap;
		}
		// Counted before recursing, so descendants fill the following slots in depth-first order.
		m_BakLayersCount++;
		
		layer.Labyer = obj.layer;
		layer.obj = obj;
		obj.layer = m_PhotoStudioLayer;
		
		Transform transRoot = obj.transform;
		int count = transRoot.childCount;
		for (int i = 0; i < count; ++i)
		{
			ReplaceLayerInChildren(transRoot.GetChild(i).gameObject);
		}
	}
}
