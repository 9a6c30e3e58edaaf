// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the types and members that the
// game's scripts and the example call. Scene loading and the frame loop are in SceneManager.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// Takes effect at once and only for a GameObject, since a component fails the cast; Unity
        /// destroys at the end of the frame and can destroy a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).Remove();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return SceneManager.objects.Where(g => g.activeSelf)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal IEnumerable<MonoBehaviour> Scripts
        {
            get { return components.OfType<MonoBehaviour>(); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active)
                Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                Wake();
            else
                foreach (MonoBehaviour script in Scripts)
                    script.StopAllCoroutines();
        }

        // Awake runs once, when the script is added to an active object or its object first becomes active.
        void Wake()
        {
            foreach (MonoBehaviour script in Scripts.Where(s => !s.awoken).ToArray())
            {
                script.awoken = true;
                script.Call("Awake");
            }
        }

        /// <summary>
        /// With no receiving method this does nothing, where Unity's default RequireReceiver logs
        /// an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in Scripts.ToArray())
                script.Call(methodName, value);
        }

        public static GameObject Find(string name)
        {
            return SceneManager.objects.FirstOrDefault(g => g.active && g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return SceneManager.objects.Where(g => g.active && g.tag == tag).ToArray();
        }

        internal void Remove()
        {
            SceneManager.objects.Remove(this);
            destroyed = true;
            foreach (Component component in components)
                component.destroyed = true;
            SetActive(false);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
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
        internal bool awoken, started;
        readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        // Runs the coroutine to its first yield at once.
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            routines.Add(r);
            Resume(r);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = SceneManager.frameCount;
            r.resumeAt = Time.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // A yield resumes in a later frame, a WaitForSeconds once that much scaled time has passed.
        internal void ResumeCoroutines()
        {
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < SceneManager.frameCount && Time.now >= r.resumeAt - 1e-4)
                    Resume(r);
        }

        // Calls a method of the script by name, private ones too, as the engine does.
        internal object Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method?.GetParameters().Length > 0 ? new[] { value } : null;
            // DoNotWrapExceptions lets a script's exception escape and end the frame, where Unity
            // logs it and goes on with the other scripts.
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Collider : Component
    {
    }

    public class RectTransform : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and Boot clears them, where Unity saves PlayerPrefs between
        /// runs.
        /// </summary>
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        internal static bool quit;

        public static int loadedLevel
        {
            get { return SceneManager.current; }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.Request(index, index);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.Request(Array.IndexOf(SceneManager.buildList, name), name);
        }

        /// <summary>
        /// Only sets a flag that Program.Command reports; Unity ends the player, and ignores the
        /// call in the editor.
        /// </summary>
        public static void Quit()
        {
            quit = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
