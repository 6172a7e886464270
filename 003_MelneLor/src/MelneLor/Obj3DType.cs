namespace MelneLor
{
	/// <summary>
	/// Type0 to Type8 equal their numbers 0 to 8.
	/// </summary>
	public enum Obj3DType : int
	{
		Type0 = 0,
		Type1 = 1,
		Type2 = 2,
		Type3 = 3,
		Type4 = 4,
		Type5 = 5,
		Type6 = 6,
		Type7 = 7,
		Type8 = 8,
	}
}
