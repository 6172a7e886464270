/*
 * Blurs each rendered camera frame. Start builds blurMat from blurShader, and OnRenderImage copies
 * the source into a temporary texture, passes it through the material ten times and then once more
 * into the destination.
 */
using UnityEngine;
[AddComponentMenu("QK/RenderImage_Blur")]
[RequireComponent(typeof(Camera))]
class RenderImage_Blur:MonoBehaviour {
	#region Properties

	public Shader blurShader = null;

	private Material blurMat = null;

	#endregion
	void Start()
	{
		blurMat=MemoryManage.Create<Material>(new Material(blurShader));
	}

	
	void OnRenderImage(RenderTexture source,RenderTexture destination)
	{
		// One pixel in UV units, for example 1/1920 ≈ 0.00052 on a 1920-pixel-wide screen.
		float w = 1.0f/Screen.width;
		float h = 1.0f/Screen.height;
		blurMat.SetVector("offsets",MemoryManage.Create<Vector4>(new Vector4(w,h)));
		RenderTexture a = RenderTexture.GetTemporary(source.width,source.height,0,source.format);
		RenderTexture b = RenderTexture.GetTemporary(source.width,source.height,0,source.format);
		Graphics.Blit(source,a);
		for(int i = 0; i < 10; i++)
		{
			Graphics.Blit(a,b,blurMat);
			RenderTexture t = a; a = b; b = t;
		}
		Graphics.Blit(a,destination,blurMat);
		RenderTexture.ReleaseTemporary(a);
		RenderTexture.ReleaseTemporary(b);
	}
}
