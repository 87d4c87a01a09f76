// Stand-in for Unity's Object: a name and Destroy, deferred to the end of the frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<GameObject> pending = new List<GameObject>();

        public string name;

        public static void Destroy(Object obj)
        {
            pending.Add((GameObject)obj);
        }

        internal static void DestroyPending()
        {
            foreach (var go in pending)
            {
                go.transform.parent = null;
                go.Forget();
            }
            pending.Clear();
        }
    }
}
