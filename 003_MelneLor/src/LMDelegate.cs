/*
 * Same shape as LMBoolDelegate, but stores a UIEventListener VoidDelegate in place of a
 * BoolDelegate.
 */
using UnityEngine;

class LMDelegate
{
    public GameObject go;
    public UIEventListener.VoidDelegate dele;
    public string btnPath;
    public LMButtonEvt bEvt;

    public LMDelegate(GameObject g, UIEventListener.VoidDelegate d, string bPath, LMButtonEvt Evt)
    {
        go = g;
        dele = d;
        btnPath = bPath;
        bEvt = Evt;
    }
}
