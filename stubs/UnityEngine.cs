// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): not the engine, only the members
// that the game's scripts call, so that they build and run outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Does nothing here; in Unity it keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary> Calls the method of that name, private or public, on each component. </summary>
        public void SendMessage(string methodName)
        {
            // A component without the method is skipped silently here, whereas Unity by default
            // logs an error when no component receives the message.
            foreach (Component component in components.ToArray())
            {
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                    ?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component component in t.gameObject.components)
                {
                    if (component is T found) return found;
                }
            }
            return default(T);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
    }

    public class MonoBehaviour : Component { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary> Kept in a plain file in the working folder, one "key=value" a line. </summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load()
        {
            return File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary> The key the host holds down for the current frame. </summary>
        public static KeyCode down;

        public static bool GetKeyDown(KeyCode key) { return key == down; }
    }
}

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text;
        public SubmitEvent onEndEdit = new SubmitEvent();

        public class SubmitEvent
        {
            Action<string> listeners;

            public void AddListener(Action<string> call) { listeners += call; }

            public void Invoke(string value) { listeners?.Invoke(value); }
        }
    }

    public class Button : MonoBehaviour { }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
