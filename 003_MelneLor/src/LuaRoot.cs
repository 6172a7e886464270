/*
 * Connects C# to the shared Lua state held in LuaRoot._Lua, which must be set before anything here
 * is used. LuaObjRef owns one registry reference and releases it through _Lua. LuaRoot runs script
 * files and converts managed values into Lua stack values. It stores functions found on a table in
 * the registry and calls them as methods on registry-stored instances, under a traceback handler.
 * It also caches one LuaCMFactory per script path for CreateCMFuncs, and UpdateCMFactory disposes
 * and drops a cached factory so the next request builds a new one.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using System.IO;
using UnityEngine;

/// <summary>
/// Wraps an integer registry reference; values above zero count as live, and 0 (EmptyObj) means no
/// reference.
/// </summary>
class LuaObjRef: IDisposable, ILuaValue
{
    public const int EmptyObj = 0;
    public LuaObjRef(int refObj)
    {
        this.m_Ref = refObj;
    }

    public void SetRef(int refObj)
    {
        // Setting the same reference again does nothing; otherwise the old reference is released
        // before the new one is stored.
        if (m_Ref == refObj) return;
        Dispose();
        m_Ref = refObj;
    }

    public void Dispose()
    {
        // Only positive refs are released and m_Ref is reset to 0, so a second Dispose does
        // nothing.
        if (m_Ref > 0)
        {
            LuaRoot._Lua.LuaUnRef(m_Ref);
            m_Ref = 0;
        }
    }

    public void Push(LuaState lua)
    {
        // Leaves exactly one value on the stack, read straight from the registry slot.
        lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, m_Ref);
    }

    public int RefI
    {
        get { return m_Ref; }
    }

    int m_Ref;
}

public class LuaRoot
{
    public static LuaState _Lua = null;
    static Dictionary<string, LuaCMFactory> m_LuaCMFactorys = MemoryManage.Create(new Dictionary<string, LuaCMFactory>());
    public static object[] DoFile(string filePath)
    {
        try
        {
            return _Lua.DoFile<object[]>(filePath);
        }
        catch (Exception e)
        {
            // The failure is rethrown with the script path in the message and the original
            // exception as InnerException.
            throw MemoryManage.Create(new Exception("DoFile " + filePath + " is Error", e));
        }
    }

    public static void PushObject(LuaState lua, object v)
    {
        if (v == null)
        {
            lua.LuaPushNil();
            return;
        }
        // Objects implementing ILuaValue, such as LuaObjRef, push themselves, and this check runs
        // before the type-code switch.
        var po = v as ILuaValue;
        if (po != null)
        {
            po.Push(lua);
            return;
        }
        // Int16, UInt16 and Int32 are pushed as Lua integers; UInt32 and UInt64 are pushed as
        // doubles, so UInt64 values above 2^53 are rounded. Other types are unboxed as IntPtr and
        // pushed as light userdata.
        switch (Type.GetTypeCode(v.GetType()))
        {
        case TypeCode.Int16: lua.LuaPushInteger((Int16)v); break;
        case TypeCode.UInt16: lua.LuaPushInteger((UInt16)v); break;
        case TypeCode.Int32: lua.LuaPushInteger((Int32)v); break;
        case TypeCode.UInt32: lua.LuaPushNumber((UInt32)v); break;
        case TypeCode.UInt64:lua.LuaPushNumber((UInt64)v);break;
        case TypeCode.Boolean: lua.LuaPushBoolean((Boolean)v); break;
        case TypeCode.Double: lua.LuaPushNumber((Double)v); break;
        case TypeCode.Single: lua.LuaPushNumber((Single)v); break;
        case TypeCode.String: lua.LuaPushString((String)v); break;
        default: lua.LuaPushLightUserData((IntPtr)v); break;
        }
    }

    //函数 实例 (不带参数)
    public static void CallMember(int funcRef, int classRef)
    {
        // The function is pushed first and the top is read next, so oldTop is the function's
        // index. The traceback is then inserted below it at oldTop, which is the error-handler
        // index given to LuaPCall. Example: on an empty stack the function lands at 1 and oldTop
        // is 1. The traceback moves to 1, the function shifts to 2, and the instance goes to 3.
        _Lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, funcRef);
        int oldTop = _Lua.LuaGetTop();
        _Lua.ToLuaPushTraceback();
        _Lua.LuaInsert(oldTop);
        _Lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, classRef);

        // One argument (the instance as self), no results, error handler at oldTop.
        int status = _Lua.LuaPCall(1, 0, oldTop);
        EndCall(status, oldTop);
    }

    //函数 实例 (1个参数)
    public static void CallMember(int funcRef, int classRef, object param)
    {
        _Lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, funcRef);
        int oldTop = _Lua.LuaGetTop();
        _Lua.ToLuaPushTraceback();
        _Lua.LuaInsert(oldTop);
        _Lua.LuaRawGetI(LuaIndexes.LUA_REGISTRYINDEX, classRef);

        // param goes through PushObject, so null arrives as nil and an ILuaValue pushes its own
        // value.
        PushObject(_Lua, param);
        int status = _Lua.LuaPCall(2, 0, oldTop);
        EndCall(status, oldTop);
    }

    /// <summary>
    /// Removes the traceback handler at oldTop; on a Lua error the stack is put back as it was
    /// before the function was pushed and the error is thrown.
    /// </summary>
    static void EndCall(int status, int oldTop)
    {
        if (status != 0)
        {
            // Example with oldTop 1: after an error the handler sits at 1 and the message at 2,
            // and LuaSetTop(0) clears both.
            string err = _Lua.LuaToString(-1);
            _Lua.LuaSetTop(oldTop - 1);
            throw new Exception(err);
        }
        _Lua.LuaRemove(oldTop);
    }

    /// <summary>
    /// 存储函数到注册表并获取索引
    /// </summary>
    public static int StoreMethod(LuaState lua, string name)
    {
        // The table must be on top of the stack; the field is read from it and pushed above it.
        lua.LuaGetField(-1, name);
        if (!lua.lua_isfunction(-1))
        {
            // A missing or non-function field is popped so the table is back on top, and 0 is
            // returned.
            lua.LuaPop(1);
            return LuaObjRef.EmptyObj;
        }
        // LuaRef pops the function and returns its registry key, which leaves the table on top
        // again for the next StoreMethod call.
        int refi = lua.LuaRef(LuaIndexes.LUA_REGISTRYINDEX);
        return refi;
    }

    public static CMLuaFuns CreateCMFuncs(LuaState lua, string scriptFile)
    {
        // One factory per script path; later calls reuse it, and each call still gets a new
        // CMLuaFuns from NewCM.
        if (!m_LuaCMFactorys.ContainsKey(scriptFile))
        {
            LuaCMFactory f = MemoryManage.Create(new LuaCMFactory(lua, scriptFile));
            m_LuaCMFactorys.Add(scriptFile, f);
        }
        return m_LuaCMFactorys[scriptFile].NewCM(lua);
    }

    public static void UpdateCMFactory(LuaState lua, string scriptFile)
    {
        if (!m_LuaCMFactorys.ContainsKey(scriptFile))
        {
            // A path that was never cached is only logged; nothing is thrown.
            ULDebug.Log.Invoke(string.Format("未更新组件 {0}，组件不在缓存中", scriptFile));
            return;
        }
        var cmf = m_LuaCMFactorys[scriptFile];
        // The factory is disposed and removed, so the next CreateCMFuncs for this path constructs
        // a new LuaCMFactory.
        cmf.Dispose();
        m_LuaCMFactorys.Remove(scriptFile);
    }
}
