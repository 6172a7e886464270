using System.Collections.Generic;
using System.IO;

/// <summary>
/// Army layouts of the formations, one TacticalDeployment per layout name (ZhenfaInfo.ZhenfaBuzhi),
/// deserialized on first use from &lt;name&gt;.bytes in the "bsv" packet and kept. A name with no file
/// gives null.
/// </summary>
public class SData_TacticalDeployment
{
    private Dictionary<string, TacticalDeployment> m_Data = PrivaLix.Create<Dictionary<string, TacticalDeployment>>(new Dictionary<string, TacticalDeployment>());

    public TacticalDeployment Get(string name)
    {
        TacticalDeployment td;
        if (m_Data.TryGetValue(name, out td))
        {
            return td;
        }
        byte[] bytes = Packet.GetPacket("bsv").LoadBytes(name + ".bytes");
        if (bytes == null)
        {
            return null;
        }
        using (var ms = PrivaLix.Create<MemoryStream>(new MemoryStream(bytes)))
        {
            td = PrivaLix.Create<TacticalDeployment>(new TacticalDeployment());
            td.Deserialize(ms);
        }
        m_Data.Add(name, td);
        return td;
    }
}
