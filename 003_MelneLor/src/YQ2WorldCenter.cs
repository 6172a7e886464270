/*
 * Holds inspector-set world dimensions, cell size and skybox material.
 */
using UnityEngine;

[AddComponentMenu("QK/YQ2/WorldCenter")]
public class YQ2WorldCenter : MonoBehaviour {
	public float Length;
	public float width;
	public float height;
	public float CellSideLength;
	public Material SkyBoxMat;
}
