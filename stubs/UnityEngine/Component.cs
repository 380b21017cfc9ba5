// Stand-in for Unity's Component: the host (Unity) does not run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object's components and those of its active children.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            // Includes this object's own components whatever its active state, whereas Unity
            // returns only components found on active GameObjects.
            var found = new List<T>(gameObject.components.OfType<T>());
            foreach (var child in transform.children)
                if (child.gameObject.activeSelf)
                    found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }
}
