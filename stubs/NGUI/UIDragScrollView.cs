// Stand-in for NGUI's UIDragScrollView: ties an item to the scroll view that its drags move.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
