/*
 * Holds the geometry for one line segment drawn as a textured quad. The constructor widens the
 * segment into four corner vertices and maps a sprite rectangle to UVs. The two end colors are
 * only stored.
 */
using UnityEngine;

class CLine
{
    public Vector3[] vertexs = MemoryManage.Create<Vector3[]>(new Vector3[4]);
    public Vector2[] uvs = MemoryManage.Create<Vector2[]>(new Vector2[]{MemoryManage.Create<Vector2>(default(Vector2)), MemoryManage.Create<Vector2>(default(Vector2)), MemoryManage.Create<Vector2>(default(Vector2)), MemoryManage.Create<Vector2>(default(Vector2))});
    public Color32 fromColor;
    public Color32 toColor;

    public CLine(float fromx, float fromz, float tox, float toz, UISpriteData sp, Texture texture, Color32 fromColor, Color32 toColor)
    {
        this.fromColor = fromColor;
        this.toColor = toColor;
        Vector3 v0 = MemoryManage.Create<Vector3>(default(Vector3));
        Vector3 v1 = MemoryManage.Create<Vector3>(default(Vector3));
        Vector3 v2 = MemoryManage.Create<Vector3>(default(Vector3));
        Vector3 v3 = MemoryManage.Create<Vector3>(default(Vector3));
        // The segment is widened across its dominant direction, and the input z becomes the vertex
        // y. A mostly-along-x segment gets ±1 in y, otherwise ±1 in x. Example: from (0,0) to
        // (10,3), |10| > |3|, so the corners are (0,-1), (0,1), (10,2), (10,4).
        if(Mathf.Abs(fromx-tox) > Mathf.Abs(fromz-toz))
        {
            v0.x = fromx;
            v0.y = fromz-1;
            v1.x = fromx;
            v1.y = fromz+1;
            v2.x = tox;
            v2.y = toz-1;
            v3.x = tox;
            v3.y = toz+1;
        }
        else
        {
            v0.x = fromx-1;
            v0.y = fromz;
            v1.x = fromx+1;
            v1.y = fromz;
            v2.x = tox-1;
            v2.y = toz;
            v3.x = tox+1;
            v3.y = toz;
        }
        // The vertices are stored as v0, v1, v3, v2 so the corners run around the quad's edge
        // instead of crossing it. The uvs are filled in the same order: left-bottom, right-bottom,
        // right-top, left-top.
        vertexs[0] = v0;
        vertexs[1] = v1;
        vertexs[2] = v3;
        vertexs[3] = v2;
        int judgeWidth = texture.width;
        int judgeHeight = texture.height;
        float left = (float)sp.x / judgeWidth;
        // sp.y is treated as measured down from the texture's top, so v is flipped. Example:
        // height 256, sp.y 10, sp.height 20 gives bottom = 1 - 30/256 ≈ 0.883 and top = 1 - 10/256
        // ≈ 0.961.
        float bottom = 1 - (float)(sp.y+sp.height) / judgeHeight;
        float right = (float)(sp.x+sp.width) / judgeWidth;
        float top = 1 - (float)sp.y / judgeHeight;
        uvs[0].x = left;
        uvs[0].y = bottom;
        uvs[1].x = right;
        uvs[1].y = bottom;
        uvs[2].x = right;
        uvs[2].y = top;
        uvs[3].x = left;
        uvs[3].y = top;
    }
}
