/*
 * Lazily creates one shared loader. On first access it finds the scene object named ROMBoot, then
 * adds components to that object or removes them from it.
 */
using UnityEngine;
  


  /// <summary>
  /// romboot.prefab的装载器
  /// </summary>
public class UROMSystem 
{
    public const string object_name = "ROMBoot";
    private UROMSystem()
	{
        // The lookup runs once, inside the singleton's constructor, and later calls reuse the
        // result.
        m_GameObject = GameObject.Find(object_name);
	}

    private static UROMSystem _Single = null;
    public static UROMSystem Single
	{
		get {
            if (_Single == null)
            {
                _Single = MemoryManage.Create(new UROMSystem());
            }
            return _Single;
		}
	}
	

    private GameObject m_GameObject;
    public GameObject  GameObject
	{
		get { return m_GameObject;}
	}
    /// <summary>
    /// 添加ROMboot的GameObject上的组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T AddComponent<T>() where T : Component
    {
        return MemoryManage.Create(m_GameObject.AddComponent<T>());
    }

    /// <summary>
    /// 移除组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public void RemoveComponent<T>() where T:Component
    {
        T t = m_GameObject.GetComponent<T>();
        if(t != null)
        {
            // Only the first matching component is removed, and it is destroyed at once rather
            // than at frame end.
            GameObject.DestroyImmediate(t);
        }
    }
}
