/*
 * Implements ScrollItem as a MonoBehaviour for items driven from Lua. The pos, size and Scroll
 * getters all return a zero vector. m_refLuaClass only decides whether that vector comes from
 * MemoryManage.Create or from Vector2.zero, and the Scroll setter ignores its value.
 */
using UnityEngine;

/// <summary>
/// lua为了 处理复杂的ScrollItem 直接继承RectTransform没办法设置属性 就间接继承一次
/// </summary>
public class LuaScrollItem : MonoBehaviour, ScrollItem
{
    /// <summary>
    /// 0 means no Lua class reference is attached.
    /// </summary>
    int m_refLuaClass = 0;

    void OnDestroy()
    {
    }

    public Vector2 pos
    {
        get
        {
            if (m_refLuaClass != 0)
            {
                return MemoryManage.Create(new Vector2(0, 0));
            }
            return Vector2.zero;
        }
    }

    public Vector2 size
    {
        get
        {
            if (m_refLuaClass != 0)
            {
               return MemoryManage.Create(new Vector2(0, 0));
            }
            return Vector2.zero;
        }
    }

    public Vector2 Scroll
    {
        get
        {
            if (m_refLuaClass != 0)
            {
                return MemoryManage.Create(new Vector2(0, 0));
            }
            return Vector2.zero;
        }

        set
        {
        }
    }
}
