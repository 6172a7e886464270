/*
 * Forwards animation event calls to the static OnCallEvent handler, passing the GameObject and the
 * event name; nothing happens when no handler is set.
 */
using System;
using UnityEngine;


[AddComponentMenu("QK/Event/AnimationEventsTrigger")]
public class AnimationEventsTrigger : MonoBehaviour
{
    //事件触发
    public static Action<GameObject, string> OnCallEvent = null;

    private void CallEvent( string evtName)
    {
        if (OnCallEvent != null)
        {
            OnCallEvent(gameObject, evtName);
        }
    }
}
