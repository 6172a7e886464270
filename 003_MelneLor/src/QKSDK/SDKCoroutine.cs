/*
 * Runs coroutines on one MonoBehaviour that AutoInit stores, SDKInstance in the shown code. Before
 * AutoInit, StartCoroutine and StopCoroutine do nothing, so a coroutine started too early never
 * runs.
 */
using UnityEngine;
using System.Collections;

namespace QKSDK {
    /// <summary>
    /// 协同助手
    /// </summary>
    internal class SDKCoroutine {
        private static MonoBehaviour mMonoBehaviour = null;

        public static void AutoInit(MonoBehaviour mono) {
            mMonoBehaviour = mono;
        }


        public static void StartCoroutine(IEnumerator it) {
            if (null != mMonoBehaviour) {
                mMonoBehaviour.StartCoroutine(it);
            }
        }


        public static void StopCoroutine(IEnumerator it) {
            if (null != mMonoBehaviour) {
                mMonoBehaviour.StopCoroutine(it);
            }
        }
    }
}
