// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIUtility, Gizmos): the
// colours, styles and the copy buffer keep what is set; nothing is drawn.
namespace UnityEngine
{
    public partial class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public partial class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public sealed partial class GUILayoutOption
    {
    }

    public static partial class GUI
    {
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
    }

    public static partial class GUILayout
    {
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
    }

    public static partial class GUIUtility
    {
        // The system clipboard of this process: what was copied is what is pasted.
        public static string systemCopyBuffer = "";
    }

    public static partial class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
