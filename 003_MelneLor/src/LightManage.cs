/*
 * Inspector-held references to a material and three LightDir objects; Start is empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LightManage : MonoBehaviour {
	public    Material mat;
	public    LightDir  Light1;
	public    LightDir  Light2;
	public    LightDir  Light3;
	// Use this for initialization
	void Start () {
	
	}
}
