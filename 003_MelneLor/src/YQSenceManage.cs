/*
 * Singleton that starts loading the dependency packets of registered scenes and keeps a map from
 * name to root GameObject for finding child objects.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

// 场景管理
public class YQSenceManage : MonoEX.SingletonAuto<YQSenceManage> {
	Dictionary<string, GameObject> m_Info = MemoryManage.Create<Dictionary<string, GameObject>>(new Dictionary<string, GameObject>());

    /// <summary>
    /// 场景开始加载 加载的是场景的依赖包
    /// </summary>
    /// <param name="_Name"></param>
    /// <returns></returns>
	public int Load(string _Name){
		if (!YQSceneRegister.Single.isExist (_Name)) {
			return 1;
		}
		var arr = YQSceneRegister.Single.GetDepend (_Name);
		// A scene with no dependencies is passed an empty list.
		PacketLoader.BuildLoader (new List<string>(arr ?? new string[0]));
		return 0;
	}

	public GameObject Get(string _SenceName, string _ObjName){
		try{
			var tobj = m_Info[_SenceName];
			// A missing scene name or child throws here; the error is logged and null is returned.
			return tobj.transform.Find(_ObjName).gameObject;
		}catch(Exception e){
			Debug.LogFormat ("{0}场景中寻找{1}失败:{2}", _SenceName, _ObjName, e.ToString ());
			return null;
		}
	}

	public void Add(string _Name, GameObject _obj){
		// The first registration for a name wins, and later Adds for that name are ignored.
		if (m_Info.ContainsKey (_Name)) {
			return;
		}
		m_Info.Add (_Name, _obj);
	}
	public void Remove(string _Name){
		if (m_Info.ContainsKey (_Name)) {
			m_Info.Remove (_Name);
		}
	}
}
