// Stand-in for Unity's Resources and asset types: a TextAsset from the folder `Resources` beside the executable
// (src/Resources copied to the output); a prefab path gives a blank scene object named after the path's last part
// (set up by EngineLoop.RegisterPrefab); AudioClip/Texture/Material paths give blank objects with that name.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data;
        public TextAsset() { data = new byte[0]; }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes; }
        public byte[] bytes { get { return data; } }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Every bundle lookup here gives null or an empty array, unlike Unity, which returns the
        /// bundle's assets.
        /// </summary>
        public Object LoadAsset(string name) { return null; }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest { doneValue = true, progressValue = 1f }; }
        public Object[] LoadAllAssets() { return new Object[0]; }
    }
    public class AssetBundleRequest : AsyncOperation { public Object asset { get { return null; } } }

    public static class Resources
    {
        static string Folder { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"); } }

        static string FileFor(string path)
        {
            string full = Path.Combine(Folder, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(full);
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f)
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (systemTypeInstance == typeof(Object) && FileFor(path) == null) systemTypeInstance = typeof(GameObject);
            string key = systemTypeInstance.Name + ":" + path;
            Object cached;
            if (EngineLoop.resourceCache.TryGetValue(key, out cached) && cached) return cached;
            Object found = Create(path, systemTypeInstance);
            if (found != null) EngineLoop.resourceCache[key] = found;
            return found;
        }

        static Object Create(string path, Type type)
        {
            string last = path.TrimEnd('/').Split('/').Last();
            string file = FileFor(path);
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
                return new TextAsset(last, File.ReadAllBytes(file));
            if (type == typeof(Object) || type == typeof(GameObject)) return EngineLoop.LoadPrefab(path, last);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = EngineLoop.LoadPrefab(path, last);
                return prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset)) return null;
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = last };
            // Any other concrete Object type gives a new blank object named after the path's last
            // part, whether or not a file is there, unlike Unity, which returns null for a missing
            // asset.
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = last;
            return blank;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs at once and the request is already done, while Unity's request may
            // complete in later frames.
            return new ResourceRequest { assetValue = Load(path, type), doneValue = true, progressValue = 1f };
        }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Path.Combine(Folder, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'), type))
                .Where(o => o != null).ToArray();
        }
    }
}
