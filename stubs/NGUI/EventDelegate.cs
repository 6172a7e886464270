// Stand-in for NGUI's EventDelegate: a callback kept in a list (onChange, onSubmit, onFinished...) and run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    /// Adds the callback unless the list already holds it; returns the entry that holds it.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        for (int i = 0; i < list.Count; ++i)
            if (list[i].mCallback == callback) return list[i];
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// Runs every entry in order; a copy is walked so a callback may change the list.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray()) del.Execute();
    }
}
