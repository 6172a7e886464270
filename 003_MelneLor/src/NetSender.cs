using System.IO;

/// <summary>
/// Sends the local player's moves to the guild-war UDP server: opcode UploadPosition, then yaw, x, y,
/// z and speed (floats), the layout FightUdpNet reads back for SelfMoveOpt.
/// </summary>
public class NetSender
{
    private static NetSender mSingle = null;

    public static NetSender Single
    {
        get
        {
            if (mSingle == null)
                mSingle = new NetSender();
            return mSingle;
        }
    }

    public void SendWalk(ClsMoveInfo info)
    {
        using (MemoryStream ms = new MemoryStream())
        using (BinaryWriter bw = new BinaryWriter(ms))
        {
            bw.Write((ushort)FightLibrary.UdpMessageType.UploadPosition);
            bw.Write(info.yaw);
            bw.Write(info.pos.x);
            bw.Write(info.pos.y);
            bw.Write(info.pos.z);
            bw.Write(info.speed);
            bw.Flush();
            FightUdpNet.Send(ms.ToArray());
        }
    }
}
