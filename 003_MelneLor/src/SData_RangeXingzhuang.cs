/*
 * Deserializes precomputed range shapes from RangeXingzhuang.bytes in the bsv packet once, at
 * construction, with no error handling. It then answers lookups by index, shape, row mode and
 * direction.
 */
using System.IO;

public class SData_RangeXingzhuang : MonoEX.Singleton<SData_RangeXingzhuang>
{
    private RangeXingzhuangInfo m_RangeXingzhuangInfo;

    public SData_RangeXingzhuang()
    {
        Packet packet = Packet.GetPacket("bsv");
        byte[] bytes = packet.LoadBytes("RangeXingzhuang.bytes");
        using (var ms = PrivaLix.Create<MemoryStream>(new MemoryStream(bytes)))
        {
            m_RangeXingzhuangInfo = PrivaLix.Create<RangeXingzhuangInfo>(new RangeXingzhuangInfo());
            m_RangeXingzhuangInfo.Deserialize(ms);
        }
    }

    public RangeShape Get(byte spidx, XingzhuangEnum shape, bool isDanHang,
        AIDirection dir)
    {
        // Circular shapes ignore dir and always use direction slot 0.
        var x = m_RangeXingzhuangInfo.Shapes[spidx][shape][
            (byte) (isDanHang ? XingzhuangRankEnum.DanHang : XingzhuangRankEnum.MultiRow),
            shape == XingzhuangEnum.Circular ? 0 : (byte) dir];

        return x;
    }
}
