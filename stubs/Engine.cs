// Stand-in for the Unity engine (UnityEngine): the loaded scene, the frame loop, coroutines,
// destroys, scene loads, time, the log, quitting and PlayerPrefs, plainly. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it opens a scene and runs frames. A frame runs the fixed
    /// steps that are due (FixedUpdate, then physics and trigger messages), then Start and Update,
    /// then coroutines, then the destroys that are due and a pending scene load.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Each frame is exactly 1/60 s of game time and each fixed step 0.02 s, whereas Unity's
        /// deltaTime follows real time.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public const float FixedStep = 0.02f;

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(Object obj, float due)> destroys = new();
        private static readonly List<Routine> _routines = new();
        private static List<Component> _awaiting;
        internal static string sceneName, pendingScene;
        private static int _frames, _steps;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        /// <summary>Starts afresh on the named scene, as a launch of the game does.</summary>
        public static void Start(string scene)
        {
            _frames = _steps = 0;
            Time.time = 0f;
            Application.isPlaying = true;
            InputSystem.InputSystem.values.Clear();
            Load(scene);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
        }

        public static void Step()
        {
            _frames++;
            while ((_steps + 1) * (double)FixedStep <= _frames * (double)FrameTime + 1e-6)
            {
                _steps++;
                Time.time = _steps * FixedStep;
                Time.deltaTime = FixedStep;
                Send("FixedUpdate");
                Physics2D.Simulate(FixedStep);
            }
            Time.time = _frames * FrameTime;
            Time.deltaTime = FrameTime;
            Send("Update");
            foreach (var r in _routines.Where(r => r.frame < _frames && r.until <= Time.time + 1e-4f).ToList()) Advance(r);
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>Calls Start once on each enabled behaviour that has not started, then the message.</summary>
        private static void Send(string message)
        {
            var live = Object.FindObjectsOfType<Behaviour>();
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b.enabled && !b.destroyed)) b.Call(message);
        }

        private static void Load(string scene)
        {
            pendingScene = null;
            Physics2D.contacts.Clear();
            objects.ToList().ForEach(Kill);
            destroys.Clear();
            _routines.Clear();
            sceneName = scene;
            _awaiting = new List<Component>();
            SceneManager.builders[scene]();
            var awaiting = _awaiting;
            _awaiting = null;
            awaiting.ForEach(c => c.Call("Awake"));
        }

        /// <summary>Awake runs at once, or, while a scene is being built, once the whole scene stands.</summary>
        internal static void Awake(Component c)
        {
            if (_awaiting != null) _awaiting.Add(c);
            else c.Call("Awake");
        }

        /// <summary>Takes a GameObject out of the scene, to be a prefab for Instantiate.</summary>
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            _awaiting?.RemoveAll(c => c.gameObject == g);
            return g;
        }

        private static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            switch (obj)
            {
                case GameObject g:
                    objects.Remove(g);
                    g.components.ToList().ForEach(Kill);
                    g.transform.children.ForEach(c => Kill(c.gameObject));
                    break;
                // A destroyed component gets no OnDisable or OnDestroy here, unlike Unity, which
                // calls both; only a ScriptableObject gets OnDisable.
                case Component c:
                    c.gameObject.components.Remove(c);
                    if (c is Collider2D col) Physics2D.Forget(col);
                    break;
                case ScriptableObject s:
                    s.Call("OnDisable");
                    break;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            _routines.Add(r);
            Advance(r);
        }

        internal static void StopRoutines(MonoBehaviour owner) => _routines.RemoveAll(r => r.owner == owner);

        private static void Advance(Routine r)
        {
            bool more = false;
            try { more = !r.owner.destroyed && r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); }
            if (!more)
            {
                _routines.Remove(r);
                return;
            }
            r.frame = _frames;
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }
        /// <summary>
        /// Quit only clears isPlaying, which ends the host's read loop, while in a Unity player it
        /// closes the application.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    /// <summary>Ints kept in a file that outlives the program.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
        private static Dictionary<string, int> _values;
        private static string _loadedFrom;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (_loadedFrom != path)
                {
                    _loadedFrom = path;
                    _values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Values reach the file only through Save, whereas Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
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
        /// <summary>The scenes in the build settings: the host registers a builder for each.</summary>
        public static readonly Dictionary<string, Action> builders = new();

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName)) Engine.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>
        /// Returns nothing, while Unity's returns an AsyncOperation; the load is the same deferred
        /// one as LoadScene.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}
