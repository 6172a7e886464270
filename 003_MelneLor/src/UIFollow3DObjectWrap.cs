/// <summary>
/// Exposes the UIFollow3DObject component to Lua through ToLua. Register declares the class under
/// MonoBehaviour and binds three methods, equality, tostring and five fields to static callbacks.
/// Each callback reads its arguments from the Lua stack at L and forwards them to the component or
/// its static members. It then returns how many values it pushed back. Every callback catches
/// exceptions and hands them to toluaL_exception, which turns them into a Lua error.
/// </summary>
public class UIFollow3DObjectWrap
{
	public UIFollow3DObjectWrap ()
	{
	}

	public static void Register (LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket every registration below, so all RegFunction and RegVar
		// calls must stay between them; naming MonoBehaviour as the base links this class to that
		// type's registration.
		L.BeginClass(typeof(UIFollow3DObject), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GameObjectToInputPosition", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.GameObjectToInputPosition));
		L.RegFunction("UpdatePos", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.UpdatePos));
		L.RegFunction("Follow", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.Follow));
		// Lua's __eq metamethod is routed to op_Equality so comparing two wrapped components in
		// Lua uses Unity's object equality rather than userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so reading the name in Lua calls get_ and
		// assigning it calls set_.
		L.RegVar("target", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.get_target), new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.set_target));
		L.RegVar("TargetObj", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.get_TargetObj), new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.set_TargetObj));
		L.RegVar("UICamera", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.get_UICamera), new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.set_UICamera));
		L.RegVar("SceneCamera", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.get_SceneCamera), new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.set_SceneCamera));
		L.RegVar("FollowList", new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.get_FollowList), new LuaInterface.LuaCSFunction(UIFollow3DObjectWrap.set_FollowList));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GameObjectToInputPosition (System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required, a GameObject then a Camera; CheckObject raises a
			// Lua error if either slot holds the wrong type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.Camera camera = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
			UIFollow3DObject.GameObjectToInputPosition(gameObject, camera);
			// Nothing is pushed onto the stack, and returning 0 tells Lua the call yields no
			// values, whatever the static method computes.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdatePos (System.IntPtr L)
	{
		int result;
		try
		{
			// UpdatePos is static, so the call takes no arguments at all, not even an instance.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIFollow3DObject.UpdatePos();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Follow (System.IntPtr L)
	{
		int result;
		try
		{
			// The instance is the only argument, so Lua calls this with colon syntax, for example
			// obj:Follow().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)LuaInterface.ToLua.CheckObject<UIFollow3DObject>(L, 1);
			uIFollow3DObject.Follow();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality (System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject, so either side may be nil without raising
			// an error.
			UnityEngine.Object objectLeft = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object objectRight = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Because both sides are typed as UnityEngine.Object, this uses Unity's overloaded ==,
			// so a destroyed object compares equal to nil.
			bool b = objectLeft == objectRight;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, hence 1.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_target (System.IntPtr L)
	{
		// obj is declared before the try so the catch block can pass it to toluaL_exception, which
		// uses it with the message to report indexing a nil value when slot 1 held no component.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// Vector3 is a struct, so Lua receives a copy; changing it in Lua leaves the component
			// unchanged until it is written back through set_target.
			UnityEngine.Vector3 target = uIFollow3DObject.target;
			LuaInterface.ToLua.Push(L, target);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TargetObj (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// The component comes from slot 1 and the field value is pushed as the single result,
			// the same shape used by the other instance getters.
			UnityEngine.GameObject targetObj = uIFollow3DObject.TargetObj;
			LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, targetObj);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index TargetObj on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_UICamera (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			UnityEngine.Camera uICamera = uIFollow3DObject.UICamera;
			LuaInterface.ToLua.PushSealed<UnityEngine.Camera>(L, uICamera);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index UICamera on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SceneCamera (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			UnityEngine.Camera sceneCamera = uIFollow3DObject.SceneCamera;
			LuaInterface.ToLua.PushSealed<UnityEngine.Camera>(L, sceneCamera);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index SceneCamera on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FollowList (System.IntPtr L)
	{
		int result;
		try
		{
			// FollowList is static, so slot 1 is never read; the pushed value refers to the list
			// object itself, so adding or removing items from Lua changes the list seen by the C#
			// side.
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<UIFollow3DObject>>(L, UIFollow3DObject.FollowList);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_target (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// Slot 1 is the component and slot 2 the new value, the layout every instance setter
			// here follows.
			UnityEngine.Vector3 target = LuaInterface.ToLua.ToVector3(L, 2);
			uIFollow3DObject.target = target;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TargetObj (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// CheckObject validates slot 2 before the assignment, so a wrong type raises a Lua
			// error and leaves TargetObj unchanged.
			UnityEngine.GameObject targetObj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			uIFollow3DObject.TargetObj = targetObj;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index TargetObj on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_UICamera (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// Slot 2 must hold a Camera; otherwise CheckObject raises a Lua error before UICamera
			// is changed.
			UnityEngine.Camera uICamera = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
			uIFollow3DObject.UICamera = uICamera;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index UICamera on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SceneCamera (System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIFollow3DObject uIFollow3DObject = (UIFollow3DObject)obj;
			// Same check as the UICamera setter: the value must be a Camera, or the assignment is
			// skipped by the error.
			UnityEngine.Camera sceneCamera = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
			uIFollow3DObject.SceneCamera = sceneCamera;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index SceneCamera on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_FollowList (System.IntPtr L)
	{
		int result;
		try
		{
			// Only slot 2 is read for this static field; the cast checked by CheckObject must
			// match List<UIFollow3DObject> exactly.
			System.Collections.Generic.List<UIFollow3DObject> followList = (System.Collections.Generic.List<UIFollow3DObject>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UIFollow3DObject>));
			// The assignment replaces the static list shared by all UIFollow3DObject instances
			// rather than copying into the existing one.
			UIFollow3DObject.FollowList = followList;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}
}
