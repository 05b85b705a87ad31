// Stand-in for the game engine, which can't be had here: input, camera, rendering, animation,
// saved prefs, screen, level loading and the log, written from the scripts' calls. There is no
// renderer, audio or device: each keeps the state that the scripts set and read. Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    /// <summary>A device stand-in: the host sets what is held and pressed.</summary>
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        internal static KeyCode? pressed;

        /// <summary>Set by the host; in pixels.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => held.Contains(button);

        public static bool GetKeyDown(KeyCode key) => pressed == key;

        /// <summary>Host: holds or lets go of a mouse button or touch.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
                held.Add(button);
            else
                held.Remove(button);
        }

        /// <summary>Host: the key pressed in the next step.</summary>
        public static void PressKey(KeyCode key) => pressed = key;

        internal static void Release()
        {
            held.Clear();
            pressed = null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => PlayerLoop.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Casts along the camera's forward from its position offset in its own plane, a unit a pixel.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray
        {
            origin = transform.position + transform.rotation * new Vector3(position.x, position.y, 0),
            direction = transform.rotation * Vector3.forward,
        };
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        internal Material shared;
        bool own;

        /// <summary>
        /// The first read gives this renderer its own copy, as the engine does, so the renderers that
        /// shared the material keep theirs; an assigned material is this renderer's own.
        /// </summary>
        public Material material
        {
            get
            {
                if (!own && shared != null)
                    shared = new Material { name = shared.name, color = shared.color };
                own = true;
                return shared;
            }
            set
            {
                shared = value;
                own = true;
            }
        }

        public bool enabled = true;
    }

    public class TrailRenderer : Renderer
    {
        bool destructs;

        /// <summary>With autodestruct set, a trail that has been detached goes.</summary>
        public bool autodestruct
        {
            get => destructs;
            set
            {
                destructs = value;
                if (value && transform.parent == null)
                    Destroy(gameObject);
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host: the state asked for last.</summary>
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Kept in memory for the process; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static float GetFloat(string key) => Get(key, 0f);
        public static int GetInt(string key) => Get(key, 0);
        public static string GetString(string key) => Get(key, "");
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();

        static T Get<T>(string key, T missing) => prefs.TryGetValue(key, out object value) && value is T found ? found : missing;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Records the level; the scene is cleared at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.Load(sceneName);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call) => listeners += call;

        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class InputField : Behaviour
    {
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }
}
