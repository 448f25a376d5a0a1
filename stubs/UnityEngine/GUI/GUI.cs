// Stand-in for the engine (UnityEngine): the immediate-mode GUI. Nothing is drawn; a button returns true once in the
// OnGUI pass after the host clicks its text.
namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUI
    {
        static string clicked;

        public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(text); }
        public static void Box(Rect position, string text) { }
        public static string TextArea(Rect position, string text) { return text; }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

        // the host's hooks: the next OnGUI pass's button with this text is pressed; the pass ends
        public static void ClickText(string text) { clicked = text; }
        public static void EndFrame() { clicked = null; }

        internal static bool Pressed(string text)
        {
            if (text == null || text != clicked) return false;
            clicked = null;
            return true;
        }
    }

    public class GUILayout
    {
        public static bool Button(string text) { return GUI.Pressed(text); }
    }
}
