// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent lists of listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>
        /// Holds only listeners added in code; unlike Unity, which also serializes and calls
        /// persistent listeners set in the Inspector, this stub keeps none of those.
        /// </summary>
        [NonSerialized] List<Delegate> listeners;
        internal void Add(Delegate d) { (listeners ?? (listeners = new List<Delegate>())).Add(d); }
        internal void Remove(Delegate d) { if (listeners != null) listeners.Remove(d); }
        // Listeners added while invoking take effect on the next Invoke, as in Unity; a listener on a
        // destroyed Object is not called.
        internal Delegate[] Snapshot()
        {
            return listeners == null ? new Delegate[0] : listeners.FindAll(d => !(d.Target is Object o) || o != null).ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        /// <summary>
        /// Unlike Unity's UnityEvent, this stub has no RemoveListener.
        /// </summary>
        public void AddListener(UnityAction call) { Add(call); }
        public void Invoke() { foreach (Delegate d in Snapshot()) ((UnityAction)d)(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
    }
}
