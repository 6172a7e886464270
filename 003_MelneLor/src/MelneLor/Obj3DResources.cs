/*
 * Holds only the Obj3DType of a 3D object.
 */
namespace MelneLor
{
	public struct Obj3DResources
	{
		public Obj3DType ObjType;
	}
}
