/*
 * Component base class that stores itself as the static Single when it is constructed.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : class
{
    protected MonoBehaviourSingleton()
    {
       
        // Each construction overwrites _Single, so Single points to the most recently built
        // instance. It is null if the subclass is not a T.
        _Single = this as T;
    }

    private static T _Single;

    public static T Single { get { return _Single; } }
}
