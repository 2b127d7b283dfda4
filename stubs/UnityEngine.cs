// A plain stand-in of the Unity engine (a whole engine is not rebuilt): the members that the
// scripts call, and in Engine the frames that run them for the host, which builds the scenes.
// PlayerPrefs live in memory; sounds and animations are listed as played, not heard or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Played = new List<string>();
        public static string Scene;
        public static string NextScene;
        public static bool Ended;

        class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public float next;
            public float rate;
        }
        static List<Repeat> repeats = new List<Repeat>();

        public static void Frame(float seconds)
        {
            if (NextScene != null)
            {
                Objects.Clear();
                repeats.Clear();
                Scene = NextScene;
                NextScene = null;
                Scenes[Scene]();
            }
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour script in ActiveScripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in ActiveScripts())
            {
                Call(script, "Update");
            }
            foreach (Repeat repeat in repeats.ToArray())
            {
                while (repeat.owner.gameObject.activeSelf && Time.time >= repeat.next)
                {
                    repeat.next += repeat.rate;
                    Call(repeat.owner, repeat.method);
                }
            }
            Input.touches.Clear();
        }

        // Presses an active object: its Button, or else OnMouseUp on its scripts.
        public static bool Click(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                return false;
            }
            Button button = target.GetComponent<Button>();
            if (button != null)
            {
                button.onClick.Invoke();
            }
            else
            {
                target.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, "OnMouseUp"));
            }
            return true;
        }

        public static IEnumerable<MonoBehaviour> ActiveScripts()
        {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, next = Time.time + time, rate = rate });
        }

        // Calls a script's method, private or not, where it takes as many arguments as given.
        public static bool Call(MonoBehaviour script, string method, params object[] arguments)
        {
            MethodInfo target = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (target == null || target.GetParameters().Length != arguments.Length)
            {
                return false;
            }
            target.Invoke(script, arguments);
            return true;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        // Like the engine, a new object stands in the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// scripts, which this stub never calls.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is made with new and gets no Awake call, unlike Unity, which runs
            // Awake as soon as AddComponent adds a script.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.InvokeRepeating(this, methodName, time, repeatRate);
        }

        // A clone keeps the original's name, with "(Clone)", and takes the given place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is an empty object with only the name and place, unlike Unity, which
            // copies the original's components and children.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.SetPositionAndRotation(position, rotation);
            return clone;
        }
    }

    public class Animator : Component
    {
        public void Play(string stateName, int layer, float normalizedTime) { Engine.Played.Add(stateName); }
    }

    // A blank placeholder of a sound file: a clip that has only its name.
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Engine.Played.Add(clip.name); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A writable field here, whereas Unity's Time.time is read-only.
        /// </summary>
        public static float time;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is never returned here, unlike Unity's
        /// float Range, which can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive); }
    }

    public static class Application
    {
        public static void Quit() { Engine.Ended = true; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    // The host adds this frame's touches and sets the screen's size.
    public static class Input
    {
        public static List<Touch> touches = new List<Touch>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Dropdown : Component
    {
        /// <summary>
        /// Setting value is a plain field write that raises no onValueChanged, unlike Unity's
        /// Dropdown, whose value setter fires it.
        /// </summary>
        public int value;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { listeners.ForEach(call => call()); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The named scene replaces the loaded one when the next frame begins.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.NextScene = sceneName; }
    }
}
