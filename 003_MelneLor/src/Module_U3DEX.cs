/*
 * Startup coroutine that creates the table reader manager, waits one frame, hooks TimeLine.Update
 * into the game loop, then loads three packets.
 */
using MonoEX;
using System.Collections;
using System.Collections.Generic;

public class Module_U3DEX : IModule
{
	public IEnumerator Init()
	{
		MemoryManage.Create<TabReaderManage>(new TabReaderManage(MemoryManage.Create<U3dTabFactory>(new U3dTabFactory())));
		yield return null;
		GameLoop.RegUpdate(new System.Action(SingletonAuto<TimeLine>.Single.Update));
		{
			List<string> packs = MemoryManage.Create<List<string>>(new List<string>());
			packs.Add("packets");
			packs.Add("rom_upd");
            packs.Add("rom_share");

            PacketLoader packLoader = PacketLoader.BuildLoader(packs);
            // Init does not complete until the loader reports Ready, so anything waiting on this
            // coroutine resumes only after the packets are loaded.
            while (!packLoader.Ready)
            {
                yield return null;
            }
        }
	}
}
