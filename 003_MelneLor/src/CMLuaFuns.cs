/// <summary>
/// Holds two Lua references; Destroy unrefs each positive one and zeroes it, so repeats do nothing.
/// </summary>
public class CMLuaFuns
{
	public int UpdateRef;

	public int ClassRef;

	public string cmName = string.Empty;

	public void Destroy(LuaInterface.LuaState lua)
	{
		if (UpdateRef > 0)
		{
			lua.LuaUnRef(UpdateRef);
			UpdateRef = 0;
		}
		if (ClassRef > 0)
		{
			lua.LuaUnRef(ClassRef);
			ClassRef = 0;
		}
	}
}
