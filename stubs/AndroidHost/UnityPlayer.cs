// Stand-in for Unity's Android player class com.unity3d.player.UnityPlayer: the static currentActivity that the
// game reads (SDKPackage, AndroidJNIiiiiclass, Clipboard). The player sets it from its settings at start.
using UnityEngine;

namespace AndroidHost
{
    [AndroidJavaStandIn("com.unity3d.player.UnityPlayer")]
    public class UnityPlayer
    {
        public static Context currentActivity;
    }
}
