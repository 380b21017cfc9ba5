// The host's own part of the Unity stand-in (not Unity API): runs a frame, presses a key for the
// next frame and empties the scene. Messages are called by name, private too, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// One frame of dt seconds: Start, FixedUpdate, physics, Update, due invokes, then due
        /// destroys.
        /// </summary>
        public static void Frame(float dt)
        {
            keys.Clear();
            keys.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (var b in Object.FindObjectsOfType<Behaviour>().Where(b => !b.started))
                if (Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // Runs FixedUpdate once per frame with the frame's delta, unlike Unity, which runs it
            // on a fixed timestep zero or more times per frame.
            foreach (var b in Object.FindObjectsOfType<Behaviour>().Where(b => b.started))
                if (Running(b))
                    Send(b, "FixedUpdate");
            Step();
            foreach (var b in Object.FindObjectsOfType<Behaviour>().Where(b => b.started))
                if (Running(b))
                    Send(b, "Update");

            foreach (var i in invokes.ToArray())
            {
                if (i.target.destroyed)
                    invokes.Remove(i);
                else if (Time.time >= i.due)
                {
                    i.due += i.rate;
                    Send(i.target, i.method);
                }
            }
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(d);
                Remove(d.Key);
            }
        }

        /// <summary>Empties the scene and resets time.</summary>
        public static void Clear()
        {
            foreach (var go in GameObject.all.ToArray())
                Remove(go);
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            pressed.Clear();
            keys.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            quit = false;
        }

        static bool Running(Behaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Moves bodies by their velocity, then sends OnTriggerEnter / OnTriggerExit and
        /// OnCollisionEnter for boxes of different roots that start or stop overlapping.
        /// </summary>
        static void Step()
        {
            // Bodies only move by their velocity, with no gravity, unlike Unity, where a Rigidbody
            // falls by default.
            foreach (var body in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
                body.transform.position += body.velocity * Time.deltaTime;

            var boxes = Physics.Colliders();
            var now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
            foreach (var a in boxes)
                foreach (var b in boxes)
                    if (a.GetInstanceID() < b.GetInstanceID() && a.transform.root != b.transform.root && Overlap(a, b))
                        now.Add(Tuple.Create(a, b));
            foreach (var p in now.Where(p => !touching.Contains(p)))
            {
                // Trigger messages are sent even when neither object has a Rigidbody, and
                // collision messages need only a Rigidbody on either root, even a kinematic one.
                // Unity needs a Rigidbody for triggers and a non-kinematic one for collisions.
                if (p.Item1.isTrigger || p.Item2.isTrigger)
                    Contact(p, "OnTriggerEnter", p.Item2, p.Item1);
                else if (p.Item1.transform.root.GetComponent<Rigidbody>() || p.Item2.transform.root.GetComponent<Rigidbody>())
                    Contact(p, "OnCollisionEnter", Hit(p.Item2), Hit(p.Item1));
            }
            // OnTriggerStay, OnCollisionStay and OnCollisionExit are never sent, unlike Unity,
            // which sends all three.
            foreach (var p in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
                Contact(p, "OnTriggerExit", p.Item2, p.Item1);
            touching = now;
        }

        static Collision Hit(Collider other)
        {
            return new Collision { contacts = new[] { new ContactPoint { otherCollider = other } } };
        }

        static void Contact(Tuple<BoxCollider, BoxCollider> p, string message, object toFirst, object toSecond)
        {
            Tell(p.Item1.gameObject, message, toFirst);
            Tell(p.Item2.gameObject, message, toSecond);
        }

        static void Tell(GameObject go, string message, object arg)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToArray())
                if (Running(b))
                    Send(b, message, arg);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>Awake on the first activation, then OnEnable for an enabled behaviour.</summary>
        internal static void Enable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed)
                Send(c, "OnEnable");
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (method != null)
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            var go = obj as GameObject;
            if ((object)go != null)
            {
                foreach (var child in go.transform.children.ToArray())
                    Remove(child.gameObject);
                go.transform.SetParent(null);
                GameObject.all.Remove(go);
                // Destroying an object sends neither OnDisable nor OnDestroy, unlike Unity, which
                // calls both.
                foreach (var c in go.components)
                    c.destroyed = true;
            }
            else
                ((Component)obj).gameObject.components.Remove((Component)obj);
            obj.destroyed = true;
        }
    }
}
