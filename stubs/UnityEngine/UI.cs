// Stand-in for the Unity engine: the UI parts, their events, and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> listener) => listeners.Add(listener);

        public void Invoke(T arg)
        {
            foreach (var listener in listeners)
                try { listener(arg); }
                catch (Exception e) { Engine.Log(e); }
        }
    }

    /// <summary>
    /// Unlike Unity, where UnityEvent is a separate non-generic class, this one derives from
    /// UnityEvent&lt;bool&gt;: no-argument listeners are wrapped to ignore the value, and Invoke()
    /// passes true.
    /// </summary>
    public class UnityEvent : UnityEvent<bool>
    {
        public void AddListener(Action listener) => AddListener(_ => listener());
        public void Invoke() => Invoke(true);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Component
    {
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // For the player: each scene's name and what builds it.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                // An unknown scene name only prints a console line here and leaves the current
                // scene in place, whereas Unity reports it through its error log.
                Console.WriteLine("scene " + sceneName + " couldn't be loaded");
                return;
            }
            Engine.Clear();
            active.name = sceneName;
            build();
            Console.WriteLine("scene " + sceneName);
        }
    }
}
