// Stand-in for the Unity engine's immediate-mode GL: Begin/End bracket the vertices given with
// Vertex(3)/TexCoord2/Color; nothing is drawn, so what is given between them is dropped.
namespace UnityEngine
{
    public static partial class GL
    {
        public const int LINES = 1;
        public const int TRIANGLES = 4;

        public static void Begin(int mode) { }
        public static void End() { }

        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void TexCoord2(float x, float y) { }
        public static void Color(Color c) { }
    }
}
