// Stand-in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, CustomYieldInstruction, AsyncOperation (scene loads, Resources.LoadAsync).
using System.Collections;

namespace UnityEngine
{
    // Something a coroutine can wait on until it is ready (WWW, AsyncOperation, custom instructions).
    internal interface IWaitable { bool Ready { get; } }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int kind;              // what it waits for: see EngineLoop.Wait*
        internal float resumeAt;
        internal object waitOn;
        internal Coroutine parent;
        internal int yieldFrame;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator, IWaitable
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
        bool IWaitable.Ready { get { return !keepWaiting; } }
    }

    public class AsyncOperation : YieldInstruction, IWaitable
    {
        internal bool doneValue;
        internal float progressValue;
        public bool isDone { get { return doneValue; } }
        public float progress { get { return progressValue; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        bool IWaitable.Ready { get { return doneValue; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object assetValue;
        public Object asset { get { return assetValue; } }
    }
}
