// Stand-in for EasyTouch (HedgehogTeam): a component that reads the engine stand-in's Input each frame (touches, or
// the left mouse button as one finger) and raises its static events. One finger: On_TouchDown every frame it is held,
// On_TouchUp when lifted. Two fingers: On_TouchDown2Fingers every frame, On_PinchIn / On_PinchOut when their distance
// shrinks / grows, On_TouchUp2Fingers when the pair ends; GetTowFinger gives the two fingers of that frame;
// GetTouchCount the number of fingers down now.
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public delegate void TouchHandler(Gesture gesture);

    public static event TouchHandler On_TouchDown;
    public static event TouchHandler On_TouchUp;
    public static event TouchHandler On_TouchDown2Fingers;
    public static event TouchHandler On_TouchUp2Fingers;
    public static event TouchHandler On_PinchIn;
    public static event TouchHandler On_PinchOut;

    static Gesture s_Finger1 = new Gesture();
    static Gesture s_Finger2 = new Gesture();

    int mLastCount;
    Vector2 mStart;
    Vector2 mLast;
    float mLastDistance;

    public static void GetTowFinger(out Gesture gesture1, out Gesture gesture2)
    {
        gesture1 = s_Finger1;
        gesture2 = s_Finger2;
    }

    /// The number of fingers on the screen now.
    public static int GetTouchCount()
    {
        return ReadFingers().Count;
    }

    static List<Vector2> ReadFingers()
    {
        List<Vector2> fingers = new List<Vector2>();
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i) fingers.Add(Input.GetTouch(i).position);
        }
        else if (Input.GetMouseButton(0))
        {
            fingers.Add(Input.mousePosition);
        }
        return fingers;
    }

    void Update()
    {
        List<Vector2> fingers = ReadFingers();
        int count = fingers.Count;

        if (mLastCount == 1 && count != 1 && On_TouchUp != null)
            On_TouchUp(new Gesture { touchCount = 1, position = mLast, startPosition = mStart });
        if (mLastCount >= 2 && count < 2 && On_TouchUp2Fingers != null)
            On_TouchUp2Fingers(new Gesture { touchCount = 2, position = mLast, startPosition = mStart });

        if (count == 1)
        {
            Vector2 pos = fingers[0];
            if (mLastCount != 1) { mStart = pos; mLast = pos; }
            Gesture g = new Gesture { touchCount = 1, position = pos, startPosition = mStart, deltaPosition = pos - mLast };
            mLast = pos;
            if (On_TouchDown != null) On_TouchDown(g);
        }
        else if (count >= 2)
        {
            s_Finger1 = new Gesture { touchCount = count, position = fingers[0] };
            s_Finger2 = new Gesture { touchCount = count, position = fingers[1] };
            Vector2 center = (fingers[0] + fingers[1]) * 0.5f;
            float distance = Vector2.Distance(fingers[0], fingers[1]);
            if (mLastCount < 2) { mStart = center; mLast = center; mLastDistance = distance; }
            Gesture g = new Gesture { touchCount = count, position = center, startPosition = mStart, deltaPosition = center - mLast };
            mLast = center;
            if (On_TouchDown2Fingers != null) On_TouchDown2Fingers(g);
            float pinch = distance - mLastDistance;
            mLastDistance = distance;
            Gesture p = new Gesture { touchCount = count, position = center, startPosition = mStart, deltaPinch = Mathf.Abs(pinch) };
            if (pinch < 0f && On_PinchIn != null) On_PinchIn(p);
            else if (pinch > 0f && On_PinchOut != null) On_PinchOut(p);
        }
        mLastCount = count;
    }
}
