// Stands in for the Unity engine: its frame loop, scenes, input, time, screen, cursor and the
// application, with Debug and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own part, not Unity's API: the host program (the example) launches it and runs its
    /// frames.
    /// </summary>
    public static class Engine
    {
        static GameObject hovered;

        /// <summary>
        /// A fresh start: default time, cursor, screen and input, then scene 0 loads at the end of the
        /// first frame.
        /// </summary>
        public static void Launch((string name, Action build)[] scenes)
        {
            SceneManager.scenes = scenes;
            Time.timeScale = 1f;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Screen.SetResolution(1280, 720, false);
            Application.quitRequested = false;
            Input.Reset();
            SceneManager.LoadScene(0);
        }

        /// <summary>
        /// Start for new behaviours, the mouse messages, Update, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Live().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            GameObject over = Input.pointedObject;
            if (hovered && hovered != over)
                SendAll(hovered, "OnMouseExit");
            hovered = over;
            if (over && over.activeInHierarchy)
            {
                SendAll(over, "OnMouseOver");
                if (Input.GetKeyDown(KeyCode.Mouse0))
                    SendAll(over, "OnMouseDown");
            }
            foreach (MonoBehaviour behaviour in Live().Where(behaviour => behaviour.started))
                Send(behaviour, "Update");
            Input.EndFrame();
            SceneManager.EndFrame();
        }

        /// <summary>
        /// Entering's collider enters other's: both get OnTriggerEnter with the other's collider.
        /// </summary>
        public static void Touch(GameObject entering, GameObject other)
        {
            SendAll(entering, "OnTriggerEnter", other.GetComponent<Collider>());
            SendAll(other, "OnTriggerEnter", entering.GetComponent<Collider>());
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Send(behaviour, "OnEnable");
        }

        static List<MonoBehaviour> Live()
        {
            return GameObject.all.Where(gameObject => gameObject.activeInHierarchy)
                .SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>())
                .Where(behaviour => behaviour.enabled).ToList();
        }

        static void SendAll(GameObject gameObject, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>().Where(behaviour => behaviour.enabled))
                Send(behaviour, message, args);
        }

        /// <summary>
        /// Calls the message by name whatever its visibility. As in Unity, a script's exception is
        /// logged and the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public enum KeyCode
    {
        E,
        Escape,
        LeftControl,
        LeftShift,
        UpArrow,
        DownArrow,
        Mouse0,
        Mouse1,
        Mouse2
    }

    /// <summary>
    /// The state is set from outside, as a keyboard and mouse would set it.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// The object under the cursor, or null.
        /// </summary>
        public static GameObject pointedObject;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// True only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
                held.Remove(key);
            else if (held.Add(key))
                pressed.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            axes.Clear();
            pointedObject = null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// A fixed 0.02 s frame, scaled, so a time scale of 0 stops what is scaled by it.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public struct Resolution
    {
        public int width;
        public int height;

        /// <summary>
        /// The stand-in's display runs at 60 Hz.
        /// </summary>
        public override string ToString()
        {
            return width + " x " + height + " @ 60Hz";
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The modes of the stand-in's display.
        /// </summary>
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        /// <summary>
        /// A folder beside the running program.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "persistent")).FullName;

        /// <summary>
        /// Not Unity's API: the host ends after the frame in which Quit was called.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Public fields to JSON and back.
    /// </summary>
    public static class JsonUtility
    {
        static JsonSerializerOptions Options(bool prettyPrint) => new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint };

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), Options(prettyPrint));
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options(false));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scenes in build order, handed in by the host: each builds its objects.
        /// </summary>
        internal static (string name, Action build)[] scenes;
        static int active = -1;
        static int pending = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { name = scenes[active].name, buildIndex = active };
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            pending = Array.FindIndex(scenes, scene => scene.name == sceneName);
        }

        /// <summary>
        /// The old scene's objects go, the new scene's are made, then Awake and OnEnable reach those
        /// that are active.
        /// </summary>
        internal static void EndFrame()
        {
            if (pending < 0)
                return;
            active = pending;
            pending = -1;
            foreach (GameObject gameObject in GameObject.all.ToArray())
                Object.Destroy(gameObject);
            scenes[active].build();
            foreach (GameObject gameObject in GameObject.all.Where(gameObject => gameObject.activeInHierarchy).ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
                    Engine.Wake(behaviour);
            }
        }
    }
}
