// Stand-in for the Base component of the tolua-based LuaFramework: the common base of its managers and views.
using UnityEngine;

public class Base : MonoBehaviour
{
}
