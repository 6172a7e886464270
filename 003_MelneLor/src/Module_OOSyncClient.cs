/*
 * Startup step that creates the three sync singletons and finishes in the same frame.
 */
using MonoEX;
using OOSync;
using System.Collections;

public class Module_OOSyncClient : IModule
{
	public IEnumerator Init()
	{
		Singleton<OOSyncClient>.AutoInstance();
		Singleton<ActivePushSync>.AutoInstance();
		Singleton<FightPushSync>.AutoInstance();
		yield break;
	}
}
