/*
 * Loader outcome; None is 0, the default, and Success and Exception are 1 and 2.
 */
namespace MibeVio
{
	public enum LoaderResult : int
	{
		None = 0,
		Success = 1,
		Exception = 2,
	}
}
