// Stand-in for Unity's rendering, animation and audio parts: Camera, Renderer (Mesh/SkinnedMesh/particle renderers),
// Material, Shader, Animator, AudioSource/AudioClip, ParticleSystem, StaticBatchingUtility. They keep their values
// and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The enabled camera on the first active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.LiveObjects())
                    if (go.tag == "MainCamera")
                        foreach (Component c in go.components)
                            if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }
        internal float fieldOfView = 60f;
        public float aspect { get; set; } = (float)Screen.width / Screen.height;

        // The ray from the camera through a screen point (pixels, origin bottom left).
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(transform.position, transform.rotation * new Vector3(nx * h * aspect, ny * h, 1f));
        }

        // The screen point (pixels, origin bottom left; z the depth in front of the camera) of a world point.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((v.x / (v.z * h * aspect) + 1f) * 0.5f * Screen.width, (v.y / (v.z * h) + 1f) * 0.5f * Screen.height, v.z);
        }
    }

    public abstract class Renderer : Component
    {
        Material materialValue, sharedValue;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return sharedValue; } set { sharedValue = value; materialValue = null; } }
        // As in Unity, reading `material` makes the renderer's own copy of its shared material.
        public Material material
        {
            get
            {
                if (materialValue == null)
                {
                    materialValue = sharedValue != null ? new Material(sharedValue) : new Material(Shader.Find("Standard"));
                    sharedValue = materialValue;
                }
                return materialValue;
            }
            set { materialValue = value; sharedValue = value; }
        }
        public Material[] sharedMaterials { get { return sharedValue != null ? new[] { sharedValue } : new Material[0]; } }
        // The renderer's box: its transform's position and scale.
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }
    // Unity 5.x still ships the legacy particle renderer.
    public class ParticleRenderer : Renderer { }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var p in source.properties) properties[p.Key] = p.Value;
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return Get("_Color", Color.white); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_offset", Vector2.zero); } set { properties["_MainTex_offset"] = value; } }
        T Get<T>(string key, T fallback) { object v; return properties.TryGetValue(key, out v) && v is T t ? t : fallback; }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T t ? t : default(T); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    // Plays nothing: a clip "plays" from Play until Stop or Pause.
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        float time;
        public float startSize { get; set; } = 1f;
        public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
    }

    // Static batching only changes how meshes are drawn: nothing to do here.
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
