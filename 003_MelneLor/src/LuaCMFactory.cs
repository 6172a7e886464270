using System;
using LuaInterface;

/// <summary>
/// Makes the Lua side of script components for one script file. The file is run once and returns
/// its class table; each component gets a new instance table whose metatable falls back to the
/// class, plus the class's Update method stored in the registry.
/// </summary>
public class LuaCMFactory : IDisposable
{
    LuaObjRef m_Class;
    LuaFunction m_New;
    string m_ScriptFile;

    public LuaCMFactory(LuaState lua, string scriptFile)
    {
        m_ScriptFile = scriptFile;
        object[] ret = lua.DoFile<object[]>(scriptFile);
        LuaTable cls = ret != null && ret.Length > 0 ? ret[0] as LuaTable : null;
        if (cls == null)
            throw new LuaException(string.Format("{0} did not return a class table", scriptFile));
        lua.PushVariant(cls);
        m_Class = new LuaObjRef(lua.LuaRef(LuaIndexes.LUA_REGISTRYINDEX));
        cls.Dispose();
        m_New = lua.DoString<LuaFunction>("return function(c) return setmetatable({}, { __index = c }) end");
    }

    public CMLuaFuns NewCM(LuaState lua)
    {
        CMLuaFuns cm = new CMLuaFuns();
        cm.cmName = m_ScriptFile;
        lua.PushVariant(m_New);
        m_Class.Push(lua);
        if (lua.LuaPCall(1, 1, 0) != 0)
        {
            string err = lua.LuaToString(-1);
            lua.LuaPop(1);
            throw new LuaException(err);
        }
        cm.UpdateRef = LuaRoot.StoreMethod(lua, "Update");
        cm.ClassRef = lua.LuaRef(LuaIndexes.LUA_REGISTRYINDEX);
        return cm;
    }

    public void Dispose()
    {
        if (m_Class != null)
        {
            m_Class.Dispose();
            m_Class = null;
        }
        if (m_New != null)
        {
            m_New.Dispose();
            m_New = null;
        }
    }
}
