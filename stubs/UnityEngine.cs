// Stand-in for the Unity engine: only the members that src/ calls, and a plain player loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject() { all.Add(this); }
        /// <summary>
        /// This only sets the flag; Unity would also call OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SendMessage(string method, object value) => components.ToList().ForEach(c => c.Send(method, value));
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal object Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class MonoBehaviour : Component
    {
        readonly List<(string name, IEnumerator body)> routines = new();
        bool started;

        public void StartCoroutine(IEnumerator routine) => Run((null, routine));
        public void StartCoroutine(string method) => Run((method, (IEnumerator)Send(method)));
        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);
        public void StopCoroutine(string method) => routines.RemoveAll(r => r.name == method);

        void Run((string, IEnumerator) routine) { routines.Add(routine); Resume(routine); }

        void Resume((string, IEnumerator body) routine) { if (!routine.body.MoveNext()) routines.Remove(routine); }

        internal void Frame()
        {
            if (!started) { started = true; Send("Start"); }
            Send("Update");
            foreach (var routine in routines.ToArray())
                if (routines.Contains(routine) && ((WaitForSeconds)routine.body.Current).wake <= Time.timeSinceLevelLoad) Resume(routine);
        }
    }

    public static class PlayerLoop
    {
        // One frame: scaled time moves on, then the scripts of active objects run.
        public static void Frame(float seconds)
        {
            Time.timeSinceLevelLoad += seconds * Time.timeScale;
            foreach (var gameObject in GameObject.all.Where(g => g.activeSelf).ToList())
                gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Frame());
        }
    }

    public record WaitForSeconds(float seconds)
    {
        internal float wake = Time.timeSinceLevelLoad + seconds;
    }

    public static class Time { public static float timeScale = 1, timeSinceLevelLoad; }

    public record struct Vector2(float x, float y)
    {
        public override string ToString() => $"({x},{y})";
    }

    public class Material { public Vector2 mainTextureOffset; }
    public class Renderer : Component { public Material material = new(); }
    public class Collider : Component { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class Camera { public static Camera main; }
    public class AudioClip { }
    public static class AudioListener { public static float volume = 1; }
    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SerializeFieldAttribute : Attribute { }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only; Unity keeps PlayerPrefs across runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new();

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        /// <summary>
        /// This only records the name; Unity would load the scene, destroying its objects and
        /// restarting timeSinceLevelLoad.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() { Console.WriteLine("Quit"); Environment.Exit(0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}
