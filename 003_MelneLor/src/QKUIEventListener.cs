/*
 * Relays the named messages a GameObject receives to delegate fields that other code assigns, so
 * any object can get handlers without a component of its own. Each message method checks its field
 * and, when it is set, calls it with this component's own gameObject first, followed by the
 * message's arguments. Get is the entry point: it reuses the object's listener or adds one, so all
 * callers on one object share the same fields.
 */
using UnityEngine;

/// <summary>
/// The game's event listener: turns the event messages an object receives (OnClick, OnPress, OnDrag,
/// OnDrop... and the game's own OnPixelClick, OnLinkClick, OnLongPress, OnPixelPress,
/// OnSelectionChange, OnWrapUpdateItem) into delegate calls.
/// </summary>
public class QKUIEventListener : MonoBehaviour
{
    /// <summary>
    /// Each delegate type matches the argument list of one or more messages below, with the
    /// receiving object put in front.
    /// </summary>
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate void StringDelegate(GameObject go, string str);
    public delegate void IntIntDelegate(GameObject go, int index, int realIndex);

    /// <summary>
    /// These are plain public fields, not events: assigning with = replaces a handler another
    /// caller set on the same object, while += chains them.
    /// </summary>
    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public VoidDelegate onPixelClick;
    public VoidDelegate onLinkClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public VoidDelegate onLongPress;
    public BoolDelegate onPixelPress;
    public StringDelegate onSelectionChange;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;
    public BoolDelegate onTooltip;
    public IntIntDelegate onWrapUpdateItem;

    /// <summary>
    /// When the field is unset, the message does nothing.
    /// </summary>
    void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPixelClick() { if (onPixelClick != null) onPixelClick(gameObject); }
    void OnLinkClick() { if (onLinkClick != null) onLinkClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnLongPress() { if (onLongPress != null) onLongPress(gameObject); }
    void OnPixelPress(bool isPressed) { if (onPixelPress != null) onPixelPress(gameObject, isPressed); }
    void OnSelectionChange(string item) { if (onSelectionChange != null) onSelectionChange(gameObject, item); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver() { if (onDragOver != null) onDragOver(gameObject); }
    void OnDragOut() { if (onDragOut != null) onDragOut(gameObject); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
    /// <summary>
    /// The first argument is still this listener's own object; the second is the object the message
    /// delivers, such as the one that was dropped.
    /// </summary>
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
    void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }
    void OnTooltip(bool show) { if (onTooltip != null) onTooltip(gameObject, show); }
    void OnWrapUpdateItem(int index, int realIndex) { if (onWrapUpdateItem != null) onWrapUpdateItem(gameObject, index, realIndex); }

    /// <summary>
    /// The object's listener, added when it has none.
    /// </summary>
    public static QKUIEventListener Get(GameObject go)
    {
        // A later Get on the same object finds the component added by the first call, so it
        // returns that listener instead of adding another.
        QKUIEventListener listener = go.GetComponent<QKUIEventListener>();
        if (listener == null) listener = go.AddComponent<QKUIEventListener>();
        return listener;
    }
}
