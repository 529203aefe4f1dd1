// Stand-in for the Unity engine's runtime services: Debug, Time, Application, Screen, Input,
// Resources, JsonUtility, the serialization attributes, AudioSource, Animator and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services with fixed values and logging. Debug writes to standard
    /// error, each frame lasts exactly 1/60 second and the screen is 750 by 1334. OpenURL and
    /// AudioSource only log, and Animator sends its listed method names after their delays instead
    /// of playing clips.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message + exception.StackTrace); }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get; internal set; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXEditor, WindowsEditor, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>The folder named by the PERSISTENT_DATA_PATH setting, else one in the user's data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "corridor-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
    }

    public static class Screen
    {
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>Input for one frame, set by the start program before the frame runs.</summary>
    public static class Input
    {
        public static bool mouseDown, mouseUp;
        public static Vector3 mousePosition;
        public static List<Touch> touches = new List<Touch>();
        /// <summary>
        /// Only button 0 is ever reported as pressed.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        internal static void EndFrame() { mouseDown = mouseUp = false; touches.Clear(); }
        internal static void Clear() { EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        public static Object Load(string path) { return Engine.Template(path); }

        /// <summary>
        /// Prefabs come from Engine templates and ScriptableObjects from JSON files beside the
        /// program. Any other type gives a blank object named after the path, where Unity would
        /// load the asset or give null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return (T)(Object)Engine.Template(path);
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file)) return null;
                T data = (T)JsonSerializer.Deserialize(File.ReadAllText(file), typeof(T), options);
                data.name = Path.GetFileName(path);
                return data;
            }
            T blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = Path.GetFileName(path);
            return blank;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json writes public fields and properties here but skips private fields
        /// marked SerializeField, unlike Unity's JsonUtility.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute
    {
        public MultilineAttribute() { }
        public MultilineAttribute(int lines) { }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled && !mute) Debug.Log("[sound] " + gameObject.name + " plays " + (clip == null ? "nothing" : clip.name));
        }
    }

    /// <summary>Plays, for each trigger, the animation events that the prefab set: method names with delays.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, List<KeyValuePair<string, float>>> events = new Dictionary<string, List<KeyValuePair<string, float>>>();
        public List<KeyValuePair<string, float>> startEvents = new List<KeyValuePair<string, float>>();
        [NonSerialized] List<KeyValuePair<string, float>> due = new List<KeyValuePair<string, float>>();
        [NonSerialized] bool begun;

        public void AddEvent(string trigger, string method, float delay)
        {
            if (!events.ContainsKey(trigger)) events[trigger] = new List<KeyValuePair<string, float>>();
            events[trigger].Add(new KeyValuePair<string, float>(method, delay));
        }

        public void SetTrigger(string name)
        {
            List<KeyValuePair<string, float>> list;
            if (events.TryGetValue(name, out list)) Schedule(list);
        }

        void Schedule(List<KeyValuePair<string, float>> list)
        {
            foreach (var e in list) due.Add(new KeyValuePair<string, float>(e.Key, Time.time + e.Value));
        }

        internal void Play()
        {
            if (!enabled) return;
            if (!begun) { begun = true; Schedule(startEvents); }
            foreach (var e in due.ToArray())
                if (e.Value <= Time.time + 1e-4f && !destroyed)
                {
                    due.Remove(e);
                    gameObject.SendMessage(e.Key);
                }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
