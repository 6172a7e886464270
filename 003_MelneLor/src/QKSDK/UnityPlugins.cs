/*
 * Init sets the plugin list to a new object array, which is empty here.
 */
using UnityEngine;

namespace QKSDK {
    /// <summary>
    /// 将Unity的插件在此注册
    /// </summary>
    internal static class UnityPlugins {
        public static void Init() {
            mPlugins = new object[] {   
            };
        }

        private static object[] mPlugins = null;
    }
}
