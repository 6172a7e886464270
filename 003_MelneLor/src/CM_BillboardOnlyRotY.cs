/*
 * Each frame turns the object to the camera's yaw plus InitialRotY, keeping it upright.
 */
using UnityEngine;

public class CM_BillboardOnlyRotY : MonoBehaviour
{
	public Camera EyeCamera;

	public float InitialRotY;

	private void Start()
	{
		base.transform.rotation = EyeCamera.transform.rotation;
	}

	private void Update()
	{
		float y = EyeCamera.transform.eulerAngles.y;
		base.transform.rotation = Quaternion.Euler(0f, y + InitialRotY, 0f);
	}
}
