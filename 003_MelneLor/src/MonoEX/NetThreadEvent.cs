/*
 * Two plain holders, each pairing an action string with a parameter object.
 */
namespace MonoEX
{
	 class NetThreadEvent
	{
		public string action;
		public object param;
	}
	 class NetThreadEventBackUp
	{
		public string action;
		public object param;
	}


}
