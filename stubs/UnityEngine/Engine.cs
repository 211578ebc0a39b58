// Unity engine stand-in (not the engine, which is not rebuilt here): the frame loop, coroutines,
// scenes, time, input and the app, holding only what src/Menu.cs and src/Player.cs call, plus
// Engine, through which the host runner runs frames, presses keys and registers scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The code that builds each scene, under the scene's name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The objects of the scene, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        public static bool quit;

        internal static string nextScene;
        internal static AsyncOperation loading;
        internal static float time;
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextDown = new HashSet<KeyCode>();
        static int frameCount;
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public int frame;
            public float until;
        }

        /// <summary>Sets the key down for the next frame.</summary>
        public static void Key(KeyCode key) => nextDown.Add(key);

        public static void Frame(float seconds)
        {
            frameCount++;
            down = nextDown;
            nextDown = new HashSet<KeyCode>();
            Time.smoothDeltaTime = seconds * Time.timeScale;
            time += Time.smoothDeltaTime;

            foreach (var body in Live<Rigidbody>())
                body.transform.position += body.velocity * Time.smoothDeltaTime;
            foreach (var script in Live<MonoBehaviour>())
            {
                if (script.gameObject.destroyed || !script.gameObject.activeSelf) continue;
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                Call(script, "Update");
            }
            foreach (var routine in routines.ToArray())
                if (routine.wait == null ? routine.frame < frameCount : routine.wait is WaitForSeconds && time >= routine.until)
                    Step(routine);
            foreach (var routine in routines.ToArray())
                if (routine.wait is WaitForEndOfFrame)
                    Step(routine);

            if (loading != null && loading.allowSceneActivation && loading.progress == 0.9f)
            {
                nextScene = loading.sceneName;
                loading.isDone = true;
                loading = null;
            }
            else if (loading != null)
                loading.progress = Math.Min(0.9f, loading.progress + 0.25f);
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                var build = scenes[name];
                foreach (var old in objects.ToArray())
                    Object.Destroy(old);
                sceneName = name;
                build();
            }
        }

        static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        /// <summary>Calls the target's method of that name, private ones too, where it has one.</summary>
        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>Runs the coroutine at once to its first yield.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (routine.owner.gameObject.destroyed || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.wait = routine.body.Current;
            routine.frame = frameCount;
            if (routine.wait is WaitForSeconds wait)
                routine.until = time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame's time, scaled.</summary>
        public static float smoothDeltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    /// <summary>Kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);

        public static void Quit()
        {
            Console.WriteLine("The app quits");
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes switch at the end of the frame: the old scene's objects are destroyed, then the
    /// code registered under the new scene's name builds it.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName) =>
            Engine.loading = new AsyncOperation { sceneName = sceneName };
    }
}
