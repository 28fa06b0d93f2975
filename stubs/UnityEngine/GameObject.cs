// Stand-in for Unity's GameObject: active state, components (AddComponent, GetComponent(s)(InChildren)),
// Find by name among active objects, SendMessage by name; the scene-object placeholder rules of DESIGN.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds an object's active flag, tag, layer and component list, with its Transform first, and
    /// passes activation changes, new components and messages on to EngineLoop.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isScene, isAsset, kept;
        string tagValue = "Untagged";

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            if (!asset) EngineLoop.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, while Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is stored here, while Unity throws when the tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag { get { return tagValue; } set { tagValue = value; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = transform.parentTransform;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        internal bool Live { get { return !isAsset && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            activeSelfValue = value;
            EngineLoop.Refresh(this);
        }
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (GameObject g in transform.SelfAndDescendants(true).ToList()) g.activeSelfValue = state;
            EngineLoop.Refresh(this);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (destroyed) return null;
            Type concrete = EngineLoop.ConcreteType(type);
            if (concrete == null) { Debug.LogError("AddComponent: cannot add abstract type " + type.Name); return null; }
            Component c = EngineLoop.NewComponent(concrete, this);
            components.Add(c);
            if (isScene) EngineLoop.FillPlaceholders(c);
            if (Live) EngineLoop.Refresh(this, c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        // A scene object lacking a library's or the engine's component gets it, as the scene's art carried it;
        // the game's own scripts (the types of its executable) are only those the scene added, else null.
        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // Unity's GetComponent never adds a component and gives null when none is found.
            if (c == null && isScene && !destroyed && type.Assembly.EntryPoint == null && EngineLoop.ConcreteType(type) != null) c = AddComponent(type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        // On a scene object that holds no T below it, T is added to the object itself, as GetComponent does.
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in transform.SelfAndDescendants(false))
            {
                Component c = go.FindComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            // Unity returns null here instead of adding T.
            return isScene && activeInHierarchy ? GetComponent<T>() : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.SelfAndDescendants(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray(); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!EngineLoop.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finds an active object by name, or by a path "a/b" (a leading '/' anchors it at a root).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineLoop.LiveObjects())
            {
                if (go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parentTransform;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!rooted || t.parentTransform == null)) return go;
            }
            return null;
        }
    }
}
