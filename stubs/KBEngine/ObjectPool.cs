// Stand-in for the KBEngine plugin's ObjectPool<T>: reuses reclaimed objects; safe across the
// main and network threads.
using System.Collections.Generic;

namespace KBEngine
{
    public static class ObjectPool<T> where T : new()
    {
        private static readonly Stack<T> _objects = new Stack<T>();

        public static T CreateObject()
        {
            lock (_objects)
            {
                if (_objects.Count > 0)
                    return _objects.Pop();
            }
            return new T();
        }

        public static void ReclaimObject(T item)
        {
            lock (_objects)
            {
                _objects.Push(item);
            }
        }
    }
}
