/*
 * Frames messages as a one-byte type tag, a header, then a length-prefixed body, all written with
 * ByteArray. Tags: '_' plain JSON, '@' LZMA-compressed JSON, '*' raw bytes, '$' compressed raw
 * bytes. The external header is flag byte, uint num and uid string; the inside header is uint sid,
 * uint num and uid. Both formats share DecodeBody.
 */
using System.Text;

namespace MonoEX
{
	public class HttpNM
	{
		/// <summary>
		/// Body is a JSON map whose "ret" is the error code as a decimal string, with an empty uid
		/// and flag 0.
		/// </summary>
		public static byte[] ErrorNMBin (HttpErrorCode errorNo)
		{
			QK_JsonValue_Map errorMsg = new QK_JsonValue_Map ();
			errorMsg.addStrValue ("ret", ((int)errorNo).ToString ());
			byte[] result;
			EncodedExternal (string.Empty, errorMsg, (byte)0, out result, 0);
			return result;
		}

		public static bool EncodedExternal (string uid, QK_JsonValue_Map msg, byte flag, out byte[] buff, uint num = 0)
		{
			byte[] jsonBytes = Encoding.UTF8.GetBytes (msg.ToString ());
			// Only bodies over 512 bytes are compressed: 600 bytes get '@', while exactly 512 stay
			// '_'.
			bool compress = jsonBytes.Length > 512;
			ByteArray writer = new ByteArray ();
			writer.WriteByte (compress ? (byte)'@' : (byte)'_');
			writer.WriteByte (flag);
			writer.WriteUInt (num);
			writer.WriteString (uid);
			if (compress) {
				writer.WriteBytes (LZMA.Compress (jsonBytes, 0, jsonBytes.Length, 0));
			} else {
				writer.WriteBytes (jsonBytes);
			}
			buff = writer.ToBytes ();
			return true;
		}

		public static bool EncodedExternal (string uid, byte[] msg, int index, int len, byte flag, out byte[] buff, uint num = 0)
		{
			bool compress = len > 512;
			ByteArray writer = new ByteArray ();
			writer.WriteByte (compress ? (byte)'$' : (byte)'*');
			writer.WriteByte (flag);
			writer.WriteUInt (num);
			writer.WriteString (uid);
			if (compress) {
				writer.WriteBytes (LZMA.Compress (msg, index, len, 0));
			} else {
				writer.WriteBytes (msg, index, len);
			}
			buff = writer.ToBytes ();
			return true;
		}

		public static bool DecodeExternal (byte[] buff, out string uid, out byte[] msg, out QK_JsonValue_Map jsonDoc, out uint num, out byte flag)
		{
			msg = null;
			jsonDoc = null;
			num = 0;
			flag = 0;
			uid = null;
			if (buff.Length < 1) {
				return false;
			}
			// The reader skips the tag byte, which is passed to DecodeBody separately.
			ByteArray reader = new ByteArray (buff, 1, buff.Length - 1);
			if (!reader.ReadByte (out flag)) {
				return false;
			}
			if (!reader.ReadUInt (out num)) {
				return false;
			}
			if (!reader.ReadString (out uid)) {
				return false;
			}
			return DecodeBody ((char)buff [0], reader, out msg, out jsonDoc);
		}

		public static bool DecodeInside (byte[] buff, out uint sid, out string uid, out byte[] msg, out QK_JsonValue_Map jsonDoc, out uint num)
		{
			// Reads sid, num and uid in the order EncodedInside writes them.
			ByteArray reader = new ByteArray (buff, 1, buff.Length - 1);
			reader.ReadUInt (out sid);
			reader.ReadUInt (out num);
			reader.ReadString (out uid);
			return DecodeBody ((char)buff [0], reader, out msg, out jsonDoc);
		}

		/// <summary>
		/// Unknown tags return false; for any known tag, exactly one of msg or jsonDoc is set.
		/// </summary>
		private static bool DecodeBody (char type, ByteArray reader, out byte[] msg, out QK_JsonValue_Map jsonDoc)
		{
			msg = null;
			jsonDoc = null;
			byte[] body;
			switch (type) {
			case '*':
				reader.ReadBytes (out msg);
				return true;
			case '_':
				reader.ReadBytes (out body);
				jsonDoc = new QK_JsonValue_Map ();
				jsonDoc.Parse (Encoding.UTF8.GetString (body));
				return true;
			case '$':
				reader.ReadBytes (out body);
				msg = LZMA.Decompress (body, 0);
				return true;
			case '@':
				reader.ReadBytes (out body);
				byte[] unpacked = LZMA.Decompress (body, 0);
				string json = Encoding.UTF8.GetString (unpacked);
				jsonDoc = new QK_JsonValue_Map ();
				jsonDoc.Parse (json);
				return true;
			default:
				return false;
			}
		}

		public static bool EncodedInside (uint sid, string uid, QK_JsonValue_Map msg, out byte[] buff, uint num = 0)
		{
			byte[] jsonBytes = Encoding.UTF8.GetBytes (msg.ToString ());
			bool compress = jsonBytes.Length > 512;
			ByteArray writer = new ByteArray ();
			writer.WriteByte (compress ? (byte)'@' : (byte)'_');
			writer.WriteUInt (sid);
			writer.WriteUInt (num);
			writer.WriteString (uid);
			if (compress) {
				writer.WriteBytes (LZMA.Compress (jsonBytes, 0, jsonBytes.Length, 0));
			} else {
				writer.WriteBytes (jsonBytes);
			}
			buff = writer.ToBytes ();
			return true;
		}

		public static bool EncodedInside (uint sid, string uid, byte[] msg, int index, int len, out byte[] buff, uint num = 0)
		{
			bool compress = len > 512;
			ByteArray writer = new ByteArray ();
			writer.WriteByte (compress ? (byte)'$' : (byte)'*');
			writer.WriteUInt (sid);
			writer.WriteUInt (num);
			writer.WriteString (uid);
			if (compress) {
				writer.WriteBytes (LZMA.Compress (msg, index, len, 0));
			} else {
				writer.WriteBytes (msg, index, len);
			}
			buff = writer.ToBytes ();
			return true;
		}
	}
}
