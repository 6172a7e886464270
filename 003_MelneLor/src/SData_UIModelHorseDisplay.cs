/*
 * Loads the BeastShowData table into an id-keyed dictionary of UIModelHorseInfo, once for each
 * constructed instance, and binds that container to Lua. The constructor reads every row through a
 * tab reader and keeps the first row for each ID. Callers then look rows up with Get or build one
 * concatenated string of all entries with getMd5Str. SData_UIModelHorseDisplayWrap mirrors these
 * members for Lua: New builds another instance, LuaSingle hands out the shared singleton, and Data
 * can be read or replaced as a whole.
 */
using System;
using System.Collections.Generic;
using System.Text;

#region SData_UIModelHorseDisplay
/// <summary>
/// 坐骑养成模型显示
/// </summary>
public class SData_UIModelHorseDisplay : MonoEX.Singleton<SData_UIModelHorseDisplay>
{
    public Dictionary<int, UIModelHorseInfo> Data = MemoryManage.Create<Dictionary<int, UIModelHorseInfo>>(new Dictionary<int, UIModelHorseInfo>() );
    public SData_UIModelHorseDisplay()
    {
        try
        {
            using (ITabReader sr =  TabReaderManage.Single.CreateInstance())
            {
                sr.Load("bsv", "BeastShowData");
                // Called with the loaded reader before the loop, so it has already run when the
                // first UIModelHorseInfo is built from a row.
                UIModelHorseInfo.FillFieldIndex(sr);

                int rowCount = sr.GetRowCount();
                for (int row = 0; row < rowCount; row++)
                {
                    //	读数据
                    UIModelHorseInfo item = MemoryManage.Create<UIModelHorseInfo>(new UIModelHorseInfo(sr, row));
                    // The first row wins. For rows with IDs 5, 7, 5 the dictionary keeps the first
                    // 5 and the 7, and the later 5 is only logged, without its ID.
                    if (Data.ContainsKey(item.ID))
                    {
                        CLog.Log("装载 BeastShowData ID is repeat : ");
                        continue;
                    }
                    Data.Add(item.ID, item);
                }
            }
        }
        catch (System.Exception)
        {
            // Any exception stops the loop. Rows added before it stay in Data, and the instance is
            // still constructed, just with fewer entries.
            CLog.LogError("装载 BeastShowData 错误");
        }
    }

    public static SData_UIModelHorseDisplay LuaSingle
    {
        get
        {
            // Forwards to the base singleton's shared instance, so Lua, which reaches it through
            // this static property, gets the same object as C# callers of Single.
            return MonoEX.Singleton<SData_UIModelHorseDisplay>.Single;
        }
    }

    public UIModelHorseInfo Get(int id)
    {
        // A missing id yields null instead of the KeyNotFoundException the indexer would throw.
        if (Data.ContainsKey(id) == false)
        {
            return null;
        }
        return Data[id];
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();

        // Each entry appends its key and then conStr() with no separator, so key 12 with conStr
        // "ab" adds "12ab". Entries follow the dictionary's enumeration order, and no hashing
        // happens here.
        foreach (KeyValuePair<int, UIModelHorseInfo> item in Data)
        {
            sb.Append(item.Key);
            sb.Append(item.Value.conStr());
        }

        return sb;
    }
}
#endregion SData_UIModelHorseDisplay


public class SData_UIModelHorseDisplayWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(SData_UIModelHorseDisplay), typeof(MonoEX.Singleton<SData_UIModelHorseDisplay>));
        L.RegFunction("Get", Get);
        L.RegFunction("getMd5Str", getMd5Str);
        L.RegFunction("New", _CreateSData_UIModelHorseDisplay);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("Data", get_Data, set_Data);
        L.RegVar("LuaSingle", get_LuaSingle, null);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateSData_UIModelHorseDisplay(System.IntPtr L)
    {
        try
        {
            // Zero arguments is the only accepted form. The new object loads the table again and
            // is a different object from any instance LuaSingle has already returned.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                SData_UIModelHorseDisplay obj = new SData_UIModelHorseDisplay();
                LuaInterface.ToLua.PushObject(L, obj);

                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_UIModelHorseDisplay.New");
            }
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Get(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            SData_UIModelHorseDisplay obj = (SData_UIModelHorseDisplay)LuaInterface.ToLua.CheckObject<SData_UIModelHorseDisplay>(L, 1);
            // Slot 2 is truncated from a Lua double to int, and an unknown id comes back from Get
            // as null.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            UIModelHorseInfo o = obj.Get(arg0);
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int getMd5Str(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            SData_UIModelHorseDisplay obj = (SData_UIModelHorseDisplay)LuaInterface.ToLua.CheckObject<SData_UIModelHorseDisplay>(L, 1);
            System.Text.StringBuilder o = obj.getMd5Str();
            LuaInterface.ToLua.PushSealed(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Data(System.IntPtr L)
    {
        object o = null;

        try
        {
            // o is declared outside the try, so a nil receiver in slot 1 is reported with the
            // index-on-nil message rather than a bare cast or null error.
            o = LuaInterface.ToLua.ToObject(L, 1);
            SData_UIModelHorseDisplay obj = (SData_UIModelHorseDisplay)o;
            System.Collections.Generic.Dictionary<int,UIModelHorseInfo> ret = obj.Data;
            LuaInterface.ToLua.PushSealed(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Data on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_LuaSingle(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.PushObject(L, SData_UIModelHorseDisplay.LuaSingle);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_Data(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            SData_UIModelHorseDisplay obj = (SData_UIModelHorseDisplay)o;
            System.Collections.Generic.Dictionary<int,UIModelHorseInfo> arg0 = (System.Collections.Generic.Dictionary<int,UIModelHorseInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int,UIModelHorseInfo>));
            // Assigns the Lua-supplied dictionary directly, so later Get calls on this instance
            // see its contents.
            obj.Data = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Data on a nil value");
        }
    }
}
