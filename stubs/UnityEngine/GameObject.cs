// Stand-in for Unity's GameObject: the host (Unity) does not run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        /// <summary>
        /// Awake at once (or at the first activation), then OnEnable when active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
                Host.Enable(c);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Switch(this, value);
        }

        static void Switch(GameObject go, bool on)
        {
            foreach (var c in go.components.ToArray())
            {
                if (on)
                    Host.Enable(c);
                else if (c is Behaviour && ((Behaviour)c).enabled)
                    Host.Send(c, "OnDisable");
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Switch(child.gameObject, on);
        }
    }
}
