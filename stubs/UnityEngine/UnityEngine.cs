// A small stand-in for the Unity engine, not Unity's code: what the game's scripts call, and the engine's part
// for the host that plays it. No physics, rendering or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    /// <summary>
    /// As a record struct, it prints as "Vector3 { x = 0, y = 0, z = 0 }", not as Unity's "(0.00,
    /// 0.00, 0.00)".
    /// </summary>
    public record struct Vector3(float x, float y, float z);

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new(0, 0, 0, 1);
    }

    public enum KeyCode { Space, X }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.Find(gameObject => gameObject.name == name);

        /// <summary>
        /// A component with no such method is skipped silently, where Unity's default logs an error
        /// for a message nobody receives.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components)
                component.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string methodName, params object[] parameters)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method?.Invoke(this, parameters) is IEnumerator routine)
                Engine.Resume(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Starts as all zeros here, not as the identity rotation a new Unity object has.
        /// </summary>
        public Quaternion rotation;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Nothing here moves the transform by this velocity, unlike Unity's physics.
        /// </summary>
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.Error.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public record WaitForSeconds(float seconds);

    public static class Engine
    {
        static float time;
        static readonly List<(IEnumerator routine, float until)> coroutines = new();

        // Start once, then Update, on every MonoBehaviour of the scene; then the coroutines that are due.
        public static void Step(float deltaTime)
        {
            time += Time.deltaTime = deltaTime;
            var behaviours = GameObject.scene.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
                behaviour.Call("Update");
            foreach (var coroutine in coroutines.Where(coroutine => coroutine.until < time).ToList())
            {
                if (coroutines.Remove(coroutine))
                    Resume(coroutine.routine);
            }
            Input.keys.Clear();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Clear()
        {
            GameObject.scene.Clear();
            coroutines.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        internal static readonly HashSet<KeyCode> keys = new();

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        // Down for the next frame only.
        public static void PressKey(KeyCode key) => keys.Add(key);
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets a flag, where Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call) => listeners += call;

            public void Invoke() => listeners?.Invoke();
        }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        static Scene activeScene;
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// Replaces the scene and raises sceneLoaded at once with only the Scene, where Unity loads
        /// on the next frame and also passes a LoadSceneMode.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            activeScene = new Scene(sceneName);
            sceneLoaded?.Invoke(activeScene);
        }
    }
}
