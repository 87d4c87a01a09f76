// Stand-in for Unity's GameObject: components, active state, Find by path and SendMessage.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Components.Add(transform);
            All.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unlike Unity, this sends no OnEnable or OnDisable to the components.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            // Awake runs here even on an inactive object; Unity defers it until the object is
            // first activated.
            Invoke(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var component in Components.ToArray())
                Invoke(component, methodName, value);
        }

        /// <summary>Finds an active object by its path of names from a root object.</summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            // Unlike Unity, a name without '/' matches only root objects, never children.
            return All.Where(go => go.transform.parent == null).Select(go => go.Find(names, 0)).FirstOrDefault(go => go != null);
        }

        private GameObject Find(string[] names, int index)
        {
            if (!activeSelf || name != names[index])
                return null;
            if (index == names.Length - 1)
                return this;
            for (int i = 0; i < transform.childCount; i++)
            {
                var found = transform.GetChild(i).gameObject.Find(names, index + 1);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal void Forget()
        {
            All.Remove(this);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Forget();
        }

        internal static void Invoke(object target, string methodName, object arg)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
        }
    }
}
