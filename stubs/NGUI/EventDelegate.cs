// Stand-in for NGUI's EventDelegate: a callback kept in the event lists of NGUI widgets (onClick,
// onChange, onSubmit, onFinished), with the static helpers that add to, set and execute such lists.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public void Execute()
    {
        if (mCallback != null) mCallback();
    }

    // Runs the delegates of the list in order (a copy of it, so callbacks may change the list).
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            if (del != null) del.Execute();
    }

    // A callback already in the list is not added twice.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.mCallback == callback) return d;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }
}
