/*
 * Holds one mask object, which AutoInit registers and hides, and Show toggles it but does nothing
 * before AutoInit has run.
 */
using UnityEngine;


namespace QKSDK
{
/// <summary>
/// 指定初始化脚本参照对象
/// 同时 初始化 
/// </summary>
static class CMaskPanel
{
    static GameObject mUIObject = null;

    public static void AutoInit(GameObject obj)
    {
        mUIObject = obj;
        mUIObject.SetActive(false);
    }
    public static void Show(bool v)
    {
        if (null != mUIObject)
        {
            mUIObject.SetActive(v);
        }
    }
}
}
