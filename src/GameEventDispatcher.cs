using System.Collections.Generic;

/// <summary>
/// Game events by name (the tutorial's steps): listeners are kept per event name and each dispatch
/// calls the listeners of that name in the order they were added. A dispatch without a name goes to
/// the event's own name.
/// </summary>
public static class GameEventDispatcher
{
    private static Dictionary<string, List<OnGameEvent>> listeners = new Dictionary<string, List<OnGameEvent>>();

    public static void AddListener(string eventName, OnGameEvent listener)
    {
        List<OnGameEvent> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            list = new List<OnGameEvent>();
            listeners.Add(eventName, list);
        }
        list.Add(listener);
    }

    public static void Dispatch(string eventName, EventBase e)
    {
        List<OnGameEvent> list;
        if (listeners.TryGetValue(eventName ?? e.Name, out list))
        {
            // A copy, so a listener may add listeners while it runs.
            foreach (OnGameEvent listener in list.ToArray())
            {
                listener(null, e);
            }
        }
    }
}
