/*
 * Moves this object along the ray from the UI camera through a target transform plus offset. Its
 * distance is scaled by 1/m_scale, or in zero mode chosen so the object lands on the world plane z
 * = 0. Start and Update take the camera from UICamera.currentCamera when none is set. Update
 * recomputes only when scale, offset, target or camera position changed, or when Init asked for
 * it.
 */
using UnityEngine;


/// 用于修正当Camera.Size 改变以后 子物体的缩放。
/// 脚本挂在需要缩放的物体上
public class UISysScaleFixed : MonoBehaviour
{
	/// <summary>
	/// Transform the position is derived from; Start defaults it to the parent.
	/// </summary>
	public Transform m_trans;	

	public float m_scale = 1.0f; 	//缩放值
	public Vector3 m_offset = Vector3.zero;//位置偏移值

	public Transform m_camera;		
    
    public EUIP_Type m_type = EUIP_Type.EUIP_Target;

	/// <summary>
	/// Inputs of the last placement, which Update compares against to skip frames where nothing
	/// changed.
	/// </summary>
	Vector3 oldCamPos    = Vector3.zero;
	Vector3 oldTranPos   = Vector3.zero;
	Vector3 oldOff       = Vector3.zero;
    float   oldScale     = 1.0f;
	float   m_modScale   = 1.0f;
    /// <summary>
    /// Set by Init to force one recompute even when no compared input changed, for example when
    /// only m_type changed.
    /// </summary>
    bool    isUpdate     = false;
		
	void Start ()
	{
        if (UICamera.currentCamera != null)
        {
            m_camera = UICamera.currentCamera.transform;
        }

		if(m_trans == null)
			m_trans = transform.parent;
		
		m_modScale = 1.0f/m_scale;
		UpdatePos();

	}

	void Update ()
	{
        if (m_camera == null && UICamera.currentCamera != null)
        {
            m_camera = UICamera.currentCamera.transform;
        }

		// An m_scale of 0 would make 1/m_scale infinite, so placement is skipped.
		if(m_trans == null || m_camera == null || m_scale == 0)
			return;

		if(oldScale != m_scale || oldOff!= m_offset || oldTranPos!=m_trans.position || oldCamPos != m_camera.position || isUpdate)
		{
			oldScale  = m_scale;
			m_modScale = 1.0f/m_scale;
			oldOff = m_offset;
			oldTranPos     = m_trans.position;
			oldCamPos = m_camera.position;

			UpdatePos();
            isUpdate = false;
		}
	}

	void UpdatePos()
	{
        if (m_type == EUIP_Type.EUIP_Target)
        {
            Vector3 tempPos = m_trans.position + m_offset;
            float dis = Vector3.Distance(m_camera.position , tempPos);            
            Vector3 dir = (tempPos - m_camera.position).normalized;
            // Starts from the target position plus offset, so each pass gives the same result.
            // Distance 10 with m_scale 2 gives 5.
            transform.position = m_camera.position + dir * dis * m_modScale;
        }
        else if(m_type == EUIP_Type.EUIP_Zero)
        {
            Vector3 tempPos = m_trans.position + m_offset;
            float dis = Vector3.Distance(m_camera.position , tempPos);
            Vector3 dir = (tempPos - m_camera.position).normalized;
            // Picks the factor that puts the result on z = 0. Example: camera at z -10 and target
            // at z 10 on a straight line gives dis 20 and a factor of 0.5, landing at z 0. This
            // replaces m_modScale until Update recomputes it.
            m_modScale = m_camera.position.z / (-1 * dir.z * dis);
            transform.position = m_camera.position + dir * dis * m_modScale;
        }
        else
        {
            Vector3 tempPos = m_trans.position + m_offset;
            float dis = Vector3.Distance(m_camera.position, tempPos);
            Vector3 dir = (tempPos - m_camera.position).normalized;
            transform.position = m_camera.position + dir * dis * m_modScale;
        }
	}

    //initialize 

    public void Init(Transform trans , Vector3 offset , Camera cam)
    {
        // A null trans or cam keeps the current target or camera, while the offset is always
        // replaced. This overload leaves m_type unchanged.
        if (trans != null)
        {
            m_trans = trans;
        }
        m_offset = offset;
        if (cam != null)
        {
            m_camera = cam.transform;
        }
        isUpdate = true;
    }

    public void Init(Transform trans, Vector3 offset, Camera cam , EUIP_Type type)
    {
        if (trans != null)
        {
            m_trans = trans;
        }
        m_offset = offset;
        if (cam != null)
        {
            m_camera = cam.transform;
        }
        m_type = type;
        isUpdate = true;
    }

    public int SetTarget(GameObject go, Vector3 v, bool isZero)
    {		
        // isZero selects zero mode; otherwise the current m_type is kept. A null go changes
        // nothing, and the method always returns 0.
        if (go != null && !isZero)
        {
            Init(go.transform, v, null);
        }
        else if (go != null && isZero)
        {
            Init(go.transform, v, null, EUIP_Type.EUIP_Zero);
        }

        return 0;
    }
}
