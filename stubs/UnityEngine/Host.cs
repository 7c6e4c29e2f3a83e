// Stand-in for the Unity engine: the player's side (scene, frame step, messages, coroutines, level
// loading) and the static services the scripts call: Application, Time, Input, PlayerPrefs, Screen, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What Unity's player does: keeps the scene and runs it one frame at a time.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new();
        static readonly List<(MonoBehaviour owner, IEnumerator body, double until)> routines = new();

        internal static List<GameObject> Live() => scene.Where(g => g.activeInHierarchy).ToList();

        /// <summary>Takes an object and its children out of the scene, to be cloned by Instantiate.</summary>
        public static GameObject Prefab(GameObject original)
        {
            scene.Remove(original);
            original.transform.children.ForEach(c => Prefab(c.gameObject));
            return original;
        }

        /// <summary>Empties the scene and puts the engine's state back as at launch.</summary>
        public static void Reset()
        {
            Clear();
            Application.levels.Clear();
            Application.builders.Clear();
            (Application.pending, Application.loadedLevel, Application.loadedLevelName) = (-1, 0, "");
            PlayerPrefs.values.Clear();
            (Time.now, Time.timeScale, AudioListener.volume) = (0, 1, 1);
            Input.mousePosition = Vector3.zero;
            Input.Clear();
        }

        static void Clear()
        {
            scene.ToList().ForEach(g => g.Remove());
            routines.Clear();
            Physics.touching.Clear();
        }

        /// <summary>One frame: a pending level load, Start, physics, Update, coroutines, OnAnimatorMove, LateUpdate.</summary>
        public static void Step(float seconds = 0.02f)
        {
            if (Application.pending >= 0)
            {
                Clear();
                Application.loadedLevel = Application.pending;
                Application.loadedLevelName = Application.levels[Application.pending];
                Application.pending = -1;
                if (Application.builders.TryGetValue(Application.loadedLevelName, out var build)) build();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Send("Start");
            Physics.Step(Time.deltaTime);
            Send("Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (Time.now >= routine.until - 1e-6) { routines.Remove(routine); Resume(routine.owner, routine.body); }
            }
            Send("OnAnimatorMove");
            Send("LateUpdate");
            Input.Clear();
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int frames = (int)Math.Round(seconds / step); frames > 0; frames--) Step(step);
        }

        /// <summary>Presses and then releases at a screen point, a frame each.</summary>
        public static void Tap(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown = true;
            Step();
            Input.mouseUp = true;
            Step();
        }

        public static void Tap(Camera camera, GameObject button) => Tap(camera.WorldToScreenPoint(button.transform.position));

        static void Send(string message)
        {
            bool start = message == "Start";
            foreach (var script in Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                // Start goes once to each script not yet started; the rest go only to started ones.
                if (!script || !script.enabled || !script.gameObject.activeInHierarchy || script.started == start) continue;
                if (message == "OnAnimatorMove" && script.GetComponent<Animator>() == null) continue;
                script.started = true;
                Call(script, message);
            }
        }

        /// <summary>Calls a script's method by name, public or not; an exception is printed and play goes on.</summary>
        internal static object Call(Component target, string method, object argument = null)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string method, object argument)
        {
            if (Call(owner, method, argument) is IEnumerator body) Resume(owner, body);
        }

        static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            try
            {
                if (body.MoveNext()) routines.Add((owner, body, Time.now + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e) { Debug.Log(e); }
        }
    }

    public static class Application
    {
        /// <summary>The host's build list: scene names by build index.</summary>
        public static readonly List<string> levels = new();
        /// <summary>What fills each scene when it loads, by name.</summary>
        public static readonly Dictionary<string, Action> builders = new();
        internal static int pending = -1;
        public static int loadedLevel;
        public static string loadedLevelName = "";

        public static void LoadLevel(string name) => Load(name, levels.IndexOf(name));
        public static void LoadLevel(int index) => Load(index, index < levels.Count ? index : -1);

        static void Load(object level, int index)
        {
            if (index < 0) Debug.Log($"Level '{level}' couldn't be loaded: it is not in the build list");
            else pending = index;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time => (float)now;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { None, Escape, F, P }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public TouchPhase phase; }

    /// <summary>Set by the host for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld, mouseUp;
        public static KeyCode key;
        public static Touch[] touches = { };

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetMouseButton(int button) => button == 0 && (mouseDown || mouseHeld);
        public static bool GetKeyDown(KeyCode code) => code != KeyCode.None && code == key;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear() => (mouseDown, mouseHeld, mouseUp, key, touches) = (false, false, false, KeyCode.None, new Touch[0]);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Screen
    {
        public static int width = 1000, height = 1000;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
