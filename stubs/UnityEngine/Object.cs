// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): no editor, renderer or serializer, only what the game's scripts
// call. Host.cs runs the frames that drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroys.Add((obj, Host.now + t));
        }

        public static T Instantiate<T>(T original) where T : Object { return Host.Clone(original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Host.Clone(original);
            Transform t = copy is GameObject g ? g.transform : (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Deactivating an object stops the coroutines of its scripts and of its children's.
            if (value) return;
            Host.StopRoutines(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awake, started, isOn;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
        internal bool stopped;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Host.Call(this, methodName);
            return Host.Start(new Coroutine { owner = this, name = methodName, routine = routine });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.Start(new Coroutine { owner = this, routine = routine });
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopRoutines(r => r.owner == this && r.name == methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, name = methodName, next = Host.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
        }

        /// <summary>
        /// Writes through Debug.WriteLine to the .NET debug output, not to a Unity console, so the
        /// message appears only where a debug listener is attached.
        /// </summary>
        public static void print(object message) { System.Diagnostics.Debug.WriteLine(message); }
    }

    /// <summary>Positions and rotations are world values: a parent only counts for activeInHierarchy.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        /// <summary>
        /// Here localRotation is the same value as rotation, while in Unity it is relative to the
        /// parent.
        /// </summary>
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
