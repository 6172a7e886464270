namespace MelneLor
{
	/// <summary>
	/// Angle constants of the fight's direction maths (angles in radians, as float).
	/// </summary>
	public static class DoubleMath
	{
		public const float PI = (float)System.Math.PI;
	}
}
