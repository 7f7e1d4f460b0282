// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin), GUITexture, GUIText and textures.
// Unity itself cannot be had here: nothing is drawn; every call of the frame is recorded with its
// screen rect, and a Button answers true in the frame whose tap lies inside it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    // One thing drawn in the last frame: Kind is texture, box, label, button, window or rotate.
    // Picture is the background that a button's style shows, if it has one.
    public struct Drawing
    {
        public string Kind;
        public Rect Rect;
        public string Name;
        public string Picture;

        public Vector2 Centre => new Vector2(Rect.x + Rect.width / 2, Rect.y + Rect.height / 2);
    }

    public static class GUI
    {
        internal static readonly List<Drawing> drawn = new List<Drawing>();
        static Vector2? tapPoint;
        static Vector2 offset;

        public delegate void WindowFunction(int id);

        public static int depth { get; set; }

        internal static void Begin(Vector2? tap)
        {
            drawn.Clear();
            tapPoint = tap;
            offset = new Vector2(0, 0);
        }

        static Rect Record(string kind, Rect r, string name, string picture = null)
        {
            var screen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            drawn.Add(new Drawing { Kind = kind, Rect = screen, Name = name, Picture = picture });
            return screen;
        }

        public static void DrawTexture(Rect position, Texture image) => Record("texture", position, image?.name);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => DrawTexture(position, image);
        public static void Box(Rect position, Texture image) => Record("box", position, image?.name);
        public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text);

        public static bool Button(Rect position, string text, GUIStyle style) => Pressed(Record("button", position, style?.name, style?.normal.background?.name));
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, (string)null, style);

        // A tap works one button only.
        static bool Pressed(Rect screen)
        {
            if (!tapPoint.HasValue || !screen.Contains(tapPoint.Value)) return false;
            tapPoint = null;
            return true;
        }

        // The window's function runs at once, with rects relative to the window.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Record("window", clientRect, style?.name);
            Vector2 outer = offset;
            offset = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
            func(id);
            offset = outer;
            return clientRect;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
            GUI.drawn.Add(new Drawing { Kind = "rotate", Rect = new Rect(pivotPoint.x, pivotPoint.y, 0, 0), Name = angle.ToString("0.##") });
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public RectOffset padding = new RectOffset();
        public int fontSize;

        public GUIStyle() { }
        public GUIStyle(string name) { this.name = name; }
    }

    public class GUISkin : Object
    {
        public GUIStyle window, label, button;

        public GUISkin(string name)
        {
            this.name = name;
            window = new GUIStyle(name + ".window");
            label = new GUIStyle(name + ".label");
            button = new GUIStyle(name + ".button");
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // Its screen rect is transform.position (0..1 of the screen, y from the bottom) plus pixelInset.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public Rect screenRect
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector3 screenPosition) => screenRect.Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
    }
}
