// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): scene objects with their components, messages found by name,
// coroutines and invokes. Only the members that the game's scripts and the other stand-ins call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame; a null object is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        /// <summary>False for null and for what has been destroyed.</summary>
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T));
        }

        /// <summary>Adds first whatever the type's RequireComponent asks for and is missing.</summary>
        Component Add(System.Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (components.Find(c => required.type.IsInstanceOfType(c)) == null) Add(required.type);
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        /// <summary>Calls the method on every script of this object that has it, whatever its access.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Send(methodName, value)) System.Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object value)
        {
            bool received = false;
            foreach (var script in GetComponents<MonoBehaviour>())
                received |= script.Call(methodName, value);
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal bool started;

        /// <summary>Runs to the first yield at once; WaitForSeconds resumes it after that much game time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            new Routine { owner = this, body = routine }.Resume();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.routines.Add(new Routine { owner = this, invoke = methodName, due = Engine.time + time });
        }

        /// <summary>Calls the named method if this script has it; one that returns IEnumerator runs as a coroutine.</summary>
        internal bool Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            var result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            if (result is IEnumerator routine) StartCoroutine(routine);
            return true;
        }
    }

    /// <summary>A coroutine or an Invoke waiting for its time; it ends with its script.</summary>
    class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string invoke;
        internal double due;

        internal void Resume()
        {
            Engine.routines.Remove(this);
            if (invoke != null)
            {
                owner.Call(invoke);
            }
            else if (body.MoveNext())
            {
                due = Engine.time + ((body.Current as WaitForSeconds)?.seconds ?? Engine.step);
                Engine.routines.Add(this);
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal float angle;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>The parent's position plus the local one; the parents' rotation and scale are left out.</summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>The game turns about z only.</summary>
        public Quaternion localRotation
        {
            get { return Quaternion.Euler(0, 0, angle); }
            set { angle = value.angle; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            angle += zAngle;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }
}
