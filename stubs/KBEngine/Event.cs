// Stand-in for the KBEngine plugin's Event (the per-instance form this game uses): listeners
// register a method by name under an event name; fireIn/fireOut queue an event with its
// arguments, and processInEvents/processOutEvents call the listening methods by reflection on the
// thread that processes (In: the network thread, Out: the main thread).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace KBEngine
{
    /// <summary>
    /// Queues fired events under a lock and delivers them later by reflection. Unlike the KBEngine
    /// plugin, which looks the method up at registration and refuses a name the object lacks,
    /// registration here accepts any name. The lookup happens at each delivery instead: it takes
    /// the first method of that name with as many parameters as the event has arguments, searching
    /// from the object's own type up through its base types, and logs and skips the listener when
    /// none matches.
    /// </summary>
    public class Event
    {
        private class Listener
        {
            public object obj;
            public string method;
        }

        private class FiredEvent
        {
            public string name;
            public object[] args;
        }

        private readonly Dictionary<string, List<Listener>> _inListeners = new Dictionary<string, List<Listener>>();
        private readonly Dictionary<string, List<Listener>> _outListeners = new Dictionary<string, List<Listener>>();
        private readonly Queue<FiredEvent> _firedIn = new Queue<FiredEvent>();
        private readonly Queue<FiredEvent> _firedOut = new Queue<FiredEvent>();

        public bool registerIn(string eventname, object obj, string funcname)
        {
            return register(_inListeners, eventname, obj, funcname);
        }

        public bool registerOut(string eventname, object obj, string funcname)
        {
            return register(_outListeners, eventname, obj, funcname);
        }

        public void deregisterIn(object obj)
        {
            deregister(_inListeners, null, obj, null);
        }

        public void deregisterOut(object obj)
        {
            deregister(_outListeners, null, obj, null);
        }

        public void deregisterOut(string eventname, object obj, string funcname)
        {
            deregister(_outListeners, eventname, obj, funcname);
        }

        public void fireIn(string eventname, params object[] args)
        {
            fire(_firedIn, eventname, args);
        }

        public void fireOut(string eventname, params object[] args)
        {
            fire(_firedOut, eventname, args);
        }

        public void clearFiredEvents()
        {
            lock (this)
            {
                _firedIn.Clear();
                _firedOut.Clear();
            }
        }

        public void processInEvents()
        {
            process(_firedIn, _inListeners);
        }

        public void processOutEvents()
        {
            process(_firedOut, _outListeners);
        }

        private bool register(Dictionary<string, List<Listener>> listeners, string eventname, object obj, string funcname)
        {
            lock (this)
            {
                List<Listener> list;
                if (!listeners.TryGetValue(eventname, out list))
                {
                    list = new List<Listener>();
                    listeners.Add(eventname, list);
                }
                if (list.Exists(l => l.obj == obj && l.method == funcname))
                    return false;
                list.Add(new Listener { obj = obj, method = funcname });
                return true;
            }
        }

        private void deregister(Dictionary<string, List<Listener>> listeners, string eventname, object obj, string funcname)
        {
            lock (this)
            {
                foreach (KeyValuePair<string, List<Listener>> pair in listeners)
                {
                    if (eventname == null || pair.Key == eventname)
                        pair.Value.RemoveAll(l => l.obj == obj && (funcname == null || l.method == funcname));
                }
            }
        }

        private void fire(Queue<FiredEvent> queue, string eventname, object[] args)
        {
            lock (this)
            {
                queue.Enqueue(new FiredEvent { name = eventname, args = args });
            }
        }

        /// <summary>
        /// Runs until the queue is empty, so events fired by the listeners themselves are handled in
        /// the same call. Listeners are looked up when the event is processed; an event nobody
        /// listens to is dropped.
        /// </summary>
        private void process(Queue<FiredEvent> queue, Dictionary<string, List<Listener>> listeners)
        {
            while (true)
            {
                FiredEvent e;
                Listener[] targets = null;
                lock (this)
                {
                    if (queue.Count == 0)
                        return;
                    e = queue.Dequeue();
                    List<Listener> list;
                    if (listeners.TryGetValue(e.name, out list))
                        targets = list.ToArray();
                }
                if (targets == null)
                    continue;
                foreach (Listener l in targets)
                    invoke(l, e);
            }
        }

        private static void invoke(Listener l, FiredEvent e)
        {
            MethodInfo method = null;
            for (Type t = l.obj.GetType(); t != null && method == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == l.method && m.GetParameters().Length == e.args.Length)
                    {
                        method = m;
                        break;
                    }
                }
            }
            if (method == null)
            {
                Dbg.ERROR_MSG("Event::process: " + l.obj.GetType().Name + " has no method " + l.method + " for event " + e.name);
                return;
            }
            try
            {
                method.Invoke(l.obj, e.args);
            }
            catch (TargetInvocationException ex)
            {
                Dbg.ERROR_MSG("Event::process: " + e.name + " -> " + l.obj.GetType().Name + "." + l.method + ": " + ex.InnerException);
            }
        }
    }
}
