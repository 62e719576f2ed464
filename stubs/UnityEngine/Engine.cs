// A plain stand-in of Unity's engine, with no physics and no drawing: the frame, the invokes, the
// scene loads, the prefs and the small statics that the game's scripts call. Engine is what the
// host drives it by.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        // A frame is this much real time.
        public const float step = 0.02f;

        // The host's scene builders, by scene name.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static double now;
        private static string nextScene;

        // Every object goes and the host builds the named scene; its behaviours wake before its first frame.
        public static void Load(string scene)
        {
            foreach (var obj in objects)
                obj.destroyed = true;
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            nextScene = null;
            scenes[scene]();
            Wake();
        }

        internal static void LoadAtEndOfFrame(string scene)
        {
            if (scenes.ContainsKey(scene))
                nextScene = scene;
            else
                Debug.Log("the host builds no scene " + scene + "; the current one stays");
        }

        // Frames for at least that long.
        public static void Run(float seconds)
        {
            for (var frames = (int)Math.Ceiling(seconds / step - 0.001); frames > 0; frames--)
                Frame();
        }

        public static void Frame()
        {
            Wake();
            now += Time.deltaTime;
            // FixedUpdate runs exactly once each frame here; Unity may run it none, once or
            // several times a frame on its own fixed step.
            foreach (var behaviour in Behaviours())
                Call(behaviour, "FixedUpdate", null);
            foreach (var behaviour in Behaviours())
                Call(behaviour, "Update", null);
            Invocation due;
            while ((due = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (due.rate > 0)
                    due.due += due.rate;
                else
                    invokes.Remove(due);
                Call(due.target, due.method, null);
            }
            foreach (var obj in destroys.ToList())
                Remove(obj);
            destroys.Clear();
            if (nextScene != null)
                Load(nextScene);
        }

        // Awake, then Start, for each behaviour that has become active and not had them yet.
        private static void Wake()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in fresh.Where(b => !b.awoken))
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
                foreach (var behaviour in fresh.Where(b => b.gameObject.activeInHierarchy))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
        }

        private static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                invokes.RemoveAll(i => i.target.gameObject == gameObject);
                gameObject.transform.parent = null;
                for (var i = gameObject.transform.GetChildCount() - 1; i >= 0; i--)
                    Remove(gameObject.transform.GetChild(i).gameObject);
            }
        }

        // Calls a method, public or not, with no parameter or with the value.
        internal static void Call(Component target, string methodName, object value)
        {
            if (!target)
                return;
            var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                .OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1);
            var method = methods.FirstOrDefault();
            if (method == null)
                return;
            var parameters = method.GetParameters();
            if (parameters.Length == 0)
                method.Invoke(target, null);
            else if (value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value))
                method.Invoke(target, new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
            else
                method.Invoke(target, new[] { value });
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Always step times timeScale, 0.02 at scale 1, in FixedUpdate and Update alike; Unity
        /// measures deltaTime per frame from real time.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.LoadAtEndOfFrame(name);
    }

    // Kept in a plain text file in the working directory, one "key=value" a line.
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=', 2)[0], l => l.Split('=', 2)[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Reads whatever string is stored, so a value saved with SetString reads as a number;
        /// Unity keeps ints and strings apart and gives 0.
        /// </summary>
        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        /// <summary>
        /// Writes the whole file at every set or DeleteAll; Unity writes prefs to disk only on
        /// quitting or on PlayerPrefs.Save.
        /// </summary>
        private static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
