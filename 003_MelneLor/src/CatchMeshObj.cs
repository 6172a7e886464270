/*
 * Two holders that pair a model object (MeshObj or ClsModelInfo) with a Lua table, a Lua function
 * and an extra object so they travel together. Dispose in each only clears the four references and
 * does not dispose or release anything they point to.
 */
using UnityEngine;
using LuaInterface;

public class CatchMeshObj : System.IDisposable
{
    public MeshObj meshObj;
    public LuaTable luaTab;
    public LuaFunction luaFun;
    public object luaObj;

    public CatchMeshObj(MeshObj o, LuaTable tab, object luaO, LuaFunction fun)
    {
        meshObj = o;
        luaTab = tab;
        luaFun = fun;
        luaObj = luaO;
    }

    public void Dispose()
    {
        meshObj = null;
        luaTab = null;
        luaFun = null;
        luaObj = null;
    }
}

public class CatchModelFun : System.IDisposable
{
    public ClsModelInfo meshObj;
    public LuaTable luaTab;
    public LuaFunction luaFun;
    public object luaObj;

    public CatchModelFun(ClsModelInfo o, LuaTable tab, object luaO, LuaFunction fun)
    {
        meshObj = o;
        luaTab = tab;
        luaFun = fun;
        luaObj = luaO;
    }

    public void Dispose()
    {
        meshObj = null;
        luaTab = null;
        luaFun = null;
        luaObj = null;
    }
}
