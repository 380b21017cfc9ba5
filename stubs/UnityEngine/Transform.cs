// Stand-in for Unity's Transform (positions only, no scale): the host (Unity) does not run here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;

        public Quaternion rotation;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// forward is always world +z here, whatever the rotation, while Unity's forward turns with
        /// the transform's rotation.
        /// </summary>
        public Vector3 forward
        {
            get { return Vector3.forward; }
        }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public void SetParent(Transform p)
        {
            var at = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
            position = at;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
