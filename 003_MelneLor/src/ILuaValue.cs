using LuaInterface;

/// <summary>
/// A value that pushes itself onto a Lua stack (LuaRoot.PushObject).
/// </summary>
public interface ILuaValue
{
    void Push(LuaState lua);
}
