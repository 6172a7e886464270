/*
 * Holds one log endpoint's settings, with Ports kept as a semicolon-separated list from which
 * GetPort draws one entry at random.
 */
using System.Net.Sockets;

public struct LogPluginItem
{
    public string Address;
    public string Name;
    public string UserId;
    public string ZoneId;
    public string Ports;
    public int Level;
    public int GetPort()
    {
        string[] ss = Ports.Split(';');
        System.Random rd = MemoryManage.Create(new System.Random());
        // The upper bound of Next is exclusive, so for "9000;9001" index is 0 or 1; an empty or
        // non-numeric entry makes int.Parse throw.
        int index = rd.Next(0, ss.Length);
        return int.Parse(ss[index]);
    }
}
