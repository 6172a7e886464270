/*
 * Static helpers called from Lua. Five of them hook a Lua function to an NGUI input, progress bar
 * or slider event; the rest convert between Unix-second strings and DateTime values, set a widget
 * anchor or spawn a model. Each event hook wraps the Lua function in a LuaEventCallback tied to
 * the widget's GameObject and puts that in a QKEvent. It then adds a closure to the widget's
 * EventDelegate list that fires the QKEvent with a null argument. The timestamp helpers all end in
 * GetTimeNowUtc, which turns a DateTime into whole seconds since the Unix epoch as text.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CMUIInputEvent
{
	/// <summary>
	/// Each call adds another handler to onChange and nothing in this class removes one, so hooking
	/// the same input twice runs the Lua function twice per change.
	/// </summary>
	public static void AddInputChangeEvent(UIInput Ipt, LuaFunction luaFun)
	{

		LuaEventCallback Luacall = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        Luacall.Init(Ipt.gameObject, luaFun);
		QKEvent OnClikc = MemoryManage.Create<QKEvent>(new QKEvent());
		OnClikc.AddCallback(Luacall);
		// The closure captures OnClikc, so the QKEvent and its callback stay reachable for as long
		// as the delegate stays in the widget's list.
		EventDelegate.Callback LOnChange = delegate
		{
			if (OnClikc != null)
				OnClikc.Call(null);
		};
		EventDelegate.Add(Ipt.onChange, LOnChange);
	}


	public static void AddInputSelectEvent(UIInput Ipt, LuaFunction luaFun)
	{

		LuaEventCallback Luacall = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
		Luacall.Init(Ipt.gameObject, luaFun);
		QKEvent OnClikc = MemoryManage.Create<QKEvent>(new QKEvent());
		OnClikc.AddCallback(Luacall);
		EventDelegate.Callback LOnSelect = delegate
		{
			if (OnClikc != null)
				OnClikc.Call(null);
		};
		EventDelegate.Add(Ipt.onSelect, LOnSelect);
	}

	public static void AddInputSubmitEvent(UIInput Ipt, LuaFunction luaFun)
	{

		LuaEventCallback Luacall = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
		Luacall.Init(Ipt.gameObject, luaFun);
		QKEvent OnClikc = MemoryManage.Create<QKEvent>(new QKEvent());
		OnClikc.AddCallback(Luacall);
		EventDelegate.Callback LOnSubmit = delegate
		{
			if (OnClikc != null)
				OnClikc.Call(null);
		};

		EventDelegate.Add(Ipt.onSubmit, LOnSubmit);
	}

	public static void InitHideUIInputArea(UIInput Ipt)
	{
		Ipt.hideInput = true;
	}

	/// <summary>
	/// The wiring matches the input hooks but goes on the progress bar's onChange list, so it fires
	/// on each value change the bar reports.
	/// </summary>
	public static void AddProgressBarChangeEvent(UIProgressBar uiPbar, LuaFunction luaFun)
    {
		LuaEventCallback Luacall = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
		Luacall.Init(uiPbar.gameObject, luaFun);
		QKEvent OnClikc = MemoryManage.Create<QKEvent>(new QKEvent());
		OnClikc.AddCallback(Luacall);
		EventDelegate.Callback pbarOnDragFinished = delegate ()
		{
			if (OnClikc != null)
				OnClikc.Call(null);
		};
		EventDelegate.Add(uiPbar.onChange, pbarOnDragFinished);
	}

	public static void AddSliderChangeEvent(UISlider uiSlider, LuaFunction luaFun)
    {
		LuaEventCallback Luacall = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
		Luacall.Init(uiSlider.gameObject, luaFun);
		QKEvent OnClikc = MemoryManage.Create<QKEvent>(new QKEvent());
		OnClikc.AddCallback(Luacall);
		EventDelegate.Callback sliderOnDragFinished = delegate ()
		{
			if (OnClikc != null)
				OnClikc.Call(null);
		};
		EventDelegate.Add(uiSlider.onChange, sliderOnDragFinished);
	}

	/// <summary>
	/// Appending seven zeros multiplies the seconds by 10,000,000, turning them into 100-nanosecond
	/// ticks. For example, "90" becomes 900000000 ticks, a 90-second span, which is added to the
	/// epoch after the epoch passes through the current zone's ToLocalTime. Non-numeric text makes
	/// long.Parse throw.
	/// </summary>
	public static DateTime ConvertStringToDateTime(string timeStamp)
	{
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(MemoryManage.Create<DateTime>(new DateTime(1970,1,1)));
		long lTime = long.Parse(timeStamp + "0000000");
		TimeSpan toNow = MemoryManage.Create<TimeSpan>(new TimeSpan(lTime));
		return dtStart.Add(toNow);
	}

	/// <summary>
	/// Gives whole days between time and now, truncated toward zero: 1.9 days gives 1, and a time
	/// in the future gives zero or a negative count.
	/// </summary>
	public static int GetDayDiffer(DateTime time)
    {
		double days = (DateTime.Now - time).TotalDays;
		return (int)(days);
	}

	/// <summary>
	/// ToUniversalTime treats an unspecified or local time as local before the epoch is subtracted.
	/// Convert.ToInt64 rounds the fractional seconds to the nearest whole number instead of
	/// truncating them.
	/// </summary>
	public static string GetTimeNowUtc(DateTime time)
	{
		return Convert.ToInt64((time.ToUniversalTime() - MemoryManage.Create<DateTime>(new DateTime(1970, 1, 1, 0, 0, 0))).TotalSeconds).ToString();
	}

	public static string GetNowTimeStamp()
	{
		DateTime now = DateTime.Now;
		return GetTimeNowUtc(now);
	}

	/// <summary>
	/// Keeps the calendar day of the given Unix-second string and replaces its time of day with
	/// timeP, read as hour:minute:second, then converts back to Unix seconds. Text that doesn't
	/// split into three parts, or a part outside the checked ranges, yields an empty string;
	/// non-numeric parts make int.Parse throw.
	/// </summary>
	public static string GetTodayTimeStamp(string timeStamp,string timeP)
	{
		DateTime oldDate = ConvertStringToDateTime(timeStamp);
		string[] time = timeP.Split(':');
		if(time.Length != 3)
        {
			return string.Empty;
        }
		int hour = -1;
		int miniute = -1;
		int second = -1;
		hour = int.Parse(time[0]);
		miniute = int.Parse(time[1]);
		second = int.Parse(time[2]);
		if (hour < 0 || hour > 24 || miniute < 0 || miniute > 60 ||second < 0 || second > 60)
        {
			return string.Empty;
        }
		DateTime target = new DateTime(oldDate.Year, oldDate.Month, oldDate.Day, hour, miniute, second);
		return GetTimeNowUtc(target);
	}

	/// <summary>
	/// Builds a timestamp from a year.month.day string and an hour:minute:second string, read as
	/// local time. Each part follows the same empty-string and parse rules as GetTodayTimeStamp.
	/// </summary>
	public static string StrToTimeStamp(string timeD,string timeP)
    {
		string[] date = timeD.Split('.');
		if(date.Length != 3)
        {
			return string.Empty;
        }
		int year = -1, month = -1, day = -1;
		year = int.Parse(date[0]);
		month = int.Parse(date[1]);
		day = int.Parse(date[2]);
		if (year < 0 || month < 0 || month > 12 || day < 0 || day > 31)
        {
			return string.Empty;
		}
		string[] time = timeP.Split(':');
		if (time.Length != 3)
		{
			return string.Empty;
		}
		int hour = -1;
		int miniute = -1;
		int second = -1;
		hour = int.Parse(time[0]);
		miniute = int.Parse(time[1]);
		second = int.Parse(time[2]);
		if (hour < 0 || hour > 24 || miniute < 0 || miniute > 60 || second < 0 || second > 60)
		{
			return string.Empty;
		}
		DateTime target = new DateTime(year, month, day, hour,miniute,second);
		return GetTimeNowUtc(target);
	}

	/// <summary>
	/// OnUpdate makes NGUI recompute the anchor every frame instead of once. The four ints are the
	/// offsets for the left, bottom, right and top anchors relative to pos.
	/// </summary>
	public static void SetOneUIAnchor(UIWidget uiw ,GameObject pos,int left, int bottom, int right, int top)
    {
		uiw.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
		uiw.SetAnchor(pos, left, bottom, right, top);
	}

	public static void CreatTowerEnemy(string bagName,GameObject parent)
    {
		UI_ModelManager.InstantiateAvatar(1, bagName, null, parent, true, null);

	}
}
