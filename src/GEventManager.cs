/*
 * Process-wide publish/subscribe hub keyed by string event names, created lazily on first
 * GetInstance. Subscribers register a callback taking an object payload and an int code; dispatch
 * calls every callback for a name in registration order. Registering the same delegate twice under
 * one name is ignored, and dispatching a name never registered only logs a message.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Shared event names, so publishers and subscribers agree on the same key strings.
/// </summary>
public class EventKey
{
    public static string closesound = "eventcloseallsound";
    public static string pausesound = "eventpauseallsound";
}


public class EventManager
{

    static EventManager _instance;
    Dictionary<string, List<EventCallBack>> _dir = new Dictionary<string, List<EventCallBack>>();
       
    
    public static EventManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new EventManager();
        }

        return _instance;
    }

    /// <summary>
    /// Delegates for the same method on the same target compare equal, so a component that
    /// subscribes twice is still called once per dispatch.
    /// </summary>
    public void addEvent(string name, EventCallBack cb)
    {
        if (_dir.ContainsKey(name))
        {
            if (!_dir[name].Contains(cb))
            {
                _dir[name].Add(cb);
            }
        }
        else
        {
            List<EventCallBack> li = new List<EventCallBack>();
            li.Add(cb);
            _dir.Add(name, li);
        }
    }

    /// <summary>
    /// Removing a callback that is not registered does nothing; an emptied list stays in the
    /// dictionary, and dispatch then returns early.
    /// </summary>
    public void removeEvent(string eveName, EventCallBack e)
    {
        if (_dir.ContainsKey(eveName) && _dir[eveName].Contains(e))
        {
            _dir[eveName].Remove(e);
        }
    }

    /// <summary>
    /// data2 reaches handlers as t; AudioController.PauseSound reads 0 as pause and 1 as resume.
    /// </summary>
    public void dispath(string name, object data = null,int data2 = 0)
    {
        if(_dir.ContainsKey(name))
        {
            List<EventCallBack> li = _dir[name];
            if (li == null || li.Count < 1) { return; }
            for(int i = 0; i < li.Count; i++)
            {
                li[i](data,data2);
            }
        }
        else
        {
            Debug.Log("no event");
        }
    }

    public delegate void EventCallBack(object e,int t);

}
