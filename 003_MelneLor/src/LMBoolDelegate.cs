/*
 * Holds a GameObject, a UIEventListener bool callback, a button path and an LMButtonEvt, stored as
 * given.
 */
using UnityEngine;

class LMBoolDelegate
{
    public GameObject go;
    public UIEventListener.BoolDelegate dele;
    public string btnPath;
    public LMButtonEvt bEvt;

    public LMBoolDelegate(GameObject g, UIEventListener.BoolDelegate d, string bPath, LMButtonEvt Evt)
    {
        go = g;
        dele = d;
        btnPath = bPath;
        bEvt = Evt;
    }
}
