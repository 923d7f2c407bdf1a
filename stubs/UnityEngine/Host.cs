// Stand-in for the Unity player's loop, played by the example and the tests: it runs frames of
// 0.02 s (Awake, OnEnable, Start, FixedUpdate with physics and trigger messages, Update,
// coroutines and invokes, LateUpdate, then destroys and scene loads), builds a scene through a
// hook when one is loaded, and holds the input of the coming frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FixedStep = 0.02f;

        /// <summary>Builds the scene of a build index when Application.LoadLevel loads it.</summary>
        public static Action<int> sceneBuilder;

        /// <summary>Input: keys and mouse buttons count for the next frame only; touches and the mouse position stay.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static int? levelToLoad;
        static int frame;
        static double fixedTime;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string name;
            internal double next;
            internal float rate;
        }

        /// <summary>Removes every object, as a scene change does, and loads the scene of that index.</summary>
        public static void Load(int level)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); contacts.Clear();
            levelToLoad = null;
            Application.loadedLevel = level;
            sceneBuilder?.Invoke(level);
        }

        /// <summary>Clears the scene, the input and the time scale for a new test.</summary>
        public static void Reset(int level = 0)
        {
            sceneBuilder = null;
            keys.Clear(); touches.Clear(); mouseDown = mouseUp = false;
            Time.timeScale = 1;
            Load(level);
        }

        /// <summary>
        /// Fills each public field of a script that is still unset with a blank placeholder named
        /// after the field: an inactive GameObject, four of them for an array, or a component of the
        /// field's type on a new object. Art and UI that nothing computes stand in this way.
        /// </summary>
        public static T Wire<T>(T script) where T : Component
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(script) == null) f.SetValue(script, Placeholder(f.FieldType, f.Name));
            return script;
        }

        static object Placeholder(Type type, string name)
        {
            if (type.IsArray)
            {
                var a = Array.CreateInstance(type.GetElementType(), 4);
                for (int i = 0; i < 4; i++) a.SetValue(Placeholder(type.GetElementType(), name + i), i);
                return a;
            }
            if (type == typeof(GameObject)) { var g = new GameObject(name); g.SetActive(false); return g; }
            return typeof(Component).IsAssignableFrom(type) ? new GameObject(name).AddComponent(type) : null;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FixedStep); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            float dt = FixedStep * Time.timeScale;
            // The clock counts in doubles, so that a wait ends on the frame it is due.
            now += 0.02 * Time.timeScale;
            Time.deltaTime = dt;
            foreach (var b in Live(false))
            {
                if (!b.awake) { b.awake = true; Call(b, "Awake"); }
                if (b.enabled && !b.isOn) { b.isOn = true; Call(b, "OnEnable"); }
            }
            foreach (var b in Live(false).Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
            for (; fixedTime + 0.02 <= now + 1e-9; fixedTime += 0.02)
            {
                Time.deltaTime = FixedStep;
                Send("FixedUpdate");
                Physics();
                Time.deltaTime = dt;
            }
            Send("Update");
            foreach (var agent in Live(true).OfType<NavMeshAgent>()) agent.Step();
            foreach (var r in routines.ToArray())
                if (!r.stopped && (r.routine.Current is WaitForSeconds ? now >= r.until - 1e-9 : frame > r.frame)) Step(r);
            foreach (var i in invokes.ToArray())
                for (; invokes.Contains(i) && now >= i.next - 1e-9; i.next += i.rate) Call(i.owner, i.name);
            Send("LateUpdate");
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            keys.Clear(); mouseDown = mouseUp = false;
            foreach (var d in destroys.Where(d => d.at <= now + 1e-9).ToArray())
            {
                destroys.Remove(d);
                if (d.obj is GameObject g)
                    foreach (var o in Hierarchy(g))
                    {
                        o.destroyed = true;
                        objects.Remove(o);
                    }
                else if (d.obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            routines.RemoveAll(r => !r.owner || !r.owner.gameObject);
            invokes.RemoveAll(i => !i.owner || !i.owner.gameObject);
            foreach (var b in Live(false).Where(b => b.isOn && !b.enabled)) b.isOn = false;
            if (levelToLoad is int level) Load(level);
        }

        /// <summary>The object and every object under it.</summary>
        static List<GameObject> Hierarchy(GameObject root)
        {
            return objects.Where(o =>
            {
                for (var t = o.transform; t != null; t = t.parent) if (t == root.transform) return true;
                return false;
            }).ToList();
        }

        /// <summary>Stops the coroutines that match, even one that is running now: it ends at its next yield.</summary>
        internal static void StopRoutines(Func<Coroutine, bool> match)
        {
            foreach (var r in routines.Where(match)) r.stopped = true;
            routines.RemoveAll(r => r.stopped);
        }

        /// <summary>Behaviours on objects active in hierarchy; enabled and started ones only when asked.</summary>
        static List<Behaviour> Live(bool running)
        {
            foreach (var o in objects.Where(o => !o.activeInHierarchy)) foreach (var b in o.components.OfType<Behaviour>()) b.isOn = false;
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>())
                .Where(b => !running || (b.enabled && b.started)).ToList();
        }

        static void Send(string method)
        {
            foreach (var b in Live(true).OfType<MonoBehaviour>())
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static Coroutine Start(Coroutine r)
        {
            r.frame = frame;
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            if (!r.routine.MoveNext()) { routines.Remove(r); return; }
            r.frame = frame;
            if (r.routine.Current is WaitForSeconds w) r.until = now + w.seconds;
        }

        internal static IEnumerable<Collider> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        /// <summary>Moves bodies by their velocity, then sends Enter, Stay and Exit for spheres that meet and part.</summary>
        static void Physics()
        {
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                if (!body.isKinematic) body.transform.position += body.velocity * FixedStep;
            var all = Colliders().ToArray();
            var live = new HashSet<Collider>(all);
            contacts.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    bool touching = Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
                    string phase = touching ? (contacts.Add((a, b)) ? "Enter" : "Stay") : contacts.Remove((a, b)) ? "Exit" : null;
                    if (phase == null) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    Message(a.gameObject, trigger, phase, b);
                    Message(b.gameObject, trigger, phase, a);
                }
        }

        /// <summary>Trigger and collision messages reach every script on the object, enabled or not, as in Unity.</summary>
        static void Message(GameObject target, bool trigger, string phase, Collider other)
        {
            object arg = trigger ? other : new Collision { gameObject = other.gameObject, collider = other };
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
                Call(b, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
        }

        /// <summary>Copies an object with its children and their components' fields; references inside the copy point into it.</summary>
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            foreach (var o in Hierarchy(root))
            {
                var copy = new GameObject(o == root ? o.name + "(Clone)" : o.name) { tag = o.tag, layer = o.layer };
                copy.SetActive(o == root || o.activeSelf);
                map[o] = copy;
                map[o.transform] = copy.transform;
                copy.transform.position = o.transform.position;
                copy.transform.rotation = o.transform.rotation;
                foreach (var c in o.components.Where(c => !(c is Transform)))
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType());
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                    pairs.Add((c, cc));
                }
            }
            foreach (var o in map.Keys.OfType<GameObject>())
                if (o != root) ((GameObject)map[o]).transform.parent = (Transform)map[o.transform.parent];
            foreach (var (from, to) in pairs)
            {
                if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
                for (var t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) f.SetValue(to, Map(f.GetValue(from), map));
            }
            return (T)map[original];
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var e in list) copy.Add(Map(e, map));
                return copy;
            }
            return value;
        }
    }
}
