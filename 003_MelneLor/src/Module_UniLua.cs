/*
 * Startup step that waits one frame and does nothing else.
 */
using System.Collections;
using System.Collections.Generic;


public class Module_UniLua : IModule
{
	public IEnumerator Init()
	{
        yield return null;
        
	}
}
