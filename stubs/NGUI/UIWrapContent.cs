// Stand-in for NGUI's UIWrapContent: the few children of a scroll view that are reused for a long list; on start
// each child is handed to onInitializeItem with its child index and its index in the list.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public OnInitializeItem onInitializeItem;

    void Start()
    {
        if (onInitializeItem == null) return;
        for (int i = 0; i < transform.childCount; ++i)
            onInitializeItem(transform.GetChild(i).gameObject, i, i);
    }
}
