/*
 * Startup step that creates WndConfig from the rom_share packet and keeps it across scene loads.
 */
using System.Collections;
using UnityEngine;

public class Module_NGui : IModule
{
	public IEnumerator Init()
	{
        GameObject obj = GameObjectExtension.InstantiateFromPacket("rom_share", "WndConfig", null);
        GameObject.DontDestroyOnLoad(obj);
        yield break;
	}
}
