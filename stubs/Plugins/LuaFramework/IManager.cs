// Stand-in for the LuaFramework's IManager: the mark of a manager component.
public interface IManager
{
}
