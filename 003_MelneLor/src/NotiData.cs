/*
 * Pairs a notification name with an untyped parameter object.
 */
using UnityEngine;

public class NotiData
{
    public string evName;
    public object evParam;
    public NotiData(string name, object param) {
        evName = name;
        evParam = param;
    }
}
