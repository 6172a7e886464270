/// <summary>
/// The script source the Lua loader reads from; while it is null, scripts come from LuaState's
/// folder.
/// </summary>
public static class LuaCodeCache
{
    public static ILuaCodeCache Single = null;
}
