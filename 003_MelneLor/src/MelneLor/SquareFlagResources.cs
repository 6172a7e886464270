/*
 * Holds one byte colour index for a square flag.
 */
namespace MelneLor
{
	public struct SquareFlagResources
	{
		public byte FlogColorIndex;
	}
}
