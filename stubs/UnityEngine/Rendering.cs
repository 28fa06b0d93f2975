// Stand-in for Unity's rendering, animation and audio parts: Camera, Renderer (Mesh/SkinnedMesh/ParticleSystem),
// Material, Shader, Texture, Sprite, Animator, AudioSource/AudioListener/AudioClip, ParticleSystem. They keep
// their values and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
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
        public float fieldOfView { get; set; } = 60f;
        public float aspect { get; set; } = 16f / 9f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        // The ray from the camera through a screen point (pixels, origin bottom left), perspective or orthographic.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            Transform t = transform;
            if (orthographic)
                return new Ray(t.position + t.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane), t.forward);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 dir = t.rotation * new Vector3(nx * h * aspect, ny * h, 1f);
            return new Ray(t.position, dir);
        }
    }

    public abstract class Renderer : Component
    {
        Material materialValue, sharedValue;
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get { return sharedValue; } set { sharedValue = value; materialValue = null; } }
        // As in Unity, reading `material` makes the renderer's own copy of the shared material.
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
        public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } set { sharedMaterial = value != null && value.Length > 0 ? value[0] : null; } }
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

    public class Texture : Object { public int width { get; set; } public int height { get; set; } }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name;
            renderQueue = source.renderQueue;
            foreach (var p in source.properties) properties[p.Key] = p.Value;
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_ST_offset", Vector2.zero); } set { properties["_MainTex_ST_offset"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST_scale", Vector2.one); } set { properties["_MainTex_ST_scale"] = value; } }
        T Get<T>(string key, T fallback) { object v; return properties.TryGetValue(key, out v) && v is T t ? t : fallback; }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public bool HasProperty(string name) { return properties.ContainsKey(name); }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public string playingState { get; private set; }
        T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T t ? t : default(T); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public void Play(string stateName) { playingState = stateName; }
        public void Play(string stateName, int layer) { playingState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { playingState = stateName; }
    }

    public class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public float time { get; set; }
        public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
        public void Play() { playing = clip != null; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { playing = false; time = 0f; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize { get; set; } = 1f;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public float time { get; private set; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { time = 0f; }
        public void Simulate(float t) { time += t; }
        public void Simulate(float t, bool withChildren) { time += t; }
        public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
    }
}

namespace UnityEngine
{
    // Static batching only changes how meshes are drawn: nothing to do here.
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
