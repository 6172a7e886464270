/*
 * Pool that hands out LinkBuff objects through New and takes them back through Remove.
 */
namespace MibeVio
{
	public interface IBuffPool
	{
		LinkBuff New();

		void Remove(LinkBuff buf);
	}
}
