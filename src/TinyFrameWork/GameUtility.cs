using UnityEngine;

namespace TinyFrameWork
{
    /// <summary>
    /// Helpers the windows use to reach the children of their prefab.
    /// </summary>
    public static class GameUtility
    {
        /// <summary>
        /// Finds the child at the given name or "a/b" path under target, trying the path from target
        /// and then from each descendant in turn; when none holds it, gives what target's
        /// transform.Find gives.
        /// </summary>
        public static Transform FindDeepChild(GameObject target, string childName)
        {
            Transform result = FindHeldChild(target.transform, childName.Split('/'));
            return result != null ? result : target.transform.Find(childName);
        }

        private static Transform FindHeldChild(Transform parent, string[] path)
        {
            Transform step = parent;
            for (int i = 0; step != null && i < path.Length; i++)
            {
                Transform next = null;
                for (int c = 0; next == null && c < step.childCount; c++)
                {
                    if (step.GetChild(c).name == path[i])
                    {
                        next = step.GetChild(c);
                    }
                }
                step = next;
            }
            for (int c = 0; step == null && c < parent.childCount; c++)
            {
                step = FindHeldChild(parent.GetChild(c), path);
            }
            return step;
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
