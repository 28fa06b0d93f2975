using UnityEngine;

/// <summary>
/// A component singleton: the first use of Instance puts T on a new GameObject named after T, kept
/// across scene loads, and calls Initialize. DeInitialize is the hook for teardown.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                m_Instance = go.AddComponent<T>();
                m_Instance.Initialize();
            }
            return m_Instance;
        }
    }

    public virtual void Initialize()
    {
    }

    public virtual void DeInitialize()
    {
    }
}
