/*
 * Turns a clicked model in place to face the main character. A click event chooses the target, and
 * SetTarget snapshots the target's child rotations and enables updating. Each Update then eases
 * the model toward the character until it is within half a degree. The last instance to run Start
 * becomes Single.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIModelRot : MonoBehaviour
{
    public float m_speed = 5;
    public GameObject m_CharObj;
    public GameObject m_ModelObj;

    public bool isUpdate;
    /// <summary>
    /// World-space Euler angles of each child of m_ModelObj. SetTarget captures them, and they are
    /// reapplied after every rotation step so the children do not turn with the parent.
    /// </summary>
    private List<Vector3> childsEulerAngles = MemoryManage.Create<List<Vector3>>(new List<Vector3>());
    private SharpEventCallback m_callBack;

    private static UIModelRot m_inst = null;
    public static UIModelRot Single
    {
        get
        {
            // Logs an error but still returns null when no instance has started.
            if (m_inst == null)
            {
                CLog.LogError("UIModelRot m_inst is null");
            }

            return m_inst;
        }
    }

    void Start()
    {
        m_inst = this;
        m_callBack = MemoryManage.Create<SharpEventCallback>(new SharpEventCallback(OnClickGameObject));
        ColliderTrigger.OnClickModel.AddCallback(m_callBack);
    }

    void OnDestroy()
    {
        if (m_callBack != null)
        {
            ColliderTrigger.OnClickModel.RemoveCallback(m_callBack);
            m_callBack = null;
        }
    }

    void Update()
    {
        if (isUpdate)
        {
            BeginRot();
        }
    }

    public void SetTarget(GameObject obj,float speed)
    {
        m_ModelObj = obj;
        m_CharObj = CharacterManager.Single.GetMainObj();
        m_speed = speed;
        isUpdate = true;

        childsEulerAngles.Clear();
        if (m_ModelObj != null)
        {
            for (int i = 0; i < m_ModelObj.transform.childCount; ++i)
            {
                childsEulerAngles.Add(m_ModelObj.transform.GetChild(i).eulerAngles);
            }
        }        
    }

    public void BeginRot()
    {
        if (m_CharObj == null || m_ModelObj == null)
        {
            isUpdate = false;
            CLog.LogWarning("m_CharObj == null || m_ModelObj == null");
            return;
        }

        // Uses the model's own height, so the look direction is horizontal and the model only
        // turns about its vertical axis.
        Vector3 targetPos = MemoryManage.Create<Vector3>(new Vector3(m_CharObj.transform.position.x, m_ModelObj.transform.position.y, m_CharObj.transform.position.z));
        Quaternion quatern = Quaternion.LookRotation(targetPos - m_ModelObj.transform.position);
        // Slerp by deltaTime * speed covers a fraction of the remaining angle each frame. At 60
        // fps and speed 5 that is about 0.083, so the turn slows as it nears the target.
        m_ModelObj.transform.rotation = Quaternion.Slerp(m_ModelObj.transform.rotation, quatern, Time.deltaTime * m_speed);

        if (Quaternion.Angle(m_ModelObj.transform.rotation, quatern) < 0.5f)
        {
            isUpdate = false;
        }

        for (int i = 0; i < m_ModelObj.transform.childCount; ++i)
        {
            m_ModelObj.transform.GetChild(i).eulerAngles = childsEulerAngles[i];
        }
    }

    private void OnClickGameObject(object _obj)
    {
        if (_obj == null)
        {
            return;
        }

        var go = _obj as GameObject;
        var dComponet = go == null ? null : go.GetComponent<IdentityCard>();
        if (dComponet != null)
        {
            if (dComponet.identity == IdentityType.Monster)
            {
                SetTarget(go, 5);
            }
            else if (dComponet.identity == IdentityType.RandomEvent)
            {
                var param = MemoryManage.Create<List<string>>(new List<string>());
                ParseString.ParseToken(dComponet.Detail, ";", param);
                // Random events turn the model only when Detail has at least three ';'-separated
                // tokens and the first is "2" or "3". Null and non-GameObject inputs are ignored.
                if (param.Count >= 3)
                {
                    if (param[0] == "2" || param[0] == "3")
                    {
                        SetTarget(go, 5);
                    }
                }
            }
        }
    }
}
