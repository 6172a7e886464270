using UnityEngine;

/// <summary>
/// Runs in edit mode too; Start does nothing, so the fields only hold references.
/// </summary>
[ExecuteInEditMode]
public class LightDir : MonoBehaviour {
	public GameObject LightObj;
	public GameObject LightTarget;
	public Vector3 Dir;
	// Use this for initialization
	void Start () {
	
	}
}
