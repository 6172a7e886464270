// Stand-in for NGUI's UIScrollView: a panel's content that drags move; here it holds its panel and the
// notification type the game's scroll view hands to Lua.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}
