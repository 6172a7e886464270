/*
 * Wraps a received byte array in a memory-backed reader and takes its leading 16-bit value as Id,
 * leaving Reader positioned right after it so callers read the rest of the body. Close shuts the
 * stream and reader, and Release also disposes and drops the stream.
 */
namespace SynData
{
    //命令ID
    public class ReceivePacket
    {
        public ushort Id;
        private System.IO.MemoryStream stream;
        public System.IO.BinaryReader Reader;


        public ReceivePacket(byte[] GData)
        {
            stream = new System.IO.MemoryStream(GData);
            Reader = new System.IO.BinaryReader(stream);
            // With fewer than two bytes, such as a one-byte array (1 - 0 = 1), nothing is read and
            // Id stays 0.
            if (Reader.BaseStream.Length - Reader.BaseStream.Position >= 2)
            {
                Id = Reader.ReadUInt16();
            }
        }
        //资源回收
        public void Close()
        {
            if (stream != null)
                stream.Close();
            if (Reader != null)
                Reader.Close();

        }
        public void Release()
        {
            Close();
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
          
        }
    }
}
