// Stand-in for the Unity engine (UnityEngine): Input, fed by the player's input script, and the
// immediate-mode GUI, whose draws of each frame are recorded as the printed screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        /// <summary>
        /// The members here count up from zero, while Unity gives each key a fixed code (Space is
        /// 32, A is 97), so casting a key to int gives other numbers than in Unity.
        /// </summary>
        Space, A, C, D, E, F, H, Q, R, S, W, X, Z, Minus, Underscore, Plus, Equals, Return, Escape,
        LeftShift, RightShift, RightAlt, RightControl, F3, F10
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3], lastButtons = new bool[3];
        static Vector3 pointer, lastPointer;
        static float scroll;
        internal static string typed;

        // The player's side: what the input script holds, moves and types.
        internal static void Hold(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
        internal static void Hold(int button, bool down) { buttons[button] = down; }
        internal static void Point(float x, float y) { pointer = new Vector3(x, y, 0); }
        internal static void Scroll(float delta) { scroll = delta; }
        internal static void Type(string text) { typed = text; }

        internal static void EndFrame()
        {
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
            buttons.CopyTo(lastButtons, 0);
            lastPointer = pointer;
            scroll = 0;
            typed = null;
        }

        internal static void Reset()
        {
            keys.Clear();
            for (int i = 0; i < 3; i++) buttons[i] = false;
            pointer = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            EndFrame();
        }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttons[button] && !lastButtons[button]; }
        public static bool GetMouseButtonUp(int button) { return !buttons[button] && lastButtons[button]; }
        public static Vector3 mousePosition { get { return pointer; } }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return (pointer.x - lastPointer.x) * 0.1f;
                case "Mouse Y": return (pointer.y - lastPointer.y) * 0.1f;
                case "Mouse ScrollWheel": return scroll;
                default: throw new UnityException("Input Axis " + axisName + " is not setup.");
            }
        }
    }

    internal class UnityException : System.Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Event
    {
        /// <summary>
        /// Each read builds a new Event in this stub, whereas Unity hands back the one event being
        /// processed.
        /// </summary>
        public static Event current { get { return new Event(); } }
        public Vector2 mousePosition { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
        // The one OnGUI pass a frame here is the repaint, which also takes the frame's input.
        public EventType type { get { return EventType.Repaint; } }
    }

    public enum EventType { Repaint }

    public enum ScaleMode { StretchToFill }

    public class GUIContent
    {
        public string text, tooltip;
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object { }

    public class Font : Object { }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        public static bool enabled = true;
        public static string tooltip = string.Empty;
        internal static List<string> screen = new List<string>();
        static Rect? focus;
        static bool used;

        internal static void Begin()
        {
            screen = new List<string>();
            tooltip = string.Empty;
            used = false;
        }

        static Vector2 Pointer { get { return Event.current.mousePosition; } }

        static void Draw(string kind, Rect rect, string content, string tip)
        {
            screen.Add(kind + " " + rect + " " + content);
            if (tip != null && rect.Contains(Pointer)) tooltip = tip;
        }

        static string Quote(string text) { return "\"" + (text ?? string.Empty).Replace("\n", "\\n") + "\""; }
        static string Name(Texture image) { return "[" + (image == null ? "none" : image.name) + "]"; }

        public static void Label(Rect position, string text) { Draw("Label", position, Quote(text), null); }
        /// <summary>
        /// The style is ignored here, as in every overload taking a GUIStyle, while Unity draws
        /// with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
        public static void Label(Rect position, Texture image) { Draw("Label", position, Name(image), null); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, image); }

        public static void Box(Rect position, string text) { Draw("Box", position, Quote(text), null); }
        public static void Box(Rect position, Texture image) { Draw("Box", position, Name(image), null); }

        public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, Name(image), null); }
        /// <summary>
        /// Scale mode and alpha blending are ignored here, while Unity applies both.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

        // As in Unity, the first button under the press takes the event: later ones overlapping it don't fire.
        static bool Clicked(Rect position)
        {
            // This fires in the frame the left button goes down over the rect, while Unity's
            // GUI.Button returns true when the button is released over it.
            return !used && (used = enabled && Input.GetMouseButtonDown(0) && position.Contains(Pointer));
        }

        public static bool Button(Rect position, string text) { Draw("Button", position, Quote(text), null); return Clicked(position); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
        public static bool Button(Rect position, Texture image) { Draw("Button", position, Name(image), null); return Clicked(position); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
        public static bool Button(Rect position, GUIContent content) { Draw("Button", position, Quote(content.text), content.tooltip); return Clicked(position); }

        public static string TextField(Rect position, string text)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Focus is tied to the rect here, so two fields with one rect share it, while
                // Unity ties keyboard focus to a control ID.
                if (position.Contains(Pointer)) focus = position;
                else if (focus.Equals(position)) focus = null;
            }
            if (enabled && focus.Equals(position) && Input.typed != null)
            {
                // As in Unity, a backspace typed into the field deletes the last character.
                foreach (char c in Input.typed) text = c == '\b' ? text.Substring(0, System.Math.Max(0, text.Length - 1)) : text + c;
                Input.typed = null;
            }
            Draw("TextField", position, Quote(text), null);
            return text;
        }
        public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text); }
    }
}
