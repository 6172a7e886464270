/*
 * Builds an outgoing packet by writing a header into an in-memory stream at construction; callers
 * then append the body through Writer and call Serialize to get the bytes. Release closes both,
 * then drops the stream and Writer.
 */
using System.Collections.Generic;

namespace SynData
{
    //命令ID，发送者，接收者，命令状态
    public class SendPacket
    {
        public ushort Id;
        private System.IO.MemoryStream stream;
        public System.IO.BinaryWriter Writer;
        
        public ushort Src;//发送者指向接受者
        public ushort Dst;//接收者指向发送

        public byte Status;//命令状态
        //给逻辑接口 发送此消息的都是上行消息

        public List<byte[]> colStream = new List<byte[]>();

        public SendPacket(ushort id, ushort L_src, ushort L_dst,byte L_status)
        {
            Id = id;
            Src = L_src;
            Dst = L_dst;
            Status = L_status;
            stream = new System.IO.MemoryStream();
            Writer = new System.IO.BinaryWriter(stream);
            // The header goes out as Src, Status, Dst, Id, not in field order: 2 + 1 + 2 + 2 = 7
            // bytes, so body data written next starts at offset 7.
            Writer.Write(Src);
            Writer.Write(Status);
            Writer.Write(Dst);
            Writer.Write(Id);               
        }
        //序列化
        public byte[] Serialize()
        {
            byte[] L_data = null;
            // Calling only Close keeps the stream reference, and MemoryStream.ToArray still works
            // on a closed stream, so the bytes remain available.
            if (stream != null)
            {
                // Returns a copy of the written bytes only; null once Release has run.
                L_data = stream.ToArray();
            }
            return L_data;
        }
        //资源回收

        public void Close()
        {
            if (stream != null)
                stream.Close();
            if (Writer != null)
                Writer.Close();
         
        }
        public void Release()
        {
            Close();
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
            if (Writer != null)
            {
                // Using Writer after Release now throws a NullReferenceException instead of
                // writing into a disposed stream.
                Writer = null;
            }
         
        }

    }
}
