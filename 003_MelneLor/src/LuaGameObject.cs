using UnityEngine;

/// <summary>
/// GameObject helpers for the script side. FindChild takes a path below the object ("a/b/c"), as
/// Transform.Find does, and gives null when the object or the child is missing.
/// </summary>
public static class LuaGameObject
{
    public static GameObject FindChild(GameObject go, string path)
    {
        if (go == null)
            return null;
        Transform t = go.transform.Find(path);
        return t != null ? t.gameObject : null;
    }
}
