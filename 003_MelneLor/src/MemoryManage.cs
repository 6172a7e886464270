/*
 * Collects static helpers for garbage collection, loading and creating objects. PrivaLix has the
 * same public members, but its GC and ResourceGC do nothing.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

public static class MemoryManage
{
    public static void GC()
    {
        // Runs a full Lua garbage collection through LuaClient, then a .NET collection of
        // generation 0 only.
        LuaClient.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
		// Optimized mode lets the runtime decide whether collecting now is worthwhile, so this
		// call may not collect at all.
		System.GC.Collect( 0, System.GCCollectionMode.Optimized );
    }

    public static void ResourceGC()
    {
        // The returned AsyncOperation is not kept, so callers cannot wait for unloading to finish.
        Resources.UnloadUnusedAssets();
    }

    public static Dictionary<string, int> Dump()
    {
        // Returns a new empty dictionary on every call, so MemoryAnalyzer gets no entries from it.
        return new Dictionary<string, int>();
    }

    public static void BeginObserve()
    {

    }

    public static void EndObserve()
    {

    }

    /// <summary>
    /// Returns the argument itself; no wrapper or copy is created.
    /// </summary>
    public static T Create<T>(T instance)
    {
        return instance;
    }

    public static T Create<T>(T instance, string dbgName)
    {
        return instance;
    }

	public static T Create<T>() where T : class, new()
	{
		var newInstance = new T();
		return newInstance;
	}

	public static T[] CreateArray<T>(int count)
	{
		// A negative count throws OverflowException; a count of 0 gives an empty array.
		T[] instance = new T[count];
		return instance;
	}
}

public static class PrivaLix
{
    public static void GC()
    {
    }

    public static void ResourceGC()
    {
    }

    public static Dictionary<string, int> Dump()
    {
        return new Dictionary<string, int>();
    }

    public static void BeginObserve()
    {

    }

    public static void EndObserve()
    {

    }

    public static T Create<T>(T instance)
    {
        return instance;
    }

    public static T Create<T>(T instance, string dbgName)
    {
        return instance;
    }

    public static T Create<T>() where T : class, new()
    {
        var newInstance = new T();
        return newInstance;
    }

    public static T[] CreateArray<T>(int count)
    {
        T[] instance = new T[count];
        return instance;
    }
}
