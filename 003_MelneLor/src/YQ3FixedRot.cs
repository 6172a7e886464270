using UnityEngine;

// 拖动场景的时候 保持住一些物体固定的方向
public class YQ3FixedRot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame so that rotation set by a parent is overridden and the world rotation
		// stays zero.
		transform.eulerAngles = Vector3.zero;
	}
}
