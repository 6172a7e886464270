/*
 * Holds one audio ID; the default value is ID 0.
 */
namespace MelneLor
{
	public struct AudioResources
	{
		public int AudioID;
	}
}
