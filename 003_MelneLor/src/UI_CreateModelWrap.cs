/// <summary>
/// Exposes UI_CreateModel to Lua through the ToLua binding. Register declares the class in a
/// LuaState and maps each Lua name to a static callback. Each callback reads its arguments from the
/// Lua stack by position, with slot 1 holding the UI_CreateModel instance for instance methods. It
/// then calls the matching C# member, pushes any result, and returns how many values it pushed.
/// Every callback catches exceptions and turns them into Lua errors through toluaL_exception.
/// Register must run on a LuaState before Lua code uses these names. New builds a fresh instance,
/// while Single hands out the shared one.
/// </summary>
public class UI_CreateModelWrap
{
	static LuaInterface.LuaCSFunction cachedCreateUIHero;
	static LuaInterface.LuaCSFunction cachedGetUIHeroObj;
	static LuaInterface.LuaCSFunction cachedGetUIHeroObjByParent;
	static LuaInterface.LuaCSFunction cachedUpdateMeshQue;
	static LuaInterface.LuaCSFunction cachedUpdateWndMeshQue;
	static LuaInterface.LuaCSFunction cachedSetWndMeshQue;
	static LuaInterface.LuaCSFunction cachedDestroyAll;
	static LuaInterface.LuaCSFunction cachedDestroyAllbyWnd;
	static LuaInterface.LuaCSFunction cachedWndDestroyCallBack;
	static LuaInterface.LuaCSFunction cachedNew;
	static LuaInterface.LuaCSFunction cachedToString;
	static LuaInterface.LuaCSFunction cachedGetSingle;

	/// <summary>
	/// BeginClass and EndClass must bracket the registrations. Lua's New maps to the constructor
	/// wrapper, and __tostring uses ToLua's generic op_ToString. Single gets a getter and a null
	/// setter, so Lua can read it but not assign it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UI_CreateModel), typeof(System.Object), null);
		L.RegFunction("CreateUIHero", CreateUIHero);
		L.RegFunction("GetUIHeroObj", GetUIHeroObj);
		L.RegFunction("GetUIHeroObjByParent", GetUIHeroObjByParent);
		L.RegFunction("UpdateMeshQue", UpdateMeshQue);
		L.RegFunction("UpdateWndMeshQue", UpdateWndMeshQue);
		L.RegFunction("SetWndMeshQue", SetWndMeshQue);
		L.RegFunction("DestroyAll", DestroyAll);
		L.RegFunction("DestroyAllbyWnd", DestroyAllbyWnd);
		L.RegFunction("WndDestroyCallBack", WndDestroyCallBack);
		L.RegFunction("New", _CreateUI_CreateModel);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Single", get_Single, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback invoked from native Lua code, which
	/// ahead-of-time compiled Unity builds need for reverse P/Invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUI_CreateModel(System.IntPtr L)
	{
		try
		{
			// The constructor accepts only zero arguments. UI_CreateModel.New() pushes one object
			// and returns 1, while New(x) raises a Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UI_CreateModel obj = new UI_CreateModel();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UI_CreateModel.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUIHero(System.IntPtr L)
	{
		try
		{
			// The count of six includes the instance, so Lua calls obj:CreateUIHero(id, parent,
			// name, data, fn) with colon syntax. The number in slot 2 is truncated by the int
			// cast, so 3.7 becomes 3.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			// ToVarObject accepts any Lua value here, unlike the Check calls, which raise an error
			// on a wrong type.
			object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 6);
			obj.CreateUIHero(arg0, arg1, arg2, arg3, arg4);
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUIHeroObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.GameObject o = obj.GetUIHeroObj(arg0, arg1);
			// The found GameObject is pushed as the single return value.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUIHeroObjByParent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = obj.GetUIHeroObjByParent(arg0, arg1);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateMeshQue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.UpdateMeshQue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateWndMeshQue(System.IntPtr L)
	{
		try
		{
			// Two slots are expected: the instance, then the window name string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.UpdateWndMeshQue(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetWndMeshQue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
			// The number is cast to int, dropping any fraction.
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.SetWndMeshQue(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DestroyAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			obj.DestroyAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DestroyAllbyWnd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UI_CreateModel obj = (UI_CreateModel)LuaInterface.ToLua.CheckObject<UI_CreateModel>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.DestroyAllbyWnd(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WndDestroyCallBack(System.IntPtr L)
	{
		try
		{
			// WndDestroyCallBack is static, so slot 1 holds the argument itself rather than an
			// instance, and Lua calls it with dot syntax.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			UI_CreateModel.WndDestroyCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Single(System.IntPtr L)
	{
		try
		{
			// Each read pushes the current value of UI_CreateModel.Single, so Lua sees whatever
			// instance is set at that moment.
			LuaInterface.ToLua.PushObject(L, UI_CreateModel.Single);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
