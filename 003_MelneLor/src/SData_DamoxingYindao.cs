using System.IO;

/// <summary>
/// Guide lines of large models, deserialized from DamoxingYindao.bytes in the "bsv" packet
/// (DamoxingYindaoInfo's binary layout).
/// </summary>
public class SData_DamoxingYindao : MonoEX.Singleton<SData_DamoxingYindao>
{
    private DamoxingYindaoInfo m_Info;

    public SData_DamoxingYindao()
    {
        // As with SData_RangeXingzhuang, a missing packet or file throws out of the constructor.
        Packet packet = Packet.GetPacket("bsv");
        byte[] bytes = packet.LoadBytes("DamoxingYindao.bytes");
        using (var ms = PrivaLix.Create<MemoryStream>(new MemoryStream(bytes)))
        {
            m_Info = PrivaLix.Create<DamoxingYindaoInfo>(new DamoxingYindaoInfo());
            m_Info.Deserialize(ms);
        }
    }

    public DamoxingYindaoInfo.Offset[] GetBody(int size, int danShuang)
    {
        return m_Info.GetBody(size, danShuang);
    }

    public DamoxingYindaoInfo.Offset[] GetMoveGuideOffset(int size, int danShuang, int ydCode)
    {
        return m_Info.GetMoveGuideOffset(size, danShuang, ydCode);
    }
}
