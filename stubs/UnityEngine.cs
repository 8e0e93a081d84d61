// Stand-in for the Unity engine: the members these scripts call, with Unity's behaviour where they
// depend on it (activation, messages found by name, Start before Update, Invoke, coroutines).
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part only (the example and the tests): the device's setting and the played clock.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// The raw language value that the stand-in activity's getLanguageType answers.
        /// </summary>
        public static int deviceLanguage;
        internal static double clock;
        internal static List<(double due, MonoBehaviour owner, string method, IEnumerator routine)> timers = new List<(double, MonoBehaviour, string, IEnumerator)>();

        /// <summary>
        /// Plays frames of 10 ms for the given time: pending Starts, then Updates, then due Invokes
        /// and coroutines.
        /// </summary>
        public static void Play(float seconds)
        {
            for (double end = clock + seconds - 1e-6; clock < end;)
            {
                clock += 0.01;
                var live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live).ToList();
                foreach (var b in live.Where(b => b.live && !b.started))
                {
                    b.started = true;
                    b.Send("Start");
                }
                foreach (var b in live.Where(b => b.live && b.started))
                {
                    b.Send("Update");
                }
                foreach (var t in timers.Where(t => t.due <= clock + 1e-6).ToList())
                {
                    timers.Remove(t);
                    if (t.owner.destroyed)
                    {
                        continue;
                    }
                    if (t.routine != null)
                    {
                        t.owner.Step(t.routine);
                    }
                    else
                    {
                        t.owner.Send(t.method);
                    }
                }
            }
        }

        /// <summary>
        /// Starts afresh, as a new install: no objects, no timers, nothing saved.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            timers.Clear();
            PlayerPrefs.saved.Clear();
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                var parts = go.transform.GetComponentsInChildren<Transform>(true);
                go.destroyed = true;
                go.Refresh();
                foreach (var t in parts)
                {
                    GameObject.all.Remove(t.gameObject);
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// There are no scene loads here, so there is nothing to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool active
        {
            get => activeInHierarchy;
            set => SetActive(value);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        /// <summary>
        /// Brings every script of this object and its children in line with whether it is active.
        /// </summary>
        internal void Refresh()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Sync();
            }
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Refresh();
            }
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Sync();
            return c;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// The object's own components first, then its children's, depth-first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var found = new List<T>();
            void walk(Transform t)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    found.AddRange(t.gameObject.components.OfType<T>());
                    t.children.ForEach(walk);
                }
            }
            walk(transform);
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                gameObject.Refresh();
            }
        }
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool live, started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>
        /// Awake and OnEnable when the object becomes active in the hierarchy, OnDisable when it stops.
        /// </summary>
        internal void Sync()
        {
            bool on = !destroyed && gameObject.activeInHierarchy;
            if (on == live)
            {
                return;
            }
            live = on;
            if (!on)
            {
                StopAllCoroutines();
                Send("OnDisable");
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (live)
            {
                Send("OnEnable");
            }
        }

        /// <summary>
        /// Calls a message by name, private ones included; an exception is logged, as Unity does.
        /// </summary>
        internal object Send(string method)
        {
            try
            {
                return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal void Step(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    Host.timers.Add((Host.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), this, null, routine));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        public void Invoke(string methodName, float time) => Host.timers.Add((Host.clock + time, this, methodName, null));

        /// <summary>
        /// Runs the IEnumerator method up to its first yield at once.
        /// </summary>
        public void StartCoroutine(string methodName) => Step((IEnumerator)Send(methodName));

        public void StopAllCoroutines() => Host.timers.RemoveAll(t => t.owner == this && t.routine != null);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Rect
    {
        public float width, height;
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
        public Rect textureRect;
        public Texture2D texture;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            textureRect = new Rect { width = width, height = height };
            texture = new Texture2D { name = name };
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Resources
    {
        /// <summary>
        /// Each .png in Resources/path under the working directory becomes a Sprite named after its
        /// file, with the picture's width and height; a missing folder gives none.
        /// </summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine("Resources", path);
            if (!Directory.Exists(dir))
            {
                return new Object[0];
            }
            return Directory.GetFiles(dir, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f =>
            {
                // A PNG's IHDR holds the width and height, big-endian, at bytes 16 and 20.
                var head = File.ReadAllBytes(f);
                return (Object)new Sprite(Path.GetFileNameWithoutExtension(f), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20)));
            }).ToArray();
        }
    }

    /// <summary>
    /// The Android device: only the UnityPlayer class's currentActivity and its getLanguageType.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public T Call<T>(string methodName)
        {
            if (methodName != "getLanguageType")
            {
                throw new NotSupportedException(methodName);
            }
            return (T)(object)Host.deviceLanguage;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
            {
                throw new NotSupportedException(className + "." + fieldName);
            }
            return (T)(object)new AndroidJavaObject();
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}
