/*
 * Static pass-through helpers over System.IntPtr, each forwarding to the matching IntPtr member so
 * a scripting binding can call them as plain functions; Zero returns the null pointer value.
 */
using System;

/// <summary>
/// IntPtr 可以用于访问内存中的对象
/// </summary>
public class IntPtrClass
{
	public static IntPtr Zero()
	{
		return IntPtr.Zero;
	}

	public static Type GetType(IntPtr intP)
	{
		return intP.GetType();
	}

	public static int ToInt32(IntPtr intP)
	{
		return intP.ToInt32();
	}

	public static long ToInt64(IntPtr intP)
	{
		return intP.ToInt64();
	}

	public static string ToString(IntPtr intP)
	{
		return intP.ToString();
	}

	public static int GetHashCode(IntPtr intP)
	{
		return intP.GetHashCode();
	}

	public static bool Equalsss(IntPtr intP, IntPtr intP2)
	{
		return intP.Equals(intP2);
	}
}
