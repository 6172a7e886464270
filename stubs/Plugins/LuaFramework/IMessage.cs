// Stand-in for the LuaFramework's (PureMVC-style) IMessage: a message's name, body and type.
public interface IMessage
{
    string Name { get; }
    object Body { get; set; }
    string Type { get; set; }
    string ToString();
}
