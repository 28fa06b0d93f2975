// Stand-in for NGUI's EventDelegate: a callback kept in the event lists of NGUI widgets (onClick,
// onChange, onSubmit, onFinished), with the static helpers that add to, set and execute such lists.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public bool oneShot;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    // Runs every delegate of the list in order; one-shot delegates are removed after they ran.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del == null) { list.RemoveAt(i); continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) { list.RemoveAt(i); continue; }
            ++i;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    // A callback already in the list is not added twice.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.mCallback == callback) return d;
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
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
