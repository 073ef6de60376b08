// Plain stand-in for the Unity engine (not the engine): the frame loop, scenes, input, screen,
// camera, light, animator, sprites and UI text, as far as the game's scripts call them.
// Host is the host program's side: it registers scenes, feeds input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static string levelToLoad;

        // One frame: Awake, Start before a script's first Update, Update, physics, then the frame's
        // Destroy calls and the level asked for during it.
        public static void Frame()
        {
            // Every frame lasts exactly 1/60 second here, whatever the real time, whereas Unity
            // measures each frame's duration.
            Time.deltaTime = 1 / 60f;
            Time.time = ++Time.frameCount / 60f;
            Input.NextFrame();
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.awoken))
            {
                s.awoken = true;
                GameObject.Call(s, "Awake");
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.enabled && !s.started))
            {
                s.started = true;
                GameObject.Call(s, "Start");
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.enabled && s.started))
                GameObject.Call(s, "Update");
            Physics.Step(Time.deltaTime);
            foreach (GameObject g in toDestroy.ToList())
                Remove(g);
            toDestroy.Clear();
            if (levelToLoad != null)
            {
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                    Remove(g);
                scenes[Application.loadedLevelName]();
            }
        }

        private static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children)
                Remove(child.gameObject);
        }

        // Back to a new engine with no objects, for a new run.
        public static void Reset()
        {
            objects.Clear();
            toDestroy.Clear();
            Physics.touching.Clear();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.Reset();
            levelToLoad = Application.loadedLevelName = null;
            Application.quit = false;
            Screen.showCursor = true;
            Time.frameCount = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static int frameCount;
    }

    // Buttons are down (or up) on the one frame after the host presses (or releases) them.
    public static class Input
    {
        private static HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
        private static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        static Input()
        {
            Reset();
        }

        public static void Press(string button) { pressed.Add(button); }
        public static void Release(string button) { released.Add(button); }
        public static void SetAxis(string axis, float value) { axes[axis] = value; }

        public static bool GetButtonDown(string button) { return down.Contains(button); }
        public static bool GetButtonUp(string button) { return up.Contains(button); }
        /// <summary>
        /// An axis holds exactly the value the host set, with no smoothing, and an unknown axis
        /// reads 0; Unity's GetAxis smooths keyboard axes and throws for an axis that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0; }
        public static float GetAxisRaw(string axis) { return GetAxis(axis); }

        internal static void NextFrame()
        {
            down = pressed;
            up = released;
            pressed = new HashSet<string>();
            released = new HashSet<string>();
        }

        internal static void Reset()
        {
            NextFrame();
            NextFrame();
            axes.Clear();
            mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 800 x 600 and writable here; Unity reports the real window
        /// size through read-only properties.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
        public static bool showCursor = true;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static bool quit { get; internal set; }

        // Loads the level at the end of the frame; an unknown name changes nothing.
        public static void LoadLevel(string name)
        {
            if (name != null && Host.scenes.ContainsKey(name))
                Host.levelToLoad = name;
            else
                Debug.LogError("Level '" + name + "' is not in the build");
        }

        public static void Quit()
        {
            quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    // An orthographic camera: orthographicSize is half the screen's height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            // Here this is the Camera on the first object tagged MainCamera, or null when that
            // object has none; Unity returns the first enabled camera with the tag.
            get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
        }

        private float unit { get { return orthographicSize * 2 / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, d.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)) };
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public float range = 10;
    }

    public class Animator : Behaviour
    {
        private readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }
        public bool GetBool(string name) { return flags.TryGetValue(name, out bool v) && v; }

        public override string ToString()
        {
            return string.Join(",", flags.Select(f => f.Key + "=" + f.Value.ToString().ToLower()));
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Transform rectTransform { get { return transform; } }
    }
}
