/// <summary>
/// The game's scroll view, with its own drag notification type (the one Lua functions are bound to).
/// </summary>
public class QKUIScrollView : UIScrollView
{
    public new delegate void OnDragNotification();
}
