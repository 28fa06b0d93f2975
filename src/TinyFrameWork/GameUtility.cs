using UnityEngine;

namespace TinyFrameWork
{
    /// <summary>
    /// Helpers the windows use to reach the children of their prefab.
    /// </summary>
    public static class GameUtility
    {
        /// <summary>
        /// Finds the child at the given name or "a/b" path under target, searching each level of
        /// the hierarchy in turn; null when no descendant matches.
        /// </summary>
        public static Transform FindDeepChild(GameObject target, string childName)
        {
            Transform result = target.transform.Find(childName);
            for (int i = 0; result == null && i < target.transform.childCount; i++)
            {
                result = FindDeepChild(target.transform.GetChild(i).gameObject, childName);
            }
            return result;
        }

        /// <summary>
        /// The component T of the child FindDeepChild finds; null when there is no such child.
        /// </summary>
        public static T FindDeepChild<T>(GameObject target, string childName) where T : Component
        {
            Transform child = FindDeepChild(target, childName);
            return child == null ? null : child.GetComponent<T>();
        }
    }
}
