// Stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3 { }

    public struct Quaternion { }

    public class Object
    {
        public string name;

        /// <summary>
        /// Position and rotation are ignored in this stub; Unity places the copy there.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.components)
                copy.Add(component.Clone());
            foreach (Transform child in original.transform)
                Instantiate(child.gameObject, position, rotation).transform.SetParent(copy.transform, false);
            return copy;
        }

        public static void Destroy(GameObject gameObject)
        {
            // This stub only detaches the object from its parent, so path lookups stop finding it;
            // Unity destroys the object and its components.
            gameObject.transform.SetParent(null, false);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            // A method that no component has is skipped silently in this stub, while Unity by
            // default logs an error.
            foreach (Component component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            // Inactive children are searched too, unlike Unity's default, which skips them.
            foreach (Transform child in transform)
                found ??= child.GetComponentInChildren<T>();
            return found;
        }

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;
        private Transform parent;

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
                found = found?.children.Find(child => child.gameObject.name == name);
            return found;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            // This stub reads the first file named path plus any extension from a Resources folder
            // beside the program.
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
            return files.Length == 0 ? null : new T { text = File.ReadAllText(files[0]) };
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying { get; private set; } = true;

        /// <summary>
        /// This stub only clears isPlaying; Unity closes the player.
        /// </summary>
        public static void Quit() => isPlaying = false;
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override Component Clone()
        {
            Button copy = (Button)base.Clone();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}
