/*
 * Binds HaloTip to Lua with its two methods, a constructor New, the static m_inst field (readable
 * and writable) and the read-only Single property. Each callback reads its arguments from the Lua
 * stack, calls into HaloTip and returns the number of values it pushed. Exceptions become Lua
 * errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HaloTipWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HaloTip), typeof(System.Object), null);
		L.RegFunction("SetActive", new LuaCSFunction(HaloTipWrap.SetActive));
		L.RegFunction("SetTarget", new LuaCSFunction(HaloTipWrap.SetTarget));
		L.RegFunction("New", new LuaCSFunction(HaloTipWrap._CreateHaloTip));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("m_inst", new LuaCSFunction(HaloTipWrap.get_m_inst), new LuaCSFunction(HaloTipWrap.set_m_inst));
		L.RegVar("Single", new LuaCSFunction(HaloTipWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateHaloTip(IntPtr L)
	{
		int result;
		try
		{
			// New accepts only zero arguments. It builds a HaloTip with new rather than through
			// Single, so the object is not stored in m_inst and is not initialized until its first
			// SetActive or SetTarget call runs Init.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				HaloTip obj = new HaloTip();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HaloTip.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 holds the HaloTip, the self of tip:SetActive(true), and slot 2 holds the
			// flag. Nothing is pushed, so 0 is returned.
			ToLua.CheckArgsCount(L, 2);
			HaloTip haloTip = (HaloTip)ToLua.CheckObject<HaloTip>(L, 1);
			bool isActive = LuaDLL.luaL_checkboolean(L, 2);
			haloTip.SetActive(isActive);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTarget(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HaloTip haloTip = (HaloTip)ToLua.CheckObject<HaloTip>(L, 1);
			GameObject go = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			// HaloTip.SetTarget ignores a null go.
			haloTip.SetTarget(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_inst(IntPtr L)
	{
		int result;
		try
		{
			// This pushes the field as it is, so it is still null until Single has been read.
			ToLua.PushObject(L, HaloTip.m_inst);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Single(IntPtr L)
	{
		int result;
		try
		{
			// Reading Single from Lua can create the instance and run Init as a side effect.
			ToLua.PushObject(L, HaloTip.Single);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_inst(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from slot 2. Assigning it replaces the instance that Single
			// returns, because Single only creates an instance when m_inst is null.
			HaloTip m_inst = (HaloTip)ToLua.CheckObject<HaloTip>(L, 2);
			HaloTip.m_inst = m_inst;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
