using System;

namespace MelneLor
{
	/// <summary>
	/// Direction maths of the fight's display.
	/// </summary>
	public static class DataMath
	{
		/// <summary>
		/// Angle of the direction (x, z), counter-clockwise from +x, in radians from 0 up to 2π.
		/// </summary>
		public static float GetHeadAngle(float x, float z)
		{
			float angle = (float)Math.Atan2(z, x);
			if (angle < 0)
			{
				angle += DoubleMath.PI * 2;
			}
			return angle;
		}
	}
}
