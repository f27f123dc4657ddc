// Stand-in for the Unity engine: immediate-mode GUI. Each control drawn in a frame is recorded for
// the host's scene print; a button the host presses returns true once, typed text goes to the next
// text field.
using System;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public bool wordWrap;
        public bool richText;
        public TextAnchor alignment;

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.textColor = other.normal.textColor;
            fontSize = other.fontSize;
            wordWrap = other.wordWrap;
            richText = other.richText;
            alignment = other.alignment;
        }

        public static implicit operator GUIStyle(string styleName)
        {
            // Any style name other than label gives a fresh default style here, whereas Unity
            // looks the name up in the current skin.
            return styleName == "label" ? GUI.skin.label : new GUIStyle();
        }
    }

    public class GUISkin : ScriptableObject
    {
        public GUIStyle label = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
    }

    public class GUI
    {
        private static readonly GUISkin defaultSkin = ScriptableObject.CreateInstance<GUISkin>();
        private static GUISkin currentSkin;

        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static bool enabled = true;

        public delegate void WindowFunction(int id);

        public static GUISkin skin
        {
            get { return currentSkin ?? defaultSkin; }
            set { currentSkin = value; }
        }

        public static void Label(Rect position, string text)
        {
            Record("label", text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("label", text);
        }

        public static bool Button(Rect position, string text)
        {
            return Pressed(text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Pressed(text);
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("window", text);
            func(id);
            Record("end window", text);
            return clientRect;
        }

        internal static void Record(string kind, string text)
        {
            Player.guiControls.Add("[" + kind + (enabled ? "" : ", disabled") + "] " + text);
        }

        internal static bool Pressed(string text)
        {
            Record("button", text);
            if (enabled && Player.pendingButton == text)
            {
                Player.pendingButton = null;
                return true;
            }
            return false;
        }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Record("label", text);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Record("label", text);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Pressed(text);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            if (GUI.enabled && Player.pendingText != null)
            {
                text = Player.pendingText;
                Player.pendingText = null;
            }
            GUI.Record("text field", text);
            return text;
        }

        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            // Typed text never reaches a text area here, unlike a text field, whereas Unity's text
            // area returns the edited text.
            GUI.Record("text area", text);
            return text;
        }

        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
        {
            GUI.Record("grid", string.Join(" | ", texts.Select((t, i) => i == selected ? "*" + t + "*" : t)));
            int picked = Array.IndexOf(texts, Player.pendingSelection);
            if (GUI.enabled && picked >= 0)
            {
                Player.pendingSelection = null;
                return picked;
            }
            return selected;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            // The scroll position never changes here.
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption ExpandWidth(bool expand)
        {
            return new GUILayoutOption();
        }
    }
}
