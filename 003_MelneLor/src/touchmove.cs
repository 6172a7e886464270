/*
 * Moves the GameObject toward the point where a left click hits the collider named by Terrain,
 * turning it to face that point on the horizontal plane. On a valid hit, Update stores the target
 * and clears isOver. MoveTo then steps toward the target every frame until it is close enough to
 * snap onto it.
 */
using UnityEngine;

public class touchmove : MonoBehaviour 
{
	CharacterController charController;
	
	bool isOver = true;
	
	public float speed = 10f;
	
	//目标点
	private Vector3 target;
	
	public GameObject mCamera;
	
	public string Terrain;
	
	void Start () 
	{
		charController = this.gameObject.GetComponent<CharacterController>();
	}
	

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Camera camera=mCamera.GetComponent<Camera>();
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// A click that hits nothing, or hits another collider, leaves the current target and
			// movement unchanged.
			if(Physics.Raycast(ray, out hit)){//射线碰撞
				
				if(hit.collider.name==Terrain)
				{
					target=hit.point;
				isOver=false;
				Debug.Log(target);
				//旋转
				Test(target);
				}
			}
		}
		//移动
		MoveTo(target);
	}

//根据当前位置朝目标的方向位置  确定这个方向
public  void turnTowardDirection(Vector3 point){
	//Vector3 目标位置 朝目标位置看
	Vector3 vector= new Vector3(point.x,transform.position.y,point.z);
	// Using the object's own y keeps the turn to yaw only.
	transform.LookAt (vector);
}
	
		private void Test(Vector3 _ClickPos){
		turnTowardDirection(_ClickPos);
		}
		
		
	void OnCollisionEnter(Collision _Coll){//碰撞器到另外一个碰撞器 触发
		Debug.Log (_Coll);
	}
		//碰到人物
		public void OnControllerColliderHit(ControllerColliderHit hit){
			
			Debug.Log(hit);
			
			
		}
		//移动
		void MoveTo(Vector3 tar){
			if(!isOver)
			{
				Vector3 SubVec=tar-transform.position;//两个向量相减 得到目标方向
			
	// For example, speed 10 and deltaTime 0.02 give a step of 0.2 units per frame, along all three
	// axes, including height.
	transform.position += SubVec.normalized * speed * Time.deltaTime;
			// Within 0.5 units the object snaps onto the target and stops moving.
			if(Vector3.Distance(tar,transform.position)<0.5f)
				{
				isOver=true;
					transform.position=tar;
				}
			}
	}
}
