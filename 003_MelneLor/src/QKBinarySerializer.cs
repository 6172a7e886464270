/*
 * Converts IQKBinary objects to and from bytes. Each type reads and writes its own fields through
 * FillWithBinary and WriteToBinary; these helpers only supply the object, reader, writer or
 * in-memory stream around those calls.
 */
using System.IO;

/// <summary>
/// Binary序列化辅助类
/// </summary>
public static class QKBinarySerializer
{
    public static T Deserialize<T>(BinaryReader reader) where T : IQKBinary, new()
    {
        // The new() constraint lets a blank instance be built here before its fields are read from
        // the stream.
        T t = new T();
        t.FillWithBinary(reader);
        return t;
    }

    public static void Serialize<T>(BinaryWriter writer, T t) where T : IQKBinary, new()
    {
        t.WriteToBinary(writer);
    }

    public static T Deserialize<T>(byte[] bytes) where T : IQKBinary, new()
    {
        using (MemoryStream stream = new MemoryStream(bytes))
        {
            using (BinaryReader reader = new BinaryReader(stream))
            {
                return Deserialize<T>(reader);
            }
        }
    }

    public static byte[] Serialize<T>(T t) where T : IQKBinary, new()
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                Serialize<T>(writer, t);
                return stream.ToArray();
            }
        }
    }
}
