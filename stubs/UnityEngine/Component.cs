// Stand-in for Unity's Component.
namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// Unity's gameObject is read-only; this stub's assembly can set it.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }
}
