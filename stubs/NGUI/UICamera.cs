// Stand-in for NGUI's UICamera: the event side of the UI. Notify sends an event message (OnClick, OnPress, ...)
// to the components of an object; Raycast finds the top widget with a collider under a screen point; the static
// current* fields describe the touch being handled. It carries the game's own addition: while SpecialObj is set,
// a FunName message goes to SpecialObj only (the tutorial's gate).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();
    public delegate void OnCustomInput();
    public delegate void OnSchemeChange();
    public delegate void MoveDelegate(Vector2 delta);
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate bool GetKeyStateFunc(KeyCode key);
    public delegate float GetAxisFunc(string name);
    public delegate bool GetAnyKeyFunc();
    public delegate int GetTouchCountCallback();
    public delegate MouseOrTouch GetTouchCallback(int index);

    /// One pointer: where it is and which objects it is over, pressing, dragging.
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public GameObject last;
    }

    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static GameObject hoveredObject;
    public static Vector3 lastWorldPosition;

    /// The game's addition: the only object that receives FunName messages while set.
    public static GameObject SpecialObj;
    public static string FunName = string.Empty;

    /// The ray from the current camera through the current touch.
    public static Ray currentRay
    {
        get
        {
            if (currentCamera == null || currentTouch == null) return new Ray();
            return currentCamera.ScreenPointToRay(currentTouch.pos);
        }
    }

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    /// Sends the event message to the components of go (the engine stand-in's SendMessage).
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (SpecialObj != null && !string.IsNullOrEmpty(FunName) && funcName == FunName && go != SpecialObj) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// Finds the widget with a collider under the screen point; sets hoveredObject and lastWorldPosition.
    public static bool Raycast(Vector3 inPos)
    {
        Vector3 world;
        GameObject hit = HitTest(inPos, out world);
        hoveredObject = hit;
        if (hit != null) lastWorldPosition = world;
        return hit != null;
    }

    /// Same as Raycast(Vector3), for a touch: the hit becomes touch.current.
    public static void Raycast(MouseOrTouch touch)
    {
        Raycast((Vector3)touch.pos);
        touch.current = hoveredObject;
    }

    /// Highest-depth enabled widget that has a collider and whose rectangle, seen through the UI camera, holds the point.
    static GameObject HitTest(Vector3 screenPos, out Vector3 worldPos)
    {
        worldPos = Vector3.zero;
        Camera cam = currentCamera;
        UIWidget best = null;
        foreach (UIWidget w in UIWidget.list)
        {
            if (w == null || !w.isActiveAndEnabled) continue;
            Collider col = w.GetComponent<Collider>();
            if (col == null || !col.enabled) continue;
            Vector3[] c = w.worldCorners;
            Vector3 a = cam != null ? cam.WorldToScreenPoint(c[0]) : c[0];
            Vector3 b = cam != null ? cam.WorldToScreenPoint(c[2]) : c[2];
            if (screenPos.x < Mathf.Min(a.x, b.x) || screenPos.x > Mathf.Max(a.x, b.x)) continue;
            if (screenPos.y < Mathf.Min(a.y, b.y) || screenPos.y > Mathf.Max(a.y, b.y)) continue;
            if (best == null || w.depth >= best.depth) best = w;
        }
        if (best == null) return null;
        worldPos = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, cam.WorldToScreenPoint(best.transform.position).z)) : screenPos;
        return best.gameObject;
    }
}
