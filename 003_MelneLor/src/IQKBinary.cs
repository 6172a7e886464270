/*
 * Binary round trip: write state with a BinaryWriter and refill it from a BinaryReader, so both
 * methods must handle the fields in the same order.
 */
using System.IO;

public interface IQKBinary
{
	void WriteToBinary(BinaryWriter writer);

	void FillWithBinary(BinaryReader reader);
}
