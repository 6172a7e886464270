using UnityEngine;

/// <summary>
/// Each frame, turns to face TargetObj with world up kept. It does nothing while the target is
/// null.
/// </summary>
public class AutoRot : MonoBehaviour {
	public GameObject TargetObj;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update (){
		if(TargetObj != null)
			CalcRot ();
	}
	
	void CalcRot(){
		if(TargetObj != null)
		{
			gameObject.transform.LookAt(TargetObj.transform, Vector3.up);
		}
	}
}
