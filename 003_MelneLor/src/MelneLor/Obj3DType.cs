namespace MelneLor
{
	/// <summary>
	/// The kind of a 3D object actor (DrawObj3D), under the names its users give the values.
	/// </summary>
	public enum Obj3DType : int
	{
		F52CE = 0,
		F99D5 = 1,
		FE70 = 2,
		FF4FD = 3,
		FBC7 = 4,
		F3C04 = 5,
		F6998 = 6,
		F8062 = 7,
		FC769 = 8,
	}
}
