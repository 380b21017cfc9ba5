// Stand-in for Unity's Object: the host (Unity) does not run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        internal bool destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID()
        {
            return id;
        }

        static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            return Instantiate(original, source.transform.position, source.transform.rotation);
        }

        /// <summary>
        /// Copies the object's components, field values and children. The copy is put in the
        /// scene active: an inactive original stands for a prefab.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is always activated, unlike Unity, where a clone keeps the original's
            // active state.
            copy.SetActive(true);
            if (original is GameObject)
                return copy as T;
            return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name);
            copy.activeSelf = parent != null && source.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in source.components.Skip(1))
            {
                // MemberwiseClone copies every field, so references into the original's hierarchy
                // still point at the original. Unity copies only serialized fields and remaps such
                // references to the clone.
                var k = (Component)((Object)c).MemberwiseClone();
                k.id = ++lastId;
                k.awoken = k.started = false;
                copy.Attach(k);
            }
            foreach (var child in source.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>
        /// Deferred to the end of the frame, or t seconds later: until then the object is found.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }
}
