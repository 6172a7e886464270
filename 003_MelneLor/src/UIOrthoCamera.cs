using UnityEngine;

/// <summary>
/// Attaching this script to a camera will ensure that it's orthographic size will always match the NGUI's UIRoot scaling.
/// The idea is that by doing this NGUI's pixels will always map one-on-one with the screen.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
[ExecuteInEditMode]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	// Use this for initialization
	void Start ()
	{
		mCam = GetComponent<Camera>();
		mTrans = transform;
		mCam.orthographic = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// Viewport height in pixels. Half of it times lossy scale gives the size, e.g. 1080 * 0.5
		// * (2/1080) = 1.
		float size = (mCam.rect.yMax * UnityEngine.Screen.height) - (mCam.rect.yMin * UnityEngine.Screen.height);
		float newSize = (size * 0.5f) * mTrans.lossyScale.y;

		// Skips reassigning when unchanged.
		if (!Mathf.Approximately(mCam.orthographicSize, newSize))
		{
			mCam.orthographicSize = newSize;
		}
	}
}
