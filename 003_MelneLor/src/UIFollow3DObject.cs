/*
 * Keeps UI objects placed over points in the 3D scene. Each instance adds itself to the static
 * FollowList on Start, and UpdatePos first refreshes ZhuchengCameraCtrl.Single when present, then
 * moves every live entry. Follow projects TargetObj's position, or the target vector when
 * TargetObj is null, to screen space with SceneCamera and back to world space with UICamera.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFollow3DObject : MonoBehaviour
{
	public static List<UIFollow3DObject> FollowList = new List<UIFollow3DObject>();

	public Vector3 target;

	public GameObject TargetObj;

	public Camera UICamera;

	public Camera SceneCamera;

	private void Start()
	{
		FollowList.Add(this);
	}

	public static void GameObjectToInputPosition(GameObject _GameObject, Camera SceneCamera)
	{
		if (_GameObject != null && SceneCamera != null)
		{
			Ray ray = SceneCamera.ScreenPointToRay(Input.mousePosition);
			Vector3 normalized = ray.direction.normalized;
			if (normalized.z == 0f)
			{
				_GameObject.transform.localPosition = Vector3.zero;
				return;
			}
			// Picks the distance along the ray at which its z changes by minus the camera's local
			// z; a zero z direction would divide by zero, hence the reset above.
			float z = (0f - SceneCamera.transform.localPosition.z) / normalized.z;
			Vector3 point = ray.GetPoint(z);
			_GameObject.transform.localPosition = point + new Vector3(0f, 0f, SceneCamera.transform.localPosition.z);
		}
	}

	public static void UpdatePos()
	{
		if (ZhuchengCameraCtrl.Single != null)
		{
			ZhuchengCameraCtrl.Single.UpdateTransformMixer();
		}
		foreach (UIFollow3DObject Follow in FollowList)
		{
			// Entries are never removed, so destroyed instances stay listed and are skipped by
			// Unity's null comparison.
			if (Follow != null)
			{
				Follow.Follow();
			}
		}
	}

	public void Follow()
	{
		if (UICamera == null || SceneCamera == null)
		{
			return;
		}
		if (TargetObj == null)
		{
			Vector3 position = SceneCamera.WorldToScreenPoint(target);
			// ScreenToWorldPoint treats z as distance from UICamera, so the UI object sits at a
			// fixed depth in front of it.
			position.z = 2.03125f;
			if (base.gameObject != null)
			{
				base.gameObject.transform.position = UICamera.ScreenToWorldPoint(position);
			}
		}
		else
		{
			Vector3 position2 = SceneCamera.WorldToScreenPoint(TargetObj.transform.position);
			position2.z = 2.03125f;
			if (base.gameObject != null)
			{
				base.gameObject.transform.position = UICamera.ScreenToWorldPoint(position2);
			}
		}
	}
}
