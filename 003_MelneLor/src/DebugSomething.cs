/*
 * Runs a debug action picked by a string. The string "C#" loads the map_01 scene; any other string
 * attaches touch movement and a character controller to a model found by name, and points its
 * camera at the map_01 clone.
 */
using MonoEX;
using UnityEngine;

public class DebugSomething:SingletonAuto<DebugSomething>
{
    public void Test()
    {
        SingletonAuto<YQSenceManage>.Single.Load("map_01");
        
    }
    public void Test1()
    {
        // GameObject.Find returns null if these objects do not exist yet, so map_01 must already
        // be instantiated before this method runs.
        GameObject curModel = GameObject.Find("SunshangxiangModel");
        GameObject curCamera = GameObject.Find("map_01(Clone)/Camera");
        curModel.AddComponent<touchmove>();
        curModel.AddComponent<CharacterController>();
        touchmove curKaojin = curModel.GetComponent<touchmove>();
        curKaojin.mCamera = curCamera;
        curKaojin.Terrain = "tuiduan_yuzhi";
    }
    public void DoSomething(string str)
    {
        if (str == "C#")
        {
            Test();
        }
        else
        {
            Test1();
        }
    }
}
