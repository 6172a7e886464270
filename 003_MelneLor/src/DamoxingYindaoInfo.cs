/*
 * Stores guide-line offsets for a large model as a four-level jagged array (Data), using a compact
 * binary format. Serialize writes only Data: a version byte, then before each level a one-byte
 * length, and then every offset as two Int16 values. Deserialize reads that layout back, then
 * builds Body, which holds one offset list per [j][k] pair. Callers read Data through
 * GetMoveGuideOffset and Body through GetBody.
 */
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 巨人模型引导线序列化
/// </summary>
public class DamoxingYindaoInfo
{
	/// <summary>
	/// 数据
	/// 前－身体末端－奇偶脚－几何类型
	/// </summary>
	public Offset[][][][] Data;

	/// <summary>
	/// 数据
	/// 前－奇偶脚
	/// </summary>
	public Offset[][][] Body;

	
	public Offset[] GetMoveGuideOffset(int r, int danShuang, int ydCode)
	{
		// Unlike GetBody, the first index is shifted by one here.
		return Data[r+1][danShuang][ydCode];
	}
	public void Serialize(Stream out_stream)
	{
		using(var writer = PrivaLix.Create<BinaryWriter>(new BinaryWriter(out_stream)))
		{
			//版本1
			writer.Write((byte)1);

			//Data
			writer.Write((byte)Data.Length);
			for (int j = 0; j < Data.Length; j++)
			{
				var dj = Data[j];

				writer.Write((byte)dj.Length);
				for (int k = 0; k < dj.Length; k++)
				{
					var dk = dj[k];

					writer.Write((byte)dk.Length);
					for (int l = 0; l < dk.Length; l++)
					{
						var dl = dk[l];

						writer.Write((byte)dl.Length);
						for (int i = 0; i < dl.Length; i++)
						{
							var yd = dl[i];
							// Each offset takes exactly four bytes: X, then Z.
							writer.Write(yd.offsetX);
							writer.Write(yd.offsetZ);
						}
					}
				}
			}
		}
	}
	public Offset[] GetBody(int r, int danShuang)
	{
		return Body[r][danShuang];
	}
	public void Deserialize(Stream in_stream)
	{
		using (var reader = PrivaLix.Create<BinaryReader>(new BinaryReader(in_stream)))
		{
			//版本1
			byte version = reader.ReadByte();

			//Data
			byte dataLen = reader.ReadByte();
			// Arrays are sized from the length bytes as they are read, so the input must follow
			// Serialize's nesting order exactly.
			Data = PrivaLix.Create<Offset[][][][]>(new Offset[dataLen][][][]);
			for (int j = 0; j < Data.Length; j++)
			{
				var header1Len = reader.ReadByte();
				var array2 = Data[j] = PrivaLix.Create<Offset[][][]>(new Offset[header1Len][][]);
				for (int k = 0; k < array2.Length; k++)
				{
					var header2Len = reader.ReadByte();
					var array3 = array2[k] = PrivaLix.Create<Offset[][]>(new Offset[header2Len][]);
					for (int l = 0; l < array3.Length; l++)
					{
						var header3Len = reader.ReadByte();
						var array4 = array3[l] = PrivaLix.Create<Offset[]>(new Offset[header3Len]);
						for (int i = 0; i < array4.Length; i++)
						{
							var o = array4[i] = PrivaLix.Create<Offset>(new Offset());
							o.offsetX = reader.ReadInt16();
							o.offsetZ = reader.ReadInt16();
						}
					}
				}
			}

			//Body
			Body = PrivaLix.Create<Offset[][][]>(new Offset[Data.Length][][]);
			for (int j = 0; j < Body.Length; j++)
			{
				var dj = Data[j];
				var dBodyj = Body[j] = PrivaLix.Create<Offset[][]>(new Offset[dj.Length][]);
				for (int k = 0; k < dj.Length; k++)
				{
					var dk = dj[k];
					// Groups Z values by X, so each (X, Z) pair appears once however many [l]
					// entries repeat it. For example, (1,2), (1,2) and (1,3) become (1,2) and
					// (1,3).
					var bodyBuffer = new Dictionary<short, HashSet<short>>();
					for (int l = 0; l < dk.Length; l++)
					{
						var dl = dk[l];
						for (int i = 0; i < dl.Length; i++)
						{
							var yd = dl[i];
							if(!bodyBuffer.ContainsKey(yd.offsetX))
							{
								bodyBuffer.Add(yd.offsetX, PrivaLix.Create<HashSet<short>>(new HashSet<short>()));
							}
							bodyBuffer[yd.offsetX].Add(yd.offsetZ);
						}
					}

					var bodyArray = PrivaLix.Create<List<Offset>>(new List<Offset>());
					// The output order follows the dictionary and set enumeration order, not the
					// order in Data.
					foreach(var bodyX in bodyBuffer)
					{
						short x = bodyX.Key;
						foreach(short z in bodyX.Value)
						{
							bodyArray.Add(PrivaLix.Create<Offset>(new Offset(){offsetX = x, offsetZ = z}));
						}
					}
					dBodyj[k] = bodyArray.ToArray();
				}
			}
		}
	}

	public class Offset
	{
		public short offsetX;
		public short offsetZ;
	}
}
