// Stand-in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// AsyncOperation (scene loads, Resources.LoadAsync).
using System.Collections;

namespace UnityEngine
{
    // Something a coroutine can wait on until it is ready (WWW, AsyncOperation).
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
    public class AsyncOperation : YieldInstruction, IWaitable
    {
        internal bool doneValue;
        internal float progressValue;
        public bool isDone { get { return doneValue; } }
        public float progress { get { return progressValue; } }
        public bool allowSceneActivation { get; set; } = true;
        bool IWaitable.Ready { get { return doneValue; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object assetValue;
        public Object asset { get { return assetValue; } }
    }
}
