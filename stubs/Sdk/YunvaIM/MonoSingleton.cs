// Stand-in for Yunva IM's MonoSingleton<T>: the one T, on an object of its own kept across scenes, made on first use.
using UnityEngine;

namespace YunvaIM
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T current;

        public static T instance
        {
            get
            {
                if (current == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    current = go.AddComponent<T>();
                }
                return current;
            }
        }
    }
}
