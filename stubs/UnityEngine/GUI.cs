// Stand-in for the Unity engine (not Unity itself): the immediate-mode GUI. Nothing is drawn; each
// control is recorded with its rect in screen pixels, and buttons and toggles answer the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>One control drawn in this frame's OnGUI pass.</summary>
        public class Drawn
        {
            public string kind, text;
            public Rect rect;
            public Texture texture;
            public GUIStyle style;
            public override string ToString() { return kind + " '" + text + "' " + rect; }
        }

        /// <summary>The controls drawn in the last frame, for the host to read.</summary>
        public static List<Drawn> drawn = new List<Drawn>();
        public static Matrix4x4 matrix = Matrix4x4.identity;

        static bool Record(string kind, Rect r, string text, GUIStyle style, Texture texture = null)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
            Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            drawn.Add(new Drawn { kind = kind, rect = screen, text = text, style = style, texture = texture });
            return Input.clickPoint.HasValue && screen.Contains(Input.clickPoint.Value);
        }

        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }
        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, null, image); }

        /// <summary>True when the host clicked inside it in this frame.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return Record("Button", position, text, style); }

        /// <summary>Flips when the host clicked inside it in this frame.</summary>
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            return Record("Toggle", position, text, style) ? !value : value;
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public Font font;
        public int fontSize;
        public ImagePosition imagePosition;
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
        public RectOffset padding = new RectOffset();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            font = other.font;
            fontSize = other.fontSize;
            imagePosition = other.imagePosition;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
            active = new GUIStyleState { textColor = other.active.textColor, background = other.active.background };
            padding = new RectOffset { left = other.padding.left, right = other.padding.right, top = other.padding.top, bottom = other.padding.bottom };
        }
    }
}
