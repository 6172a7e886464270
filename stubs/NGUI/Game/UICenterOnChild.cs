// Stand-in for NGUI's UICenterOnChild with the game's own additions (IsScale, CenteredObject, SetLuaCallBack,
// SendToLua). SetLuaCallBack takes a LuaInterface.LuaFunction, which lives in the game assembly (stubs/ToLua is
// compiled into it), so this one file is compiled into the game (003_MelneLor/MelneLor.csproj includes
// stubs/NGUI/Game) and left out of the NGUI assembly.
// CenterOn springs the panel (SpringPanel) so that the target sits in the middle of the panel's visible area, then
// runs onCenter and hands the centred object to Lua (SendToLua: the Lua function gets the parameter given with it and
// the object). Recenter centres the child nearest to the middle.
using LuaInterface;
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public float nextPageThreshold;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;
    public bool IsScale;

    GameObject mCenteredObject;
    object mLuaParam;
    LuaFunction mLuaFunc;

    public GameObject centeredObject { get { return mCenteredObject; } }
    public GameObject CenteredObject { get { return mCenteredObject; } }

    void Start() { Recenter(); }

    public void SetLuaCallBack(object param, LuaFunction fun)
    {
        mLuaParam = param;
        mLuaFunc = fun;
    }

    public void SendToLua(GameObject script)
    {
        if (mLuaFunc == null) return;
        mLuaFunc.BeginPCall();
        mLuaFunc.Push(mLuaParam);
        mLuaFunc.Push(script);
        mLuaFunc.PCall();
        mLuaFunc.EndPCall();
    }

    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        Vector3 center = PanelCenter(panel);
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).sqrMagnitude;
            if (d < min) { min = d; closest = t; }
        }
        if (closest != null) CenterOn(closest);
    }

    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(PanelCenter(panel));
        offset.z = 0f;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
        mCenteredObject = target.gameObject;
        if (onCenter != null) onCenter(mCenteredObject);
        SendToLua(mCenteredObject);
    }

    static Vector3 PanelCenter(UIPanel panel)
    {
        Vector3[] c = panel.worldCorners;
        return (c[0] + c[2]) * 0.5f;
    }
}
