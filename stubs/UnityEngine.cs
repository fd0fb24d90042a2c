// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not Unity itself: only the members
// that the project's scripts call, and in Engine the engine's own part that they rely on: game time,
// Invoke, messages and loading a scene. No rendering, physics or audio output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each script of this object that has it.
        /// As in Unity, an inactive object gets no message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf)
                return;
            foreach (var script in GetComponents<MonoBehaviour>())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class Renderer : Behaviour { }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// Saved values, kept for the run. A key never set reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        static string last;

        /// <summary>
        /// Writes the message to the console, but not when it only repeats the one just before it,
        /// since scripts log from Update every frame.
        /// </summary>
        public static void Log(object message)
        {
            var text = message == null ? "Null" : message.ToString();
            if (text != last)
                Console.WriteLine(text);
            last = text;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("scene loaded: " + name);
        }
    }

    /// <summary>
    /// The engine's own part, which Unity does itself: the scene's objects, frames in game time,
    /// the pending Invokes and the messages to scripts.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<(float due, MonoBehaviour script, string method)> invokes =
            new List<(float due, MonoBehaviour script, string method)>();

        /// <summary>
        /// Drops the scene's objects and pending Invokes, as loading another scene does.
        /// </summary>
        public static void Unload()
        {
            objects.Clear();
            unstarted.Clear();
            invokes.Clear();
        }

        /// <summary>
        /// Makes a scene object carrying the given components and fills their public fields as a
        /// scene does: a GameObject with a new active object named after the field, a GameObject[]
        /// with three, a component with a new object carrying it, whose fields are filled the same way.
        /// </summary>
        public static GameObject Create(string name, params Type[] components)
        {
            var made = new GameObject(name);
            objects.Add(made);
            foreach (var type in components)
            {
                var component = made.AddComponent(type);
                if (component is MonoBehaviour script)
                    unstarted.Add(script);
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (field.FieldType == typeof(GameObject))
                        field.SetValue(component, Create(field.Name));
                    else if (field.FieldType == typeof(GameObject[]))
                        field.SetValue(component, new[] { Create(field.Name + "[0]"), Create(field.Name + "[1]"), Create(field.Name + "[2]") });
                    else if (typeof(Component).IsAssignableFrom(field.FieldType))
                        field.SetValue(component, Create(field.Name, field.FieldType).GetComponents<Component>().First(field.FieldType.IsInstanceOfType));
                }
            }
            return made;
        }

        /// <summary>
        /// Sends Awake to each script made since the last call, then Start, as a scene's load does.
        /// </summary>
        public static void Begin()
        {
            var scripts = unstarted.ToArray();
            unstarted.Clear();
            foreach (var script in scripts)
                Call(script, "Awake", null);
            foreach (var script in scripts)
                Call(script, "Start", null);
        }

        /// <summary>
        /// One frame: game time moves on by the step times Time.timeScale, the Invokes that came due
        /// run, and each object gets Update.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            while (invokes.Count > 0 && invokes[0].due <= Time.time)
            {
                var (_, script, method) = invokes[0];
                invokes.RemoveAt(0);
                Call(script, method, null);
            }
            foreach (var o in objects.ToArray())
                o.SendMessage("Update");
        }

        internal static void Schedule(MonoBehaviour script, string method, float delay)
        {
            var due = Time.time + delay;
            var at = invokes.FindIndex(i => i.due > due);
            invokes.Insert(at < 0 ? invokes.Count : at, (due, script, method));
        }

        internal static void Call(MonoBehaviour script, string name, object value)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }
}
