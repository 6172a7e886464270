/*
 * Exposes the static FileSystem API to Lua through ToLua. Register declares the class, binds each
 * Lua name to a callback here, and adds two getter-only path properties. Each callback reads its
 * arguments from the Lua stack, checks their count and types, calls the matching FileSystem
 * method, pushes any result and returns how many values it pushed. Overloads are told apart by
 * argument count, and for WriteFile also by the type of the third argument. An exception thrown
 * inside a callback goes to toluaL_exception, which reports it to Lua as an error.
 */
using System;
using LuaInterface;

public class FileSystemWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar between
	/// them is added to the FileSystem class; System.Object is given as its base type.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FileSystem), typeof(System.Object));
		L.RegFunction("InitSystemPath", InitSystemPath);
		L.RegFunction("SetNetPath", SetNetPath);
		L.RegFunction("FileExist", FileExist);
		L.RegFunction("BuildPath", BuildPath);
		L.RegFunction("GetEncoding", GetEncoding);
		L.RegFunction("CreateFolder", CreateFolder);
		L.RegFunction("DeleteFolder", DeleteFolder);
		L.RegFunction("DeleteFile", DeleteFile);
		L.RegFunction("WriteFile", WriteFile);
		L.RegFunction("LoadFile", LoadFile);
		L.RegFunction("OutFile", OutFile);
		L.RegFunction("ReadFile", ReadFile);
		L.RegFunction("ReadText", ReadText);
		L.RegFunction("LoadPacket", LoadPacket);
		L.RegFunction("BuildLocalWWWUrl", BuildLocalWWWUrl);
		// Lua creates instances through FileSystem.New, which goes to the zero-argument
		// constructor callback below.
		L.RegFunction("New", _CreateFileSystem);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Only a getter is registered for DynPath and NormalPath; null stands in the setter slot.
		L.RegVar("DynPath", get_DynPath, null);
		L.RegVar("NormalPath", get_NormalPath, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFileSystem(IntPtr L)
	{
		try 
		{
			// Only the zero-argument form is accepted; any other count raises a Lua error naming
			// the constructor. Returns 1 because the new object is left on the stack.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FileSystem obj = new FileSystem();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FileSystem.New");
			}
		}
		catch(Exception e) 
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitSystemPath(IntPtr L)
	{
		try
		{
			// Any argument at all is rejected; nothing is pushed, so the callback returns 0
			// results.
			ToLua.CheckArgsCount(L, 0);
			FileSystem.InitSystemPath();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNetPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			FileSystem.SetNetPath(path);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FileExist(IntPtr L)
	{
		try
		{
			// One argument is a plain path; three are pack type, path and path type in that order.
			// Counts of 0, 2 or more than 3 raise a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string path = ToLua.CheckString(L, 1);
				bool o = FileSystem.FileExist(path);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3)
			{
				PackType pt = (PackType)ToLua.CheckObject(L, 1, typeof(PackType));
				string path = ToLua.CheckString(L, 2);
				FileSystem.PathType prt = (FileSystem.PathType)ToLua.CheckObject(L, 3, typeof(FileSystem.PathType));
				bool o = FileSystem.FileExist(pt, path, prt);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FileSystem.FileExist");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuildPath(IntPtr L)
	{
		try
		{
			// Two arguments are path and path type; a third adds the pack type at the end, which
			// is a different order from the three-argument form of FileExist.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				string path = ToLua.CheckString(L, 1);
				FileSystem.PathType prt = (FileSystem.PathType)ToLua.CheckObject(L, 2, typeof(FileSystem.PathType));
				string o = FileSystem.BuildPath(path, prt);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 3)
			{
				string path = ToLua.CheckString(L, 1);
				FileSystem.PathType prt = (FileSystem.PathType)ToLua.CheckObject(L, 2, typeof(FileSystem.PathType));
				PackType pt = (PackType)ToLua.CheckObject(L, 3, typeof(PackType));
				string o = FileSystem.BuildPath(path, prt, pt);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FileSystem.BuildPath");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEncoding(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The Lua argument is read as a byte buffer, and the Encoding that FileSystem picks
			// from those bytes is pushed back as an object.
			Byte[] bytes = ToLua.CheckByteBuffer(L, 1);
			System.Text.Encoding o = FileSystem.GetEncoding(bytes);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateFolder(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string folderName = ToLua.CheckString(L, 1);
			FileSystem.CreateFolder(folderName);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeleteFolder(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string folderName = ToLua.CheckString(L, 1);
			FileSystem.DeleteFolder(folderName);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeleteFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			FileSystem.DeleteFile(path);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int WriteFile(IntPtr L)
	{
		try
		{
			// Three overloads share the first two arguments: (path, bytes), (path, bytes,
			// PackType) and (path, bytes, offset). With three arguments the PackType test runs
			// first, so a PackType never reaches the numeric branch, and a number falls through to
			// the offset form.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				string path = ToLua.CheckString(L, 1);
				Byte[] bytes = ToLua.CheckByteBuffer(L, 2);
				bool o = FileSystem.WriteFile(path, bytes);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes<PackType>(L, 3))
			{
				string path = ToLua.CheckString(L, 1);
				Byte[] bytes = ToLua.CheckByteBuffer(L, 2);
				// ToObject needs no further check here because CheckTypes has already confirmed
				// slot 3 holds a PackType.
				PackType pt = (PackType)ToLua.ToObject(L, 3);
				bool o = FileSystem.WriteFile(path, bytes, pt);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes<Int32>(L, 3))
			{
				string path = ToLua.CheckString(L, 1);
				Byte[] bytes = ToLua.CheckByteBuffer(L, 2);
				// The Lua number is truncated toward zero, so an offset of 2.7 becomes 2.
				Int32 offset = (int)LuaDLL.lua_tonumber(L, 3);
				bool o = FileSystem.WriteFile(path, bytes, offset);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FileSystem.WriteFile");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			string path = ToLua.CheckString(L, 1);
			// Width and height arrive as Lua numbers and are truncated to int before
			// FileSystem.LoadFile builds the Texture2D.
			int w = (int)LuaDLL.luaL_checknumber(L, 2);
			int h = (int)LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Texture2D o = FileSystem.LoadFile(path, w, h);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OutFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			// CheckObject validates that slot 2 holds a Texture2D before the cast; nothing is
			// returned to Lua.
			UnityEngine.Texture2D tex = (UnityEngine.Texture2D)ToLua.CheckObject(L, 2, typeof(UnityEngine.Texture2D));
			FileSystem.OutFile(path, tex);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			Byte[] o = FileSystem.ReadFile(path);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadText(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			string o = FileSystem.ReadText(path);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadPacket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			PackType pt = (PackType)ToLua.CheckObject(L, 1, typeof(PackType));
			string path = ToLua.CheckString(L, 2);
			// The Lua functions in slots 3 and 4 are turned into an Action<WWW> and an
			// Action<float> that FileSystem.LoadPacket receives.
			Action<UnityEngine.WWW> finished_fun = (Action<UnityEngine.WWW>)ToLua.CheckDelegate<Action<UnityEngine.WWW>>(L, 3);
			Action<float> progress_fun = (Action<float>)ToLua.CheckDelegate<Action<float>>(L, 4);
			FileSystem.PathType o = FileSystem.LoadPacket(pt, path, finished_fun, progress_fun);
			// The PathType returned by LoadPacket is pushed back to Lua as the only result.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuildLocalWWWUrl(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			string o = FileSystem.BuildLocalWWWUrl(path);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DynPath(IntPtr L)
	{
		try
		{
			// DynPath is static, so no instance is read from the stack; the string is pushed as
			// the single result.
			LuaDLL.lua_pushstring(L, FileSystem.DynPath);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NormalPath(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, FileSystem.NormalPath);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
