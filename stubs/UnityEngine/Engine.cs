// Stand-in for the Unity engine: the frame loop that the console player drives, time, input, and the
// small services that the game's scripts call. Art and sounds are names only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static int frame;

        internal static void Log(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);

        static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        // One frame of dt seconds of real time; game time moves by dt * timeScale.
        public static void RunFrame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.real += dt;
            Time.game += Time.deltaTime;

            // Awake waits for the next frame here, unlike Unity, which calls it as soon as the
            // object is made or loaded active.
            foreach (var b in Active<MonoBehaviour>().Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
            foreach (var b in Active<MonoBehaviour>().Where(b => b.awoken && !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in Active<MonoBehaviour>().Where(b => b.started))
                if (b.gameObject.activeInHierarchy) b.Call("Update");

            foreach (var c in routines.ToList())
            {
                if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
                else if (c.Ready) c.Step();
            }

            Physics();

            foreach (var d in doomed.Where(d => d.due <= Time.game + 1e-6).ToList())
            {
                doomed.Remove(d);
                d.obj.Kill();
            }
            SceneManager.LoadPending();
            Input.EndFrame();
        }

        static void Physics()
        {
            // Bodies move only by their velocity and spin. Unlike Unity's 2D physics, there is no
            // gravity, mass or push between solid bodies.
            foreach (var body in Active<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                body.transform.rotation.angle += body.angularVelocity * Time.deltaTime;
            }
            var colliders = Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 gap = a.transform.position - b.transform.position;
                    float reach = a.radius * a.transform.localScale.x + b.radius * b.transform.localScale.x;
                    if (a.gameObject == b.gameObject || gap.x * gap.x + gap.y * gap.y >= reach * reach) continue;
                    now.Add((a, b));
                    bool entered = !touching.Contains((a, b));
                    // Only trigger enter, trigger stay and collision enter are sent. Unity also
                    // sends the exit messages and OnCollisionStay2D.
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = entered ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                        a.gameObject.SendMessage(message, b);
                        b.gameObject.SendMessage(message, a);
                    }
                    else if (entered)
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b, gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a, gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        // Scene loads end every object and what runs on them.
        internal static void Clear()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
        }
    }

    public static class Time
    {
        internal static double game, real;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)game;
    }

    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static bool button, buttonDown, buttonUp;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// Only button 0 is tracked and other buttons always read false, unlike Unity, which
        /// reports them too.
        /// </summary>
        public static bool GetMouseButton(int b) => b == 0 && button;
        public static bool GetMouseButtonDown(int b) => b == 0 && buttonDown;
        public static bool GetMouseButtonUp(int b) => b == 0 && buttonUp;

        // For the player: the keys held from now on, and the left button.
        public static void SetKeys(IEnumerable<KeyCode> keys)
        {
            var next = new HashSet<KeyCode>(keys);
            pressed.UnionWith(next.Except(held));
            held = next;
        }

        public static void SetMouseButton(bool down)
        {
            buttonDown |= down && !button;
            buttonUp |= !down && button;
            button = down;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            buttonDown = buttonUp = false;
        }
    }

    public class Camera
    {
        /// <summary>
        /// There is one camera with a fixed 800 by 600 size. In Unity, main is the camera tagged
        /// MainCamera and its size follows the screen.
        /// </summary>
        public static Camera main = new Camera();
        public int pixelWidth = 800, pixelHeight = 600;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip?.name);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string key, bool value) => bools[key] = value;
        public bool GetBool(string key) => bools.TryGetValue(key, out var value) && value;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and are lost when the player ends, unlike Unity, which
        /// saves them to disk.
        /// </summary>
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : "";
        public static void SetString(string key, string value) => strings[key] = value;
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        // Bad JSON throws ArgumentException, as Unity's does.
        public static T FromJson<T>(string json)
        {
            try { return JsonConvert.DeserializeObject<T>(json); }
            catch (JsonException e) { throw new ArgumentException(e.Message, e); }
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quiet Harbor", "Earth");
        public static bool hasQuit;

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set => dataPath = value;
        }

        /// <summary>
        /// Only sets a flag that the player's loop checks, unlike Unity, which closes the
        /// application.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }
}
