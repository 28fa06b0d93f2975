// Stand-in for Unity's player loop and scene manager internals: the host API of CONTRACTS.md (scenes and prefabs
// built by registered builders, the frame: Start/FixedUpdate/Update/coroutines/LateUpdate/destroys, the device
// lines read from standard input and the `screen` text).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal const int WaitFrame = 0, WaitTime = 1, WaitEndOfFrame = 2, WaitChild = 3, WaitPoll = 4;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float at; public float repeat; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        internal static readonly Dictionary<string, Object> resourceCache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action<string>> verbs = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase);
        static readonly List<Func<GameObject, string>> describers = new List<Func<GameObject, string>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static readonly HashSet<Type> filling = new HashSet<Type>();
        static bool devicesRegistered;
        internal static bool quitRequested;
        internal static int frameCount;
        static string pendingScene;
        static string pendingAsyncScene;
        static AsyncOperation pendingAsync;

        // ---- host API ----

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) MarkDestroyed(g);
            objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); Physics.Reset();
            scenes.Clear(); prefabs.Clear(); resourceCache.Clear();
            verbs.Clear(); describers.Clear();
            devicesRegistered = false;
            quitRequested = false; frameCount = 0;
            pendingScene = null; pendingAsyncScene = null; pendingAsync = null;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reload();
            EnsureDevices();
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }
        public static void RegisterPrefab(string path, Action<GameObject> setup) { prefabs[path] = setup; }
        public static GameObject CreateSceneObject(string name)
        {
            var go = new GameObject(name);
            go.isScene = true;
            return go;
        }
        public static bool IsSceneObject(GameObject go) { return !Object.IsNull(go) && go.isScene; }
        public static void RegisterVerb(string verb, Action<string> handler) { verbs[verb] = handler; }
        public static void RegisterDescriber(Func<GameObject, string> describe) { describers.Add(describe); }
        // A touch on the screen at a point (pixels, origin bottom left), as a stand-in's verb delivers it to Input.
        public static void Touch(Vector3 screenPoint) { Input.Touch(screenPoint); }

        public static void Command(string line)
        {
            EnsureDevices();
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            int sp = line.IndexOf(' ');
            string verb = sp < 0 ? line : line.Substring(0, sp);
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (verb.ToLowerInvariant())
            {
                case "key":
                    try { Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); }
                    catch (ArgumentException) { Debug.LogError("key: unknown KeyCode " + rest); }
                    return;
                case "wait": RunFor(ParseFloat(rest)); return;
                case "screen": Console.WriteLine(ScreenText()); return;
                case "quit": quitRequested = true; return;
            }
            Action<string> handler;
            if (!verbs.TryGetValue(verb, out handler)) { Debug.LogError("unknown device line: " + line); return; }
            try { handler(rest); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void Frame()
        {
            EnsureDevices();
            frameCount++;
            Time.BeginFrame();
            Input.BeginFrame();

            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.started && mb.onEnabled && IsLive(mb)) { mb.started = true; Call(mb, "Start"); }

            while (Time.TakeFixedStep())
            {
                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (mb.started && mb.onEnabled && IsLive(mb)) Call(mb, "FixedUpdate");
                Physics.Step();
                Time.EndFixedStep();
            }

            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.onEnabled && IsLive(mb)) Call(mb, "Update");
            NavMeshAgent.StepAll();
            RunInvokes();
            ResumeRoutines(-1);
            AdvanceSceneLoads();

            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.onEnabled && IsLive(mb)) Call(mb, "LateUpdate");
            ProcessDestroys();
            ResumeRoutines(WaitEndOfFrame);
            ProcessDestroys();
        }

        public static bool RunUntil(Func<bool> done, float timeoutSeconds)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds >= timeoutSeconds) return done();
                Frame();
                Thread.Sleep(5);
            }
            return true;
        }

        public static void RunFor(float seconds)
        {
            var clock = Stopwatch.StartNew();
            do { Frame(); Thread.Sleep(5); } while (clock.Elapsed.TotalSeconds < seconds);
        }

        public static void Run(System.IO.TextReader input)
        {
            EnsureDevices();
            var lines = new ConcurrentQueue<string>();
            var ended = new ManualResetEventSlim();
            var reader = new Thread(() =>
            {
                try { string l; while ((l = input.ReadLine()) != null) lines.Enqueue(l); }
                catch (Exception) { }
                ended.Set();
            });
            reader.IsBackground = true;
            reader.Start();
            var clock = Stopwatch.StartNew();
            double waitUntil = 0;
            while (!quitRequested)
            {
                double start = clock.Elapsed.TotalSeconds;
                string line;
                // One device line a frame, as a hand would; `wait` holds the next ones back while frames go on.
                if (start >= waitUntil && lines.TryDequeue(out line))
                {
                    string t = line.Trim();
                    if (t.StartsWith("wait ", StringComparison.OrdinalIgnoreCase) || t.Equals("wait", StringComparison.OrdinalIgnoreCase))
                        waitUntil = start + ParseFloat(t.Length > 4 ? t.Substring(5) : "0");
                    else Command(line);
                }
                else if (ended.IsSet && lines.IsEmpty && start >= waitUntil) break;
                if (quitRequested) break;
                try { Frame(); }
                catch (Exception e) { Debug.LogException(e); }
                int sleep = (int)((1.0 / 60 - (clock.Elapsed.TotalSeconds - start)) * 1000);
                if (sleep > 0) Thread.Sleep(sleep);
            }
            foreach (MonoBehaviour mb in LiveBehaviours()) Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static string ScreenText()
        {
            EnsureDevices();
            var sb = new System.Text.StringBuilder();
            foreach (GameObject go in LiveObjects())
            {
                var parts = new List<string>();
                foreach (var d in describers)
                {
                    string s = null;
                    try { s = d(go); } catch (Exception e) { Debug.LogException(e); }
                    if (!string.IsNullOrEmpty(s)) parts.Add(s);
                }
                if (parts.Count > 0) sb.Append(PathOf(go)).Append(": ").Append(string.Join(" | ", parts)).Append('\n');
            }
            return sb.ToString();
        }

        // ---- object registry ----

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.transform.parentTransform; t != null; t = t.parentTransform) p = t.name + "/" + p;
            return p;
        }
        internal static IEnumerable<GameObject> Roots() { return objects.Where(g => !g.destroyed && g.transform.parentTransform == null).ToList(); }
        internal static IEnumerable<GameObject> LiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject r in Roots()) list.AddRange(r.transform.SelfAndDescendants(false));
            return list;
        }
        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }
        static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.go != null && mb.go.Live; }

        internal static Transform NewSceneChild(Transform parent, string name)
        {
            var go = new GameObject(name, parent.go.isAsset);
            go.isScene = true;
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        // A new component: its constructor runs before it is attached (as in Unity, where a constructor may not
        // touch the engine); an exception there is logged and the component is kept.
        internal static Component NewComponent(Type t, GameObject owner)
        {
            var c = (Component)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
            // As in a player build, the component is bound to its object before its constructor runs.
            c.go = owner;
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { ctor?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return c;
        }

        internal static Type ConcreteType(Type t)
        {
            // Renderer and Collider, both abstract, are mapped to MeshRenderer and BoxCollider
            // here, while Unity refuses to add an abstract component type.
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || !typeof(Component).IsAssignableFrom(t)) return null;
            if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) return null;
            return t;
        }

        // Serialized fields of a script: public or [SerializeField], not static, readonly or [NonSerialized].
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsNotSerialized)
                        yield return f;
        }

        // A component added to a scene object: its null references get a blank scene child named after the field.
        internal static void FillPlaceholders(Component c)
        {
            Type type = c.GetType();
            if (!filling.Add(type)) return;
            try
            {
                foreach (FieldInfo f in SerializedFields(type))
                {
                    // A field hidden from the inspector was never set in the scene.
                    if (f.IsDefined(typeof(HideInInspector), true)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(c);
                    if (ft == typeof(string)) { if (v == null) f.SetValue(c, ""); continue; }
                    if (ft.IsArray && ft.GetArrayRank() == 1) { if (v == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    bool isGo = ft == typeof(GameObject);
                    Type ct = isGo ? null : ConcreteType(ft) ?? (ft == typeof(Transform) ? ft : null);
                    if (!isGo && ct == null) continue;
                    if (!Object.IsNull(v as Object)) continue;
                    if (ct != null && ct != typeof(Transform) && filling.Contains(ct)) continue;
                    // Unity leaves an unassigned object reference null. Here the field gets a
                    // child named after it (an existing child of that name is reused), or that
                    // child's component of the field's type, which is added when the child has
                    // none.
                    Transform child = c.transform.children.FirstOrDefault(t => t.name == f.Name) ?? NewSceneChild(c.transform, f.Name);
                    Component made = null;
                    object value = isGo ? (object)child.gameObject : ct == typeof(Transform) ? child : (object)(child.gameObject.FindComponent(ft) ?? (made = child.gameObject.AddComponent(ct)));
                    // A blank collider made for a field takes no part in the physics world: only the scene's own ones do.
                    if (made is Collider col) col.placeholder = true;
                    f.SetValue(c, value);
                }
            }
            finally { filling.Remove(type); }
        }

        // ---- message methods ----

        // argMode: ArgNone takes only a method without parameters; ArgValue prefers one with a parameter, else
        // one without; ArgMaybe prefers one without, else one with a parameter (which gets null/default).
        internal const int ArgNone = 0, ArgValue = 1, ArgMaybe = 2;
        internal static MethodInfo FindMethod(Type type, string name, int argMode)
        {
            string key = type.FullName + "|" + name + "|" + argMode;
            MethodInfo found;
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo zero = null, one = null;
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.ContainsGenericParameters) continue;
                        int n = m.GetParameters().Length;
                        if (n == 0 && zero == null) zero = m;
                        if (n == 1 && one == null) one = m;
                    }
                    found = argMode == ArgNone ? zero : argMode == ArgValue ? (one ?? zero) : (zero ?? one);
                }
                methodCache[key] = found;
            }
            return found;
        }

        // Calls a message method by name (public or not); an exception is logged and the loop goes on.
        internal static bool Call(MonoBehaviour mb, string name, object arg = null, int argMode = ArgNone)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, argMode);
            if (m == null) return false;
            Invoke(mb, m, arg);
            return true;
        }
        static void Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[0];
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    // A one-parameter method reached by a message without a value gets null or the
                    // parameter type's default here. Unity's SendMessage without a value fails
                    // with an error for a method that needs a parameter.
                    args = new[] { arg == null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
                }
                object result = m.Invoke(mb, args);
                if (result is IEnumerator e && IsLive(mb)) StartRoutine(mb, e, m.Name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
        }

        internal static bool Message(GameObject go, string name, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) any |= Call(mb, name, value, value != null ? ArgValue : ArgMaybe);
            return any;
        }

        // Brings the message state of go's subtree (or of the one component `only`) in line with its activity.
        internal static void Refresh(GameObject go, Component only = null)
        {
            var gos = only != null ? new List<GameObject> { go } : go.transform.SelfAndDescendants(true).ToList();
            foreach (GameObject g in gos)
            {
                foreach (Component c in only != null ? new[] { only } : g.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    if (!mb.awoken && g.Live) { mb.awoken = true; Call(mb, "Awake"); }
                    bool enable = mb.awoken && g.Live && mb.enabledValue && !mb.destroyed;
                    if (enable && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
                    else if (!enable && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                    if (!g.Live) StopRoutines(mb, r => true);
                }
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!IsLive(owner))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.done) return;
            if (!more) { Finish(c); return; }
            object y = c.routine.Current;
            c.yieldFrame = frameCount;
            c.waitOn = null;
            if (y is WaitForSeconds w) { c.kind = WaitTime; c.resumeAt = Time.time + w.seconds; }
            else if (y is WaitForEndOfFrame) c.kind = WaitEndOfFrame;
            else if (y is Coroutine child) { c.kind = child.done ? WaitFrame : WaitChild; c.waitOn = child; if (!child.done) child.parent = c; }
            else if (y is IWaitable) { c.kind = WaitPoll; c.waitOn = y; }
            else if (y is IEnumerator nested && IsLive(c.owner))
            {
                Coroutine ch = StartRoutine(c.owner, nested, null);
                c.kind = ch == null || ch.done ? WaitFrame : WaitChild; c.waitOn = ch;
                if (ch != null && !ch.done) ch.parent = c;
            }
            else c.kind = WaitFrame;
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            routines.Remove(c);
            Coroutine p = c.parent;
            if (p != null && !p.done && p.kind == WaitChild && p.waitOn == c && IsLive(p.owner)) Step(p);
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in routines.ToArray())
                if (c.owner == (object)owner && which(c)) { c.done = true; routines.Remove(c); }
        }

        // Resumes the coroutines that are ready: kind -1 is the pass after Update (frames, times, polls).
        static void ResumeRoutines(int kind)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (!IsLive(c.owner)) { c.done = true; routines.Remove(c); continue; }
                bool ready;
                if (kind >= 0) ready = c.kind == kind;
                else if (c.kind == WaitFrame) ready = c.yieldFrame < frameCount;
                else if (c.kind == WaitTime) ready = Time.time >= c.resumeAt;
                else if (c.kind == WaitPoll) ready = ((IWaitable)c.waitOn).Ready;
                else if (c.kind == WaitChild) ready = ((Coroutine)c.waitOn).done;
                else ready = false;
                if (ready) Step(c);
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (FindMethod(owner.GetType(), method, ArgNone) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == (object)owner && i.method == method); }
        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.at || !invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method);
            }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object o, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        static void ProcessDestroys()
        {
            foreach (var e in destroyQueue.ToArray())
                if (e.Value <= Time.time) { destroyQueue.Remove(e); DestroyNow(e.Key); }
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            if (o is GameObject go)
            {
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                go.transform.parentTransform = null;
                var all = go.transform.SelfAndDescendants(true).ToList();
                foreach (GameObject g in all)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                foreach (GameObject g in all)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                foreach (GameObject g in all) MarkDestroyed(g);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                var mb = c as MonoBehaviour;
                if (mb != null && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                if (mb != null && mb.awoken) Call(mb, "OnDestroy");
                c.go?.components.Remove(c);
                c.destroyed = true;
                if (mb != null) StopRoutines(mb, r => true);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (GameObject d in g.transform.SelfAndDescendants(true).ToList())
            {
                d.destroyed = true;
                foreach (Component c in d.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) StopRoutines(mb, r => true);
                }
                objects.Remove(d);
            }
        }

        // ---- scenes ----

        // A prefab asset: a blank scene object outside the scene, set up by its registered setup.
        internal static GameObject LoadPrefab(string path, string name)
        {
            var go = new GameObject(name, true);
            go.isScene = true;
            Action<GameObject> setup;
            if (prefabs.TryGetValue(path, out setup))
            {
                try { setup(go); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return go;
        }

        internal static bool HasScene(string name) { return scenes.ContainsKey(name); }
        internal static void RequestLoad(string name)
        {
            if (!HasScene(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
            pendingScene = name;
        }
        internal static AsyncOperation RequestLoadAsync(string name)
        {
            var op = new AsyncOperation();
            if (!HasScene(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); return null; }
            // Only one asynchronous load waits at a time. A new request takes the place of the
            // waiting one, whose AsyncOperation is no longer advanced, whereas Unity runs queued
            // asynchronous loads in turn.
            pendingAsyncScene = name; pendingAsync = op;
            return op;
        }
        static void AdvanceSceneLoads()
        {
            // A scene asked for with LoadScene during Update, an Invoke or a coroutine is built
            // within this same frame, before LateUpdate. Unity's LoadScene takes effect in the
            // next frame.
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
            if (pendingAsync != null)
            {
                AsyncOperation op = pendingAsync;
                if (op.progressValue < 0.9f) op.progressValue = 0.9f;
                else if (op.allowSceneActivation)
                {
                    pendingAsync = null;
                    LoadNow(pendingAsyncScene);
                    op.progressValue = 1f; op.doneValue = true;
                }
            }
        }
        static void LoadNow(string name)
        {
            foreach (GameObject root in Roots())
                if (!root.kept) DestroyNow(root);
            try { scenes[name](); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- device ----

        static void EnsureDevices()
        {
            if (devicesRegistered) return;
            devicesRegistered = true;
            var seen = new HashSet<string>();
            var todo = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (todo.Count > 0)
            {
                Assembly a = todo.Dequeue();
                string n = a.GetName().Name;
                if (!seen.Add(n) || IsSystem(n)) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    if (t.Name == "DeviceVerbs" && t.IsPublic && t.IsAbstract && t.IsSealed)
                    {
                        MethodInfo m = t.GetMethod("RegisterDevice", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
                        try { m?.Invoke(null, null); }
                        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    }
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                {
                    if (seen.Contains(r.Name) || IsSystem(r.Name)) continue;
                    try { todo.Enqueue(Assembly.Load(r)); } catch (Exception) { }
                }
            }
        }
        static bool IsSystem(string n)
        {
            return n == "mscorlib" || n == "netstandard" || n == "System" || n.StartsWith("System.") || n.StartsWith("Microsoft.")
                || n.StartsWith("Mono.") || n.StartsWith("xunit") || n == "protobuf-net";
        }

        static float ParseFloat(string s)
        {
            float f;
            return float.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f;
        }
    }
}
