// Stand-in for the Unity engine (UnityEngine): the player loop (scenes, frames, messages) and the
// static services the scripts call: Time, Application, Screen, QualitySettings, PlayerPrefs, Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Drives the game as Unity's player loop does; the player program registers the scenes.
    internal static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static object pendingLoad;

        public static Action<string> Output = Console.WriteLine;
        public static int Frame { get; private set; }
        public static bool Quitting { get; internal set; }
        public static string Scene { get; private set; }
        internal static int SceneCount { get { return sceneNames.Count; } }

        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        // A prefab: never found, never ticked; its copies are live.
        public static T Template<T>(T prefab) where T : Object
        {
            GameObject root = prefab as GameObject ?? ((Component)(Object)prefab).gameObject;
            MarkTemplate(root.transform);
            return prefab;
        }

        static void MarkTemplate(Transform t)
        {
            t.gameObject.template = true;
            foreach (Transform c in t.children) MarkTemplate(c);
        }

        // Starts afresh at the given scene: a new run, as the player starts one.
        public static void Start(int scene)
        {
            Frame = 0;
            Quitting = false;
            Time.timeScale = 1;
            Time.realtimeSinceStartup = 0;
            Random.Reseed();
            PlayerPrefs.values.Clear();
            Screen.Reset();
            QualitySettings.currentLevel = QualityLevel.Good;
            Input.Reset();
            Load(sceneNames[scene]);
        }

        internal static void RequestLoad(object scene) { pendingLoad = scene; }

        static void Load(string name)
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            Scene = name;
            Time.timeSinceLevelLoad = 0;
            Output("load " + name);
            builders[name]();
        }

        public static void Step()
        {
            Frame++;
            // Every frame is a fixed 1/60 s scaled by timeScale, and the real-time clock also
            // advances exactly 1/60 s; Unity measures both from the actual frame time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.realtimeSinceStartup += 1 / 60f;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Only Start, Update, LateUpdate and OnGUI are ever sent here; Unity also sends Awake,
            // OnEnable, FixedUpdate, OnDestroy and more.
            MonoBehaviour[] running = behaviours.Where(b => b.started).ToArray();
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in running)
                    if (Live(b)) Send(b, message);
            GUI.Begin();
            // OnGUI runs once per frame here, while Unity calls it once per GUI event, with at
            // least a layout and a repaint pass each frame.
            foreach (MonoBehaviour b in running)
                if (Live(b)) Send(b, "OnGUI");
            DestroyQueued();
            Input.EndFrame();
            if (pendingLoad != null)
            {
                object scene = pendingLoad;
                pendingLoad = null;
                Load(scene is int ? sceneNames[(int)scene] : (string)scene);
            }
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.IsGone && b.enabled && b.gameObject.active && !b.gameObject.template;
        }

        static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                var at = new System.Diagnostics.StackTrace(inner, true).GetFrame(0);
                string where = at == null ? "" : " (at " + at.GetMethod().DeclaringType?.Name + "." + at.GetMethod().Name + " line " + at.GetFileLineNumber() + ")";
                Output(inner.GetType().Name + ": " + inner.Message + where);
            }
        }

        static void DestroyQueued()
        {
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o.IsGone) continue;
                GameObject g = o as GameObject;
                if (g == null)
                {
                    o.destroyed = true;
                    ((Component)o).gameObject.components.Remove((Component)o);
                    continue;
                }
                g.transform.SetParentLocal(null);
                DestroyTree(g.transform);
            }
            destroyQueue.Clear();
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.IsGone);
        }

        static void DestroyTree(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (Transform c in t.children) DestroyTree(c);
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static Type TypeNamed(string name)
        {
            if (!types.TryGetValue(name, out Type type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
                types[name] = type;
            }
            return type;
        }

        internal static IEnumerable<string> NamesOf(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType) yield return t.Name;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float timeSinceLevelLoad { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        public static bool isWebPlayer { get { return false; } }
        public static void LoadLevel(string name) { Host.RequestLoad(name); }
        public static void LoadLevel(int index) { Host.RequestLoad(index); }
        public static void Quit() { Host.Quitting = true; }
        public static float GetStreamProgressForLevel(int levelIndex) { return levelIndex < Host.SceneCount ? 1 : 0; }

        // Nothing is rendered here, so the shot is a blank PNG of the screen's size.
        public static void CaptureScreenshot(string filename)
        {
            int w = Screen.width, h = Screen.height;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + w * 3];
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            using (var file = new BinaryWriter(File.Create(filename)))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
                var header = new MemoryStream();
                header.Write(BigEndian(w), 0, 4);
                header.Write(BigEndian(h), 0, 4);
                header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
                Chunk(file, "IHDR", header.ToArray());
                Chunk(file, "IDAT", raw.ToArray());
                Chunk(file, "IEND", new byte[0]);
            }
        }

        static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        static void Chunk(BinaryWriter file, string type, byte[] data)
        {
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            file.Write(BigEndian(data.Length));
            file.Write(body);
            file.Write(BigEndian((int)~crc));
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen;
        public static bool showCursor;
        public static bool lockCursor;
        public static Resolution[] resolutions
        {
            // Always the same two sizes here; Unity lists the modes the display supports.
            get { return new[] { new Resolution { width = 1280, height = 800 }, new Resolution { width = 1920, height = 1200 } }; }
        }
        /// <summary>
        /// The new size applies at once here, while Unity applies a resolution change when the
        /// current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        internal static void Reset() { SetResolution(1920, 1200, false); showCursor = true; lockCursor = false; }
        static Screen() { Reset(); }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Good;
        public static void IncreaseLevel() { if (currentLevel < QualityLevel.Fantastic) currentLevel++; }
        public static void DecreaseLevel() { if (currentLevel > QualityLevel.Fastest) currentLevel--; }
    }

    /// <summary>
    /// Only SetString exists, and its values live in memory and are cleared at each Start; Unity
    /// keeps them on disk across runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Output("log " + message); }
    }
}
