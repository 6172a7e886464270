/*
 * Registers packet encoder component types by name and implements a binary encoder for a fixed
 * 21-byte outer header: a 4-byte total length, an 8-byte serial number, an 8-byte lid and a 1-byte
 * route flag. Reg records a type and Create attaches it to a GameObject at most once.
 * EncoderExternal writes the header into a pooled buffer and sets the length to header plus
 * payload. DecoderExternal returns null while more bytes are needed, false for an impossible
 * length, and true once header and payload are consumed.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace MibeVio {

	public abstract class PacketEncoder : MonoBehaviour {
		static Dictionary<string, Type> m_PacketEncoders = MemoryManage.Create(new Dictionary<string, Type> ());
		public static void Reg(string name, Type encoderType) {
			if (!typeof(PacketEncoder).IsAssignableFrom (encoderType)) {
				Debug.LogError (string.Format ("not a valid packet encoder [{0}]", encoderType.Name));
				return;
			}
			// Dictionary.Add throws if the same name is registered twice.
			m_PacketEncoders.Add (name, encoderType);
		}
		public static void Create(GameObject obj, string name) {
			if (!m_PacketEncoders.ContainsKey (name)) {
				Debug.LogError (string.Format ("nonexistent packet encoder [{0}]", name));
				return;
			}
			Type type = m_PacketEncoders [name];
			Component c = obj.GetComponent (type);
			// An encoder of this type already on the object is kept and no second one is added.
			if (c != null) {
				return;
			}
			obj.AddComponent (type);

		}

		public abstract LinkBuff EncoderExternal (ulong serialNumber, ulong lid, byte routeFlag, int nmlen);
		public abstract bool? DecoderExternal (BigLinkBuff buff, out ulong serialNumber, out ulong lid, out byte routeFlag);
	}

	public class PacketEncoder_Bin : PacketEncoder{
		public const string TypeName = "Bin";

		private const int InternalHeadSize = 25;
		private const int ExternalHeadSize = 21;

		public override LinkBuff EncoderExternal (ulong serialNumber, ulong lid, byte routeFlag, int nmlen) {
			LinkBuff buff = NSSingletonAuto<BuffPool>.Single.New();
			byte [] tempBuff = buff.GetBuf ();
			m_ByteArray.Reset (tempBuff);
			// Zero holds the place of the length, which is only known after the other fields are
			// written.
			m_ByteArray.Write (0u);
			m_ByteArray.Write (serialNumber);
			m_ByteArray.Write (lid);
			m_ByteArray.Write (routeFlag);

			int len = m_ByteArray.Length;
			m_ByteArray.Reset (tempBuff);
			// The stored length covers header and payload, e.g. nmlen 100 gives 21 + 100 = 121.
			m_ByteArray.Write ((uint)(len + nmlen));

			buff.Append (len);
			return buff;
		}
		ByteArray m_ByteArray = MemoryManage.Create(new ByteArray());
		public override bool? DecoderExternal (BigLinkBuff buff, out ulong serialNumber, out ulong lid, out byte routeFlag) {
			// Out values must be set before the early returns; lid defaults to ulong.MaxValue.
			serialNumber = 0;
			lid = ulong.MaxValue;
			routeFlag = 0;
			uint nmLen;
			// Not even four bytes buffered yet, so wait for more data.
			if(!buff.PeekU32(out nmLen)) {
				return null;
			};
			if (nmLen > NetModelPublic.RecvBuff.Length) {
				Debug.LogWarning ("packet is too long when the decoder internal!");
				return false;
			}
			if (nmLen < ExternalHeadSize) {
				Debug.LogWarning ("packet is too short when the decoder internal!");
				return false;
			}
			// Length is valid but the whole packet has not arrived, so nothing is consumed yet.
			if (buff.ReadSize < nmLen) {
				return null;
			}

			buff.Read(ExternalHeadSize);

			// Header fields are parsed from the shared NetModelPublic.RecvBuff after the header
			// read.
			m_ByteArray.Reset (NetModelPublic.RecvBuff);

			m_ByteArray.ReadUInt (out nmLen);
			m_ByteArray.ReadUInt64 (out serialNumber);
			m_ByteArray.ReadUInt64 (out lid);
			m_ByteArray.ReadByte (out routeFlag);

			// Consumes the payload, e.g. nmLen 121 reads 100 more bytes.
			buff.Read ((int) (nmLen - ExternalHeadSize));

			return true;
		}
	}
}
