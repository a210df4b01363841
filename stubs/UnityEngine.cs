// Stand-in for the Unity engine: only the members the game's scripts call, a small frame loop
// (World) and, in place of the renderer, one printed line for each thing a player sees or hears.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                // Each component is copied shallowly, and unlike Unity no children are copied; the
                // rotation argument is ignored and the copy has no parent.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.name = copy.name;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool live;
        public Transform transform { get; }
        public bool activeSelf { get; private set; }

        /// <summary>
        /// A new GameObject starts hidden, so a scene can be wired before anything runs.
        /// </summary>
        public GameObject(string name)
        {
            // Unlike Unity, where a new GameObject starts active, activeSelf starts false here.
            this.name = name;
            transform = AddComponent<Transform>();
            World.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Only a change the player can see is printed.
            if (transform.parent == null || transform.parent.gameObject.live) Debug.Log(name + (value ? " shown" : " hidden"));
            Refresh();
        }

        /// <summary>
        /// Calls methodName, private ones too, on each of its MonoBehaviours that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) found |= mb.Call(methodName, value);
            // Throws when no MonoBehaviour has the method, where Unity by default logs an error
            // instead.
            if (!found) throw new MissingMethodException(name, methodName);
        }

        /// <summary>
        /// Live while it and each of its parents are shown. Going live runs Awake the first time, then
        /// OnEnable; no longer live, its coroutines stop.
        /// </summary>
        internal void Refresh()
        {
            bool now = activeSelf && (transform.parent == null || transform.parent.gameObject.live);
            if (now == live) return;
            live = now;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                // Going off only stops coroutines; unlike Unity, no OnDisable is called, and Start
                // never runs on going live.
                if (!now)
                {
                    World.routines.ForEach(r => r.stopped |= r.owner == mb);
                    continue;
                }
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    mb.Call("Awake");
                }
                if (live) mb.Call("OnEnable");
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;

        public void Invoke(string methodName, float time) => World.invokes.Add((World.time + time, this, methodName));

        /// <summary>
        /// Runs the routine to its first yield at once; the frame loop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Starts even on an object that is not live, where Unity refuses to start a coroutine
            // on an inactive object.
            var r = new World.Routine { owner = this, steps = routine };
            World.routines.Add(r);
            World.Step(r);
        }

        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new();
        Vector3 scale = Vector3.one;
        /// <summary>
        /// A plain field: unlike Unity's world position, it does not follow the parent when the
        /// parent moves.
        /// </summary>
        public Vector3 position;

        public Vector3 localScale { get => scale; set => Debug.Log(name + " scale " + (scale = value).x); }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            gameObject.Refresh();
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Animator : Component
    {
        public void Play(string stateName, int layer, float normalizedTime) => Debug.Log(name + " plays " + stateName);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Debug.Log(name + " plays " + clip.name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + " particles played");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log(name + " particles stopped");
        }
    }

    /// <summary>
    /// Blank placeholder art: only a name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        /// <summary>
        /// Exact comparison, where Unity's == treats very close vectors as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float d = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (d <= maxDistanceDelta) return target;
            float k = maxDistanceDelta / d;
            return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    /// <summary>
    /// Saved values, kept in memory; 0 and "" when unset.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// What the machine's network interfaces say, unless a test sets it.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } =
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 s, where Unity's varies from frame to frame.
        /// </summary>
        public static float deltaTime => World.frame;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Stand-in only: the engine's world and its frame loop.
    /// </summary>
    public static class World
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
            public bool stopped;
        }

        internal const float frame = 0.02f;
        internal static double time;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(double due, MonoBehaviour owner, string method)> invokes = new();
        internal static readonly List<Routine> routines = new();

        /// <summary>
        /// Forgets every object, timer and coroutine, before a scene is built.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            time = 0;
        }

        /// <summary>
        /// Lets seconds of game time pass in frames: due Invokes, due coroutines, then Update of each
        /// live MonoBehaviour.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (double end = time + seconds - frame / 2; time < end;)
            {
                time += frame;
                foreach (var i in invokes.Where(i => i.due <= time + 1e-4).ToList())
                {
                    invokes.Remove(i);
                    i.owner.Call(i.method);
                }
                // Coroutines resume before Update here, where Unity resumes them after Update in
                // the same frame.
                foreach (var r in routines.Where(r => !r.stopped && r.due <= time + 1e-4).ToList()) Step(r);
                routines.RemoveAll(r => r.stopped);
                foreach (var go in objects.Where(o => o.live).ToList())
                {
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) mb.Call("Update");
                }
            }
        }

        internal static void Step(Routine r)
        {
            if (r.steps.MoveNext() && !r.stopped) r.due = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            else r.stopped = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;
        public string text { get => value; set => Debug.Log(name + " text: " + (this.value = value)); }
    }

    public class Image : Component
    {
        Sprite value;
        public Sprite sprite { get => value; set => Debug.Log(name + " sprite " + (this.value = value)?.name); }
    }
}
