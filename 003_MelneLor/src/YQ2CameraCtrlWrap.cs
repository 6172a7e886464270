/// <summary>
/// Exposes YQ2CameraCtrl, a Unity MonoBehaviour, to Lua through the tolua LuaInterface API.
/// Register declares the class and binds each Lua-visible name to a static callback in this class.
/// Each callback reads its arguments from the Lua stack, calls the matching member on the C#
/// object, pushes any results and returns how many values it pushed. Overloads are chosen by the
/// stack size from lua_gettop, and fixed-arity calls are checked with CheckArgsCount. Callbacks
/// with a try block turn C# exceptions into Lua errors through toluaL_exception. Events are reached
/// through EventObject values: the getters push a typed descriptor, and the setters apply its add
/// or subtract operation to the C# event.
/// </summary>
public class YQ2CameraCtrlWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass so that the names
	/// attach to this class; Register has to run on a LuaState before Lua code can use
	/// YQ2CameraCtrl.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Records UnityEngine.MonoBehaviour as the base type of the Lua-side YQ2CameraCtrl class.
		L.BeginClass(typeof(YQ2CameraCtrl), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("MixerTransform", MixerTransform);
		L.RegFunction("TweenScale", TweenScale);
		L.RegFunction("TweenRotY", TweenRotY);
		L.RegFunction("OnTrackPosChanged", OnTrackPosChanged);
		L.RegFunction("SetScale", SetScale);
		L.RegFunction("GetCurrPos", GetCurrPos);
		L.RegFunction("SetYRot", SetYRot);
		L.RegFunction("YRotLerp", YRotLerp);
		L.RegFunction("ScaleLerp", ScaleLerp);
		L.RegFunction("SwapTrackObject", SwapTrackObject);
		L.RegFunction("JumpToWorldPos", JumpToWorldPos);
		L.RegFunction("InterruptObjMode", InterruptObjMode);
		L.RegFunction("GetOffset", GetOffset);
		L.RegFunction("MoveTo", MoveTo);
		// Maps the Lua __eq metamethod to Eq, so == between two of these objects in Lua compares
		// them as UnityEngine.Object; __tostring uses the library's shared formatter.
		L.RegFunction("__eq", Eq);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar takes a getter and a setter, and null removes that direction: YRot and
		// IsObjMode can only be read from Lua, and EnabledAll can only be written.
		L.RegVar("Single", Get_Single, Set_Single);
		L.RegVar("m_Scale", Get_m_Scale, Set_m_Scale);
		L.RegVar("m_YRotScale", Get_m_YRotScale, Set_m_YRotScale);
		L.RegVar("istuiguan", Get_istuiguan, Set_istuiguan);
		L.RegVar("YRot", Get_YRot, null);
		L.RegVar("EnabledAll", null, Set_EnabledAll);
		L.RegVar("EnabledTouch", Get_EnabledTouch, Set_EnabledTouch);
		L.RegVar("EnabledScale", Get_EnabledScale, Set_EnabledScale);
		L.RegVar("EnabledRot", Get_EnabledRot, Set_EnabledRot);
		L.RegVar("IsObjMode", Get_IsObjMode, null);
		// These five entries are events, not plain values; their getters and setters exchange
		// EventObject descriptors rather than delegates.
		L.RegVar("OnUserTouch", Get_OnUserTouch, Set_OnUserTouch);
		L.RegVar("OnUserTouchLesson", Get_OnUserTouchLesson, Set_OnUserTouchLesson);
		L.RegVar("OnPoschanged", Get_OnPoschanged, Set_OnPoschanged);
		L.RegVar("OnInterruptObjMode", Get_OnInterruptObjMode, Set_OnInterruptObjMode);
		L.RegVar("OnUserYRot", Get_OnUserYRot, Set_OnUserYRot);
		L.EndClass();
	}

	/// <summary>
	/// The attribute tags the callback as a LuaCSFunction so native Lua can call it, which AOT
	/// platforms need for static callbacks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MixerTransform(System.IntPtr L)
	{
		try
		{
			// Slot 1 is the instance from a colon call, so a method with no parameters expects
			// exactly one value on the stack, as in obj:MixerTransform().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error unless slot 1 holds a YQ2CameraCtrl.
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			obj.MixerTransform();
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch(System.Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error, and its return value
			// becomes the callback's return.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenScale(System.IntPtr L)
	{
		try
		{
			// The count includes the instance: 2 means obj:TweenScale(a) and 3 means
			// obj:TweenScale(a, b).
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				// luaL_checknumber yields a double, which is narrowed to float here.
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				obj.TweenScale(arg0);
				return 0;
			}
			else if (count == 3)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				obj.TweenScale(arg0, arg1);
				return 0;
			}
			// Any other count, such as 1 or 4, raises a Lua error that names the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YQ2CameraCtrl.TweenScale");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TweenRotY(System.IntPtr L)
	{
		try
		{
			// Uses the same dispatch as TweenScale: 2 values select the one-float overload, 3
			// select the two-float overload, and any other count raises an error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				obj.TweenRotY(arg0);
				return 0;
			}
			else if (count == 3)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				obj.TweenRotY(arg0, arg1);
				return 0;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YQ2CameraCtrl.TweenRotY");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnTrackPosChanged(System.IntPtr L)
	{
		try
		{
			// Expects the instance plus one Vector3.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			// ToVector3 reads the Lua-side vector at slot 2 into a UnityEngine.Vector3 value.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.OnTrackPosChanged(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetScale(System.IntPtr L)
	{
		try
		{
			// Expects the instance plus one number.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetScale(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrPos(System.IntPtr L)
	{
		try
		{
			// GetCurrPos has two out parameters and no inputs, yet three values are required: the
			// instance and two more that are counted but never read.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			float arg0,arg1;
			obj.GetCurrPos(out arg0,out arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg1);
			// Lua receives two results in parameter order, so x, y = obj:GetCurrPos(0, 0) gets
			// arg0 then arg1.
			return 2;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetYRot(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetYRot(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int YRotLerp(System.IntPtr L)
	{
		try
		{
			// YRotLerp is static, so no instance is read: slot 1 feeds the ref parameter and slot
			// 2 is counted but never read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float arg1;
			// The call may change arg0 through ref, so the value pushed first is the updated one
			// and not necessarily the value Lua passed.
			YQ2CameraCtrl.YRotLerp(ref arg0,out arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg1);
			return 2;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScaleLerp(System.IntPtr L)
	{
		try
		{
			// Five values are required for a static call: slot 1 feeds the ref parameter, and
			// slots 2 to 5 match the four out parameters but are never read.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float arg1,arg2,arg3,arg4;
			YQ2CameraCtrl.ScaleLerp(ref arg0,out arg1,out arg2,out arg3,out arg4);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg2);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg3);
			LuaInterface.LuaDLL.lua_pushnumber(L, arg4);
			// Returns all five numbers in parameter order: the updated ref value first, then the
			// four out values.
			return 5;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SwapTrackObject(System.IntPtr L)
	{
		try
		{
			// Expects the instance, a Vector3, a number and a boolean, in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Slot 4 goes through the checked boolean accessor instead of a loose truthiness test.
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			obj.SwapTrackObject(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int JumpToWorldPos(System.IntPtr L)
	{
		try
		{
			// Expects the instance plus two numbers, passed in order as arg0 and arg1.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.JumpToWorldPos(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InterruptObjMode(System.IntPtr L)
	{
		try
		{
			// Takes only the instance.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			obj.InterruptObjMode();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetOffset(System.IntPtr L)
	{
		try
		{
			// Expects the instance plus three numbers.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Vector3 o = obj.GetOffset(arg0,arg1,arg2);
			// The Vector3 result is pushed through ToLua.Push, so Lua receives it as its own
			// Vector3 value and the callback returns 1.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MoveTo(System.IntPtr L)
	{
		try
		{
			// 5 values select the overload taking the instance, two numbers, an Ease and a number;
			// 6 add a trailing boolean; any other count raises an error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				// The Ease at slot 4 is read through CheckObject with the enum type and then
				// unboxed back to DG.Tweening.Ease.
				DG.Tweening.Ease arg2 = (DG.Tweening.Ease)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.Ease));
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				obj.MoveTo(arg0,arg1,arg2,arg3);
				return 0;
			}
			else if (count == 6)
			{
				YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
				float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				DG.Tweening.Ease arg2 = (DG.Tweening.Ease)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.Ease));
				float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
				obj.MoveTo(arg0,arg1,arg2,arg3,arg4);
				return 0;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: YQ2CameraCtrl.MoveTo");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Eq(System.IntPtr L)
	{
		try
		{
			// ToObject is used instead of CheckObject, so no type check happens here; a value that
			// is not a UnityEngine.Object makes the cast throw, and the catch reports it.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's == operator, so a destroyed object compares equal to null,
			// unlike a plain reference comparison.
			bool o = obj==arg0;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_Single(System.IntPtr L)
	{
		try
		{
			// Single is static, so nothing is read from the stack; the current static value is
			// pushed as is.
			LuaInterface.ToLua.Push(L, YQ2CameraCtrl.Single);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_m_Scale(System.IntPtr L)
	{
		// o is declared before the try so the catch can pass whatever was read from slot 1 to
		// toluaL_exception, together with the nil-index message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// When slot 1 is nil, o and obj are null, and reading m_Scale throws, which ends in
			// the catch below.
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			float ret = obj.m_Scale;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Scale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_m_YRotScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// Follows the same pattern as m_Scale, pushing the float value of m_YRotScale.
			float ret = obj.m_YRotScale;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_YRotScale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_istuiguan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// A bool is pushed as a Lua boolean rather than a number.
			bool ret = obj.istuiguan;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index istuiguan on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_YRot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// YRot has only this getter, so Lua can read it but cannot assign it.
			float ret = obj.YRot;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index YRot on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_EnabledTouch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// Reads the EnabledTouch flag; EnabledAll has no getter, so this flag and its siblings
			// are the only readable switches.
			bool ret = obj.EnabledTouch;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledTouch on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_EnabledScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool ret = obj.EnabledScale;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledScale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_EnabledRot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool ret = obj.EnabledRot;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledRot on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_IsObjMode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// IsObjMode is read-only from Lua; InterruptObjMode is the exposed call that acts on
			// that mode.
			bool ret = obj.IsObjMode;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsObjMode on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_OnUserTouch(System.IntPtr L)
	{
		// There is no try block and no instance is read: every read pushes a new EventObject that
		// carries only the delegate type, not the current subscribers.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_OnUserTouchLesson(System.IntPtr L)
	{
		// The descriptor is typed Action<int>, so a Lua handler bound to this event receives one
		// integer argument.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action<int>)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_OnPoschanged(System.IntPtr L)
	{
		// Typed Action<Vector3>, so handlers for OnPoschanged receive the vector passed to the C#
		// event.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action<UnityEngine.Vector3>)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_OnInterruptObjMode(System.IntPtr L)
	{
		// OnInterruptObjMode and OnUserYRot share the parameterless Action type with OnUserTouch.
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get_OnUserYRot(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action)));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_Single(System.IntPtr L)
	{
		try
		{
			// Slot 1 is ignored because Single is static; slot 2 must hold a YQ2CameraCtrl or the
			// generic CheckObject raises an error.
			YQ2CameraCtrl arg0 = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject<YQ2CameraCtrl>(L, 2);
			// This replaces the shared static value for every C# reader of YQ2CameraCtrl.Single.
			YQ2CameraCtrl.Single = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_m_Scale(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The object is at slot 1 and the new value at slot 2, as in obj.m_Scale = v.
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// A non-numeric value at slot 2 raises an error before the field changes.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_Scale = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Scale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_m_YRotScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_YRotScale = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index m_YRotScale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_istuiguan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			// Slot 2 is read through the checked boolean accessor, so a value that is not a
			// boolean is reported as an error and the field is not changed.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.istuiguan = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index istuiguan on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_EnabledAll(System.IntPtr L)
	{
		object o = null;

		try
		{
			// EnabledAll has no getter, so Lua can set this flag but never read it back through
			// this binding.
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnabledAll = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledAll on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_EnabledTouch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnabledTouch = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledTouch on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_EnabledScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnabledScale = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledScale on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_EnabledRot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			YQ2CameraCtrl obj = (YQ2CameraCtrl)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnabledRot = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EnabledRot on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_OnUserTouch(System.IntPtr L)
	{
		try
		{
			// The instance is type-checked here, unlike the field setters, which use an unchecked
			// ToObject and cast.
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			LuaInterface.EventObject op = null;
			// Only userdata is accepted at slot 2; assigning a plain Lua function directly to the
			// event is rejected with the error below.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			else
			return LuaInterface.LuaDLL.luaL_throw(L, "The event 'YQ2CameraCtrl.OnUserTouch' can only appear on the left hand side of += or -= when used outside of the type 'YQ2CameraCtrl'");
			// Operations other than Add and Sub change nothing and still return 0.
			if(op.op == LuaInterface.EventOp.Add)
			{
				// If func is not a System.Action, the cast throws and the catch reports it as a
				// Lua error.
				System.Action ev = (System.Action)op.func;
				obj.OnUserTouch += ev;
			}
			else if(op.op == LuaInterface.EventOp.Sub)
			{
				System.Action ev = (System.Action)op.func;
				// Under C# delegate rules, removing a handler that was never added leaves the
				// event unchanged.
				obj.OnUserTouch -= ev;
			}
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_OnUserTouchLesson(System.IntPtr L)
	{
		try
		{
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			LuaInterface.EventObject op = null;
			// Uses the same EventObject handling as OnUserTouch, with an Action<int> delegate.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			else
			return LuaInterface.LuaDLL.luaL_throw(L, "The event 'YQ2CameraCtrl.OnUserTouchLesson' can only appear on the left hand side of += or -= when used outside of the type 'YQ2CameraCtrl'");
			if(op.op == LuaInterface.EventOp.Add)
			{
				// The function carried by the descriptor must be an Action<int>; any other
				// delegate type fails the cast.
				System.Action<int> ev = (System.Action<int>)op.func;
				obj.OnUserTouchLesson += ev;
			}
			else if(op.op == LuaInterface.EventOp.Sub)
			{
				System.Action<int> ev = (System.Action<int>)op.func;
				obj.OnUserTouchLesson -= ev;
			}
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_OnPoschanged(System.IntPtr L)
	{
		try
		{
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			LuaInterface.EventObject op = null;
			// Uses the same handling as OnUserTouch, with an Action<Vector3> delegate.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			else
			return LuaInterface.LuaDLL.luaL_throw(L, "The event 'YQ2CameraCtrl.OnPoschanged' can only appear on the left hand side of += or -= when used outside of the type 'YQ2CameraCtrl'");
			if(op.op == LuaInterface.EventOp.Add)
			{
				// A cast failure here throws before the subscription changes, so the event stays
				// as it was.
				System.Action<UnityEngine.Vector3> ev = (System.Action<UnityEngine.Vector3>)op.func;
				obj.OnPoschanged += ev;
			}
			else if(op.op == LuaInterface.EventOp.Sub)
			{
				System.Action<UnityEngine.Vector3> ev = (System.Action<UnityEngine.Vector3>)op.func;
				obj.OnPoschanged -= ev;
			}
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_OnInterruptObjMode(System.IntPtr L)
	{
		try
		{
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			LuaInterface.EventObject op = null;
			// Uses the same handling as OnUserTouch, with a parameterless Action.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			else
			return LuaInterface.LuaDLL.luaL_throw(L, "The event 'YQ2CameraCtrl.OnInterruptObjMode' can only appear on the left hand side of += or -= when used outside of the type 'YQ2CameraCtrl'");
			if(op.op == LuaInterface.EventOp.Add)
			{
				System.Action ev = (System.Action)op.func;
				obj.OnInterruptObjMode += ev;
			}
			else if(op.op == LuaInterface.EventOp.Sub)
			{
				System.Action ev = (System.Action)op.func;
				obj.OnInterruptObjMode -= ev;
			}
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set_OnUserYRot(System.IntPtr L)
	{
		try
		{
			YQ2CameraCtrl obj = (YQ2CameraCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(YQ2CameraCtrl));
			LuaInterface.EventObject op = null;
			// Uses the same handling as OnUserTouch: anything that is not userdata at slot 2 is
			// rejected.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			else
			return LuaInterface.LuaDLL.luaL_throw(L, "The event 'YQ2CameraCtrl.OnUserYRot' can only appear on the left hand side of += or -= when used outside of the type 'YQ2CameraCtrl'");
			// Add subscribes the function carried by the descriptor to OnUserYRot.
			if(op.op == LuaInterface.EventOp.Add)
			{
				System.Action ev = (System.Action)op.func;
				obj.OnUserYRot += ev;
			}
			else if(op.op == LuaInterface.EventOp.Sub)
			{
				System.Action ev = (System.Action)op.func;
				obj.OnUserYRot -= ev;
			}
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);	
		}
	}
}
