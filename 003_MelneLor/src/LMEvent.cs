/*
 * Static event hub: code subscribes to the static events, and other code raises them through the
 * matching Post methods, which pass their arguments straight through. Each Post method checks for
 * null first, so posting with no subscribers does nothing. Subscribers run synchronously before
 * Post returns. Handlers sit on static events, so they stay registered until they are removed with
 * -=.
 */
using UnityEngine;

internal static class LMEvent
{
	public delegate void onCityMapLoadFinish(int mapID);
	public delegate void onColliderBegin(GameObject go);
	public delegate void onDragEnd(int fid, bool isDrag);
	public delegate void onBeginDuiHua(LessonInfo info);
	/// <summary>
	/// 当进入某个状态
	/// </summary>
	public delegate void onEnterState(LessonInfo info);
	public delegate void onLesssonFinish(LessonInfo info);
	public delegate void onLesssonEvent(LessonEvtFun info);
	
	public static event onBeginDuiHua OnBeginDuiHua;
	public static event onEnterState OnEnterState;
	public static event onLesssonFinish OnLessonFinish;
	public static event onLesssonEvent OnLessonEvent;
	public static event onCityMapLoadFinish OnCityMapLoadFinish;
	public static event onColliderBegin OnColliderBegin;
	public static event onDragEnd OnDragEnd;
	
	
	/// <summary>
	/// An exception thrown by one handler stops the later handlers on the same event and propagates
	/// out of the Post call.
	/// </summary>
	public static void PostBeginDuiHua(LessonInfo info)
	{
		if (OnBeginDuiHua != null)
		{
			OnBeginDuiHua(info);
		}
	}
	public static void PostEnterState(LessonInfo info)
	{
		if (OnEnterState != null)
		{
			OnEnterState(info);
		}
	}
	public static void PostLessonFinish(LessonInfo info)
	{
		if (OnLessonFinish != null)
		{
			OnLessonFinish(info);
		}
	}
	
	public static void PostLessonEvent(LessonEvtFun info)
	{
		if (OnLessonEvent != null)
		{
			OnLessonEvent(info);
		}
	}
	
	public static void PostCityMapLoadFinish(int mapID)
	{
		if (OnCityMapLoadFinish != null)
		{
			OnCityMapLoadFinish(mapID);
		}
	}
	
	public static void PostColliderBegin(GameObject go)
	{
		if (OnColliderBegin != null)
		{
			OnColliderBegin(go);
		}
	}
	public static void PostDragEnd(int fid, bool isDrag)
	{
		if (OnDragEnd != null)
		{
			OnDragEnd(fid, isDrag);
		}
	}
	
}
