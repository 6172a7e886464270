using UnityEngine;

//Unity requirement compoentent
[RequireComponent(typeof(UITexture))]

//Editor menu item
[AddComponentMenu("QK/UI/UITextureEffect_Blur")]
class UITextureEffect_Blur : MonoBehaviour {

	//Keep screen resolution
	private int m_ScreenWidth;
	private int m_ScreenHeight;

	// Use this for initialization
	void Start () {
		UpdateShaderParam();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Polled each frame; a resolution change resends the size to the blur shader.
		if(m_ScreenWidth != Screen.width || m_ScreenHeight != Screen.height) {
			UpdateShaderParam();
		}
	}

	private void UpdateShaderParam() {
		// Cached so Update reruns this only after the size changes.
		m_ScreenWidth = Screen.width;
		m_ScreenHeight = Screen.height;

		UITexture ut = GetComponent<UITexture>();
		ut.material.SetFloat("_textureWidth", m_ScreenWidth);
		ut.material.SetFloat("_textureHeight", m_ScreenHeight);
	}
}
