/*
 * Forwards a string from the Test method to the DebugSomething singleton's DoSomething.
 */
using UnityEngine;
using System;
using LuaInterface;
using MonoEX;

public class TestExecute : MonoBehaviour
{
    void start()
    {
    }
    public void Test(string str)
    {
        MonoEX.SingletonAuto<DebugSomething>.Single.DoSomething(str);
    }
}
