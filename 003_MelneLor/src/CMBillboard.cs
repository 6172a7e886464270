/*
 * Each GameLoop update sets the object's rotation to the camera's rotation followed by the fixed
 * turn from +Z onto Normal, which Start computes once.
 */
using UnityEngine;

public class CMBillboard : MonoBehaviour
{
	public Vector3 Normal = MemoryManage.Create<Vector3>(new Vector3(0f, 0f, 1f));

	public Camera EyeCamera;

	private Quaternion direction;

	private void OnEnable()
	{
		GameLoop.RegUpdate(IUpdate);
	}

	private void Start()
	{
		direction = Quaternion.FromToRotation(MemoryManage.Create<Vector3>(new Vector3(0f, 0f, 1f)), Normal);
	}

	private void IUpdate()
	{
		// Unity's overloaded bool check skips callbacks that arrive after the component is
		// destroyed.
		if (!this)
		{
			return;
		}
		base.transform.rotation = EyeCamera.transform.rotation * direction;
	}

	private void OnDestroy()
	{
		GameLoop.UnRegUpdate(IUpdate);
	}
}
