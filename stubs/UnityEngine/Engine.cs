// Stand-in for the Unity engine (see README): time, input, levels and the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static float value { get { return (float)generator.NextDouble(); } }

        public static int seed { set { generator = new System.Random(value); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        // Editor lines are a renderer's part: nothing is drawn.
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public enum KeyCode { RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Player.keys.Contains(key); }
    }

    public static class Screen
    {
        public static bool showCursor = true;
    }

    public class AsyncOperation
    {
        internal string level;
        internal bool additive, isDone;
    }

    public static class Application
    {
        /// <summary>
        /// The load waits for the end of the current Player.Step, then runs whole and sets isDone;
        /// Unity loads in the background over later frames.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string level) { return Queue(level, false); }

        public static AsyncOperation LoadLevelAdditiveAsync(string level) { return Queue(level, true); }

        static AsyncOperation Queue(string level, bool additive)
        {
            AsyncOperation load = new AsyncOperation { level = level, additive = additive };
            Player.loading.Add(load);
            return load;
        }

        public static void Quit() { Player.quit = true; }
    }

    // The host's side of the engine: the level table, the frame, and real-time play.
    public static class Player
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public AsyncOperation waiting;
            public int frame;
        }

        // Each level is the code that creates its objects, in place of its scene file.
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static float[] spectrum = new float[2048];
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<AsyncOperation> loading = new List<AsyncOperation>();
        static List<Routine> routines = new List<Routine>();
        static int frames;
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Empties the world and sets time, keys and sound back, as at the program's start.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList())
            {
                DestroyNow(o);
            }
            destroying.Clear();
            loading.Clear();
            routines.Clear();
            keys.Clear();
            Array.Clear(spectrum);
            Time.time = 0;
            Time.timeScale = 1;
            quit = false;
        }

        // Plays the level in real time, 50 frames a second, until Application.Quit.
        public static void Play(string level)
        {
            Reset();
            Load(level, false);
            Dictionary<KeyCode, long> held = new Dictionary<KeyCode, long>();
            Stopwatch clock = Stopwatch.StartNew();
            for (long frame = 1; !quit; frame++)
            {
                while (!Console.IsInputRedirected && Console.KeyAvailable)
                {
                    KeyCode key;
                    if (Enum.TryParse(Console.ReadKey(true).Key.ToString(), out key))
                    {
                        held[key] = clock.ElapsedMilliseconds + 500;
                    }
                }
                keys = new HashSet<KeyCode>(held.Where(k => k.Value > clock.ElapsedMilliseconds).Select(k => k.Key));
                Step();
                long wait = frame * 20 - clock.ElapsedMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
            }
        }

        // One frame, without waiting.
        public static void Step()
        {
            // Every frame is exactly 20 ms of game time scaled by timeScale, and FixedUpdate runs
            // once per frame; in Unity, deltaTime follows the real frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            frames++;
            List<MonoBehaviour> fresh;
            // Objects made during Awake or Start are woken and started in this same pass, before
            // any FixedUpdate; Unity calls Awake as soon as an object is made.
            while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour b in fresh.Where(b => !b.awoken))
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    IEnumerator routine = Send(b, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            Live().ForEach(b => Send(b, "FixedUpdate"));
            // Unlike a Unity Rigidbody, there is no gravity, mass, drag or collision here:
            // velocity gains the summed force times deltaTime, and the forces are then cleared.
            foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody>().ToList())
            {
                body.velocity = body.velocity + body.force * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                body.force = Vector3.zero;
            }
            Live().ForEach(b => Send(b, "Update"));
            // Anything a coroutine yields other than an AsyncOperation holds it for one frame
            // only, so a wait such as WaitForSeconds ends a frame later instead of after its time.
            foreach (Routine r in routines.Where(r => r.frame < frames && (!r.owner || r.waiting == null || r.waiting.isDone)).ToList())
            {
                routines.Remove(r);
                if (r.owner)
                {
                    Resume(r);
                }
            }
            foreach (Object o in destroying.ToList())
            {
                DestroyNow(o);
            }
            destroying.Clear();
            foreach (AsyncOperation load in loading.ToList())
            {
                loading.Remove(load);
                Load(load.level, load.additive);
                load.isDone = true;
            }
        }

        // Runs the coroutine to its next yield, once a frame; an AsyncOperation holds it until the load is done.
        internal static void Resume(Routine r)
        {
            r.frame = frames;
            if (r.body.MoveNext())
            {
                r.waiting = r.body.Current as AsyncOperation;
                routines.Add(r);
            }
        }

        static void Load(string level, bool additive)
        {
            if (!levels.ContainsKey(level))
            {
                Console.Error.WriteLine("Level '" + level + "' is not registered: nothing is loaded.");
                return;
            }
            foreach (GameObject o in objects.Where(o => !additive && !o.kept).ToList())
            {
                DestroyNow(o);
            }
            levels[level]();
        }

        static void DestroyNow(Object o)
        {
            o.destroyed = true;
            GameObject gameObject = o as GameObject;
            Component component = o as Component;
            if (gameObject != null)
            {
                objects.Remove(gameObject);
                gameObject.transform.parent = null;
                gameObject.components.ForEach(c => c.destroyed = true);
                gameObject.transform.children.ToList().ForEach(c => DestroyNow(c.gameObject));
            }
            else if (component != null)
            {
                component.gameObject.components.Remove(component);
            }
        }

        // Enabled behaviours of active objects, in the order they were made.
        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        // Calls the message by name, private ones too, if the behaviour still takes part.
        static object Send(MonoBehaviour b, string message)
        {
            MethodInfo method;
            (Type, string) key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out method))
            {
                method = messages[key] = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            if (method == null || !b || !b.enabled || !b.gameObject.activeInHierarchy)
            {
                return null;
            }
            try
            {
                return method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException.Message);
                return null;
            }
        }
    }
}
