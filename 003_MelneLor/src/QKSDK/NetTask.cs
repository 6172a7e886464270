using System;
using System.Collections;
using UnityEngine;

namespace QKSDK
{
    /// <summary>
    /// Runs a WWW request on the SDK's coroutine host and hands it to onFinish once it is done.
    /// </summary>
    internal static class NetTask
    {
        public static void AutoFinish(WWW www, Action<WWW> onFinish)
        {
            SDKCoroutine.StartCoroutine(Wait(www, onFinish));
        }

        private static IEnumerator Wait(WWW www, Action<WWW> onFinish)
        {
            yield return www;
            onFinish(www);
        }
    }
}
