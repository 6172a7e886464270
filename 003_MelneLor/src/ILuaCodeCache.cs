/// <summary>
/// Where Lua scripts are read from by name (a path such as "a/b/foo.lua").
/// </summary>
public interface ILuaCodeCache
{
    string GetCodeContent(string path);

    byte[] GetCodeBytes(string path);
}
