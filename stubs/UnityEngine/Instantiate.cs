// Stand-in for Unity's Object.Instantiate: a deep copy of the hierarchy and its components' fields, references
// inside the copy pointing at the copy; the copy of a scene object (or prefab) is a scene object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Clones an object or a whole hierarchy in two passes: first every game object and component
    /// is created and recorded in a reference map, then fields are copied, so references into the
    /// hierarchy are redirected through that map to the copies.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceComparer.Instance);
            if (src == null)
            {
                Object copy;
                if (original is Material m) copy = new Material(m);
                else
                {
                    copy = (Object)Activator.CreateInstance(original.GetType(), true);
                    CopyFields(original, copy, map);
                }
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Transform srcT = src.transform;
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneGo(src, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            root.name = src.name + "(Clone)";
            Transform rt = root.transform;
            // A root copy: where the original stands in the world, or where it is told to.
            rt.localPosition = pos ?? srcT.position;
            rt.localRotation = rot ?? srcT.rotation;
            rt.localScale = srcT.lossyScale;
            EngineLoop.Refresh(root);
            return (Object)map[original];
        }

        static GameObject CloneGo(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name, false);
            g.activeSelfValue = src.activeSelfValue;
            g.isScene = src.isScene;
            g.layer = src.layer; g.tag = src.tag;
            map[src] = g;
            Transform st = src.transform, gt = g.transform;
            map[st] = gt;
            gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = EngineLoop.NewComponent(c.GetType(), g);
                g.components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in st.children)
            {
                GameObject cg = CloneGo(child.gameObject, map, pairs);
                cg.transform.parentTransform = gt;
                gt.children.Add(cg.transform);
            }
            return g;
        }

        // Copies the fields below the engine's own bases: values, references remapped into the copy, containers
        // and [Serializable] objects copied deeply; delegates and other containers keep the new object's own.
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields without [SerializeField] are copied too, whereas Unity's
                    // Instantiate copies only serialized fields and leaves such private fields at
                    // their initial values.
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    object v = f.GetValue(src);
                    if (Copyable(f.FieldType, v)) f.SetValue(dst, CopyValue(v, map));
                }
            if (src is Behaviour b) ((Behaviour)dst).enabledValue = b.enabledValue;
        }

        static bool Copyable(Type declared, object v)
        {
            if (v == null) return !typeof(Delegate).IsAssignableFrom(declared);
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || v is Object || t.IsValueType) return true;
            if (v is Delegate) return false;
            if (t.IsArray) return true;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return true;
            return t.IsSerializable && !(v is IDictionary);
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return v;
            if (t.IsValueType && (t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Object).Assembly)) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                {
                    object e = a.GetValue(i);
                    na.SetValue(Copyable(t.GetElementType(), e) ? CopyValue(e, map) : e, i);
                }
                return na;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                Type et = t.GetGenericArguments()[0];
                foreach (object e in list) nl.Add(Copyable(et, e) ? CopyValue(e, map) : e);
                return nl;
            }
            object copy = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
            if (!t.IsValueType) map[v] = copy;
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object fv = f.GetValue(v);
                    f.SetValue(copy, Copyable(f.FieldType, fv) ? CopyValue(fv, map) : fv);
                }
            return copy;
        }

        sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
