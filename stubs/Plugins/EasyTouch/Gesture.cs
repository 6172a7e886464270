// Stand-in for EasyTouch's Gesture (HedgehogTeam): what EasyTouch's events tell about a touch.
using UnityEngine;

public class Gesture
{
    public int touchCount;
    public Vector2 position;
    public Vector2 startPosition;
    public Vector2 deltaPosition;
    public float deltaPinch;
}
