// Stand-in for the Unity engine: objects, components and behaviours, only the members that the
// game's scripts and the console player call. Art and sounds are names only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.Dead, bGone = b is null || b.Dead;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add((obj, Time.game + t));

        internal virtual void Kill() => destroyed = true;

        // An active copy with the same tag and transform and a copy of each component; references
        // to the original object or its parts point at the copy.
        public static Object Instantiate(Object original)
        {
            var source = (GameObject)original;
            // The copy is always active and gets no children. In Unity, a clone keeps the
            // original's active state and its child objects.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var part in source.components.Where(c => !(c is Transform)))
            {
                // A behaviour copied after it has already run keeps its awoken and started flags,
                // so the clone gets no Awake or Start. Unity runs both on every new clone.
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[part] = clone;
            }
            foreach (var clone in copy.components)
                for (var type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(clone) is object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(clone, mapped);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only changes the flag; no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        internal override void Kill()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            transform.SetParent(null);
            foreach (var child in transform.children.ToList())
                child.gameObject.Kill();
        }

        // Runs the method of that name on each behaviour of this object that has it, private too.
        internal void SendMessage(string method, object arg)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(method, arg);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Dead => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        internal override void Kill() { destroyed = true; gameObject.components.Remove(this); }

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children.Where(c => c.gameObject.activeInHierarchy))
            {
                var found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string method) => StartCoroutine((IEnumerator)Find(method).Invoke(this, null));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string method, float time) => StartCoroutine(Later(method, time));

        IEnumerator Later(string method, float time)
        {
            yield return new WaitForSeconds(time);
            Call(method);
        }

        MethodInfo Find(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // An exception in a script is printed and the frame goes on, as Unity logs it.
        internal void Call(string method, params object[] args)
        {
            var found = Find(method);
            if (found == null || found.GetParameters().Length != args.Length) return;
            try { found.Invoke(this, args); }
            catch (TargetInvocationException e) { Engine.Log(e.InnerException); }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        int frame;

        internal bool Ready => routine.Current is YieldInstruction wait
            ? (wait.real ? Time.real : Time.game) >= wait.due - 1e-6
            : Engine.frame > frame;

        internal void Step()
        {
            frame = Engine.frame;
            bool going;
            try { going = routine.MoveNext(); }
            catch (Exception e) { Engine.Log(e); going = false; }
            if (!going) Engine.routines.Remove(this);
        }
    }

    public class YieldInstruction
    {
        internal double due;
        internal bool real;
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) { due = Time.game + seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float seconds) { due = Time.real + seconds; real = true; }
    }

    // Objects are not nested in space: local and world values are the same.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Transform FindChild(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
    }

    // A circle; its radius is scaled by its transform's localScale.x.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject;
    }
}
