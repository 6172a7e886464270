/*
 * Copies EyeCamera's rotation once, in Start; EyeCamera must be assigned before then.
 */
using UnityEngine;

public class DP_Billboard : MonoBehaviour {
	public UnityEngine.Camera	EyeCamera;
	private Quaternion			direction;

	// Use this for initialization
	void Start () {
		transform.rotation = EyeCamera.transform.rotation;
	}
}
