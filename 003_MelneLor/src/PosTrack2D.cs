using UnityEngine;

/// <summary>
/// Keeps a 2D (UI) object over a 3D object: the 3D point, raised by YOffset3D, is seen by Camera3D and
/// placed at the same screen point under Camera2D. A flat track keeps the 2D object's own depth; a true 3D
/// track takes the depth of the 3D point.
/// </summary>
public class PosTrack2D
{
    public GameObject Obj2D;
    public GameObject Obj3D;
    public float YOffset3D;
    public Camera Camera3D;
    public Camera Camera2D;
    public bool IsTrue3D;

    public bool UpdatePos()
    {
        if (Obj2D == null || Obj3D == null)
            return false;
        Vector3 screen = Camera3D.WorldToScreenPoint(Obj3D.transform.position + new Vector3(0f, YOffset3D, 0f));
        if (!IsTrue3D)
            screen.z = Camera2D.WorldToScreenPoint(Obj2D.transform.position).z;
        Obj2D.transform.position = Camera2D.ScreenToWorldPoint(screen);
        return true;
    }
}
