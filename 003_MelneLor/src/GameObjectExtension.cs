/*
 * Extension helpers for Unity GameObjects and Transforms. They toggle colliders or behaviours
 * across a hierarchy, find descendants by slash-separated path, remove or add components,
 * instantiate prefabs under a parent, build hierarchy paths and replay UI tweens by group.
 * FindChild matches a path's last segment against each descendant depth-first, then walks up the
 * parents to confirm the earlier segments. FindChildSeq matches the path's first segment against
 * the start object or a descendant and resolves the rest with Transform.Find.
 * InstantiateFromPacket loads an asset from a Packet and hands it to the parent-keeping
 * InstantiateFromPreobj overload.
 */
using System;
using UnityEngine;

public static class GameObjectExtension
{
    public static void EnableCollider( this GameObject obj, bool enable)
    {
        // Passing true includes colliders on inactive objects, and the root object's own colliders
        // are included too.
        Collider[] rComponent = obj.GetComponentsInChildren<Collider>(true);
        foreach (var col in rComponent)
        {
            col.enabled = enable;
        }
    }

    public static void EnableComponent<T>(this GameObject obj, bool enable) where T:Behaviour
    {
        // Without the includeInactive flag, components on inactive descendants are skipped, unlike
        // in EnableCollider.
        Behaviour[] rComponent = obj.GetComponentsInChildren<T>();
        foreach (var col in rComponent)
        {
            col.enabled = enable;
        }
    }

    public static Transform FindChild(this GameObject obj, string objName) // 基于路径查找
    {
        if (obj != null) 
        {
            // An objName with no '/' gives a one-element path, so only the name of the found
            // object is compared.
            string[] name_path = objName.Split('/');
            return GameObjectExtension.FindChild(obj.transform, name_path);
        }
        return null;
    }
    /// <summary>
    /// 顺序查找可能的路径
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="objName"></param>
    /// <returns></returns>
    public static Transform FindChildSeq(GameObject obj, string objName) // 基于路径查找
    {
        if (obj != null)
        {
            string[] name_path = objName.Split('/');
            string temp = name_path[0];
            // First treats the path as rooted at obj itself: on an object named Root, the path
            // 'Root/A/B' sends 'A/B' to Transform.Find, and a path of just 'Root' returns obj's
            // own transform.
            if (temp == obj.gameObject.name)
            {
                int ret = objName.IndexOf("/");
                if (ret == -1)
                {
                    return obj.transform;
                }
                string newStr = objName.Substring(ret + 1);
                Transform temFind = obj.transform.Find(newStr);
                if (temFind != null)
                {
                    return temFind;
                }
            }

            // When the rooted attempt fails, descendants named like the first segment are
            // searched; a miss is logged as an error and null is returned.
            Transform tem2 = GameObjectExtension.FindChildSeq(obj.transform, name_path, objName);
            if (tem2 == null)
            {
                CLog.LogError("obj Transform FindChild pathName is null " + objName);
                return null;
            }
            return tem2;
        }
        else
        {
            CLog.LogError("Transform FindChild obj is null " + objName);
            return null;   
        }
    }


	/// <summary>
	/// 移除物体上挂载的所有的同类型(也包括该类型的子类型)组件
	/// </summary>
	/// <param name="obj"></param>
    public static void RemoveComponents(this GameObject obj, System.Type type)
	{
		// GetComponents with a Type also returns components of derived types, and DestroyImmediate
		// removes each one at once instead of at the end of the frame.
		Component[] cps = obj.GetComponents(type);
		foreach (var cp in cps)
		{
			UnityEngine.GameObject.DestroyImmediate(cp);
		}
	}

	public static T AutoInstance<T>(this GameObject gameObj) where T : Component
	{
		// An existing component of type T is returned if present; otherwise one is added, so
		// repeated calls reuse the first one.
		T comp = gameObj.GetComponent<T>();

		if (comp == null)
		{
			comp = gameObj.AddComponent<T>();
		}

		return comp;
	}

	/// <summary>
	/// 基于路径查找
	/// </summary>
	public static Transform FindChild(Transform obj, string[] name_path)
	{
		// Only the last segment is compared against children. For 'A/B/C', a child named C is
		// accepted when its parent is B and B's parent is A. The upward walk is not bounded by
		// obj, so the confirmed ancestors may lie above obj.
		string objName = name_path[name_path.Length - 1];
		int childCount = obj.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform childTrans = obj.GetChild(i);
			if (childTrans.gameObject.name == objName)
            {
                bool finded = true;
				Transform parentTransform = childTrans.gameObject.transform.parent;
				for (int j = name_path.Length - 2; j >= 0; j--)
				{
					if (parentTransform == null 
                        || parentTransform.gameObject.name != name_path[j])
					{
                        finded = false;
						break;
					}
					parentTransform = parentTransform.parent;	
				}
                if (finded == true)
                {
                    return childTrans;
                }
			}

			// Each child's whole subtree is searched before the next sibling, so the first match
			// in depth-first order wins.
			childTrans = FindChild(childTrans, name_path);
			if (childTrans != null)
			{
				return childTrans;
			}
        }
		return null;
    }

    /// <summary>
    /// 基于路径查找
    /// </summary>
    public static Transform FindChildSeq(Transform obj, string[] name_path, string PathName)
    {
        // Looks for a descendant named after the first segment, then resolves the rest of PathName
        // below it with Transform.Find. For 'A/B/C' and a child named A, it returns A.Find('B/C')
        // when that exists. If that Find fails, the search continues into that child's subtree and
        // then later siblings.
        if (name_path.Length > 0)
        {
            string temp = name_path[0];
            int childCount = obj.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform childTrans = obj.GetChild(i);
                if (childTrans.gameObject.name == temp)
                {
                    // The remainder is recomputed from PathName each time, so name_path only
                    // supplies the first segment. A PathName without '/' returns the first
                    // descendant with that name.
                    int ret = PathName.IndexOf("/");
                    if (ret == -1)
                    {
                        return childTrans;
                    }
                    string newStr = PathName.Substring(ret + 1);
                    Transform temFind = childTrans.Find(newStr);
                    if (temFind != null)
                    {
                        return temFind;
                    }
                }

                childTrans = GameObjectExtension.FindChildSeq(childTrans, name_path, PathName);
                if (childTrans != null)
                {
                    return childTrans;
                }
            }

        }
        return null;
    }

    public static Transform FindChild(Transform obj, string objName) // 基于路径查找
    {
        string[] name_path = objName.Split('/');
        return GameObjectExtension.FindChild(obj, name_path);
    }

    public static Transform FindChildSeq(Transform obj, string objName) // 基于路径查找
    {
        if (obj != null)
        {
            string[] name_path = objName.Split('/');
            string temp = name_path[0];
            if (temp == obj.gameObject.name)
            {
                int ret = objName.IndexOf("/");
                if (ret == -1)
                {
                    return obj;
                }
                string newStr = objName.Substring(ret + 1);
                Transform temFind = obj.Find(newStr);
                if (temFind != null)
                {
                    return temFind;
                }
            }

            // Unlike the GameObject overload, a failed descendant search here returns null without
            // logging.
            Transform tem2 = GameObjectExtension.FindChildSeq(obj, name_path, objName);
            if (tem2 == null)
            {
                return null;
            }
            return tem2;
        }
        else
        {
            CLog.LogError("Transform FindChildSeq obj is null " + objName);
            return null;   
        }
    }

    /// <summary>
    /// A null preObj is only reported with Debug.Log and yields null. Otherwise pos and rot are
    /// applied as local values after parenting, and scale is reset to one.
    /// </summary>
    public static GameObject InstantiateFromPreobj(UnityEngine.Object preObj, Vector3 pos, Quaternion rot, GameObject parent)
	{
		if (preObj == null)
		{
            if (parent == null)
            {
                Debug.Log("GameObject InstantiateFromPreobj preObj == null ");
            }
            else
            {
                Debug.Log("GameObject InstantiateFromPreobj preObj == null " + parent.name);
            }
			return null;
		}
		GameObject obj = GameObject.Instantiate(preObj) as GameObject;
		Transform tranF = obj.transform;
		if (parent != null)
		{
			// Assigning Transform.parent keeps the world transform, which is why the local scale,
			// position and rotation are set afterwards.
			tranF.parent = parent.transform;
		}

        tranF.localScale = Vector3.one;
        tranF.localPosition = pos;
        tranF.localRotation = rot;
		return obj;
	}

    public static GameObject InstantiateFromPreobj(this UnityEngine.Object preObj, GameObject parent)
    {
        if (preObj == null)
        {
            if (parent == null)
            {
                Debug.Log("GameObject InstantiateFromPreobj preObj == null ");
            }
            else
            {
                Debug.Log("GameObject InstantiateFromPreobj preObj == null " + parent.name);
            }
            return null;
        }
        GameObject obj = GameObject.Instantiate(preObj) as GameObject;
        Transform tranF = obj.transform;
        // The prefab's local scale, position and rotation are saved before parenting and restored
        // afterwards. Setting parent keeps world values, so without this the instance would not
        // keep the prefab's local layout under the new parent.
        Vector3 scale = tranF.localScale;
        Vector3 tempPos = tranF.localPosition;
        Quaternion tempQuat = tranF.localRotation;
        if (parent != null)
        {
            tranF.parent = parent.transform;
        }

        tranF.localScale = scale;
        tranF.localPosition = tempPos;
        tranF.localRotation = tempQuat;
        return obj;
    }

	public static GameObject InstantiateFromPacket(string packName, string preObjName, GameObject parent)
	{
        try
        {
			// Null is returned with a log when the packet is not available or lacks the named
			// asset. Any exception raised along the way is logged as an error and also yields
			// null.
			Packet pack = Packet.GetPacket(packName);
            if (pack == null)
            {
                Debug.Log(string.Format("_InstantiateFromPacket 包尚未就绪:{0}{1}", packName, preObjName));
                return null;
            }

            UnityEngine.Object preObj = pack.Load(preObjName);
		    if (preObj == null)
		    {
			    Debug.Log(string.Format("实例化对象错误， packet:{0} preObjName:{1}", packName, preObjName));
			    return null;
		    }
		    GameObject obj = InstantiateFromPreobj(preObj, parent);
		    return obj;
        }
        catch (Exception exp)
        {
            CLog.LogError("InstantiateFromPacket is err " + exp.ToString());
        }
        return null;
	}

    public static string GetFullName(this GameObject self)
    {
        return GameObjectExtension.GetFullName(self.transform);
    }

    public static string GetFullName(Transform self)
    {
        // Recursion stops at a null parent and contributes an empty string, so the result starts
        // with '/': for Root > Panel > Button it is '/Root/Panel/Button'.
        if (self == null)
        {
            return string.Empty;
        }
        else
        {
            return GameObjectExtension.GetFullName(self.parent) + "/" + self.name;
        }
    }

	static public void PlayUITweensInChildren(this GameObject gameObject, int group)
    {
        // Covers tweeners on the object itself and its active descendants. Only those whose
        // tweenGroup equals group are reset to their start and played forward.
        UITweener[] tween_arr = gameObject.GetComponentsInChildren<UITweener>();

        for (int i = 0, imax = tween_arr.Length; i < imax; ++i)
        {
            UITweener tw = tween_arr[i];

            if (tw.tweenGroup != group)
            {
                continue;
            }
            tw.ResetToBeginning();
            tw.PlayForward();
        }
    }

    public static T CreateComponent<T>(this GameObject gameObject) where T : Component
    {
        // The new component is passed through MemoryManage.Create, and whatever that call returns
        // is given back.
        T comp = gameObject.AddComponent<T>();
        return MemoryManage.Create<T>(comp);
    }

    public static T CreateComponent<T>(this GameObject gameObject, string dbgName) where T : Component
    {
        T comp = gameObject.AddComponent<T>();
        return MemoryManage.Create<T>(comp, dbgName);
    }

    static public void PlayUITweens(this GameObject gameObject, int group)
    {
        // Same filtering as PlayUITweensInChildren, but limited to tweeners on this GameObject
        // alone.
        UITweener[] tween_arr = gameObject.GetComponents<UITweener>();

        for (int i = 0, imax = tween_arr.Length; i < imax; ++i)
        {
            UITweener tw = tween_arr[i];

            if (tw.tweenGroup != group)
            {
                continue;
            }
            tw.ResetToBeginning();
            tw.PlayForward();
        }
    }
}


public class GameObjectExtensionRecall : MonoBehaviour 
{
    public void OnFadeHideEnd()
    {
        // Deactivating the host GameObject also hides all of its children in the hierarchy.
        this.gameObject.SetActive(false);
    }
}
