/*
 * Builds the four vertices and UVs of a two-unit-wide quad along the segment from (fromx, fromz)
 * to (tox, toz), textured with one sprite's rectangle from its texture. The z inputs are written
 * into the y component, and z stays 0.
 */
using UnityEngine;

class Line
{
    public Vector3[] vertexs = MemoryManage.Create<Vector3[]>(new Vector3[4]);

    public Vector2[] uvs = MemoryManage.Create<Vector2[]>(new Vector2[]{
            MemoryManage.Create<Vector2>(new Vector2()),
            MemoryManage.Create<Vector2>(new Vector2()),
            MemoryManage.Create<Vector2>(new Vector2()),
            MemoryManage.Create<Vector2>(new Vector2()),
        });

    public Color32 fromColor;

    public Color32 toColor;

    public Line(float fromx, float fromz,
                       float tox, float toz,
                       UISpriteData sp,
                       Texture texture,
                       Color32 fromColor,
                       Color32 toColor)
        {
            this.fromColor = fromColor;
            this.toColor = toColor;

            Vector3 v0 = MemoryManage.Create<Vector3>(new Vector3());
            Vector3 v1 = MemoryManage.Create<Vector3>(new Vector3());
            Vector3 v2 = MemoryManage.Create<Vector3>(new Vector3());
            Vector3 v3 = MemoryManage.Create<Vector3>(new Vector3());

            // A mostly horizontal segment is widened by ±1 in y, and any other segment by ±1 in x,
            // so the width always lies across the segment's main direction.
            if (Mathf.Abs(fromx - tox) > Mathf.Abs(fromz - toz))
            {
                v0.x = fromx; v0.y = fromz - 1;
                v1.x = fromx; v1.y = fromz + 1;
                v2.x = tox; v2.y = toz - 1;
                v3.x = tox; v3.y = toz + 1;
            }
            else
            {
                v0.x = fromx - 1; v0.y = fromz;
                v1.x = fromx + 1; v1.y = fromz;
                v2.x = tox - 1; v2.y = toz;
                v3.x = tox + 1; v3.y = toz;
            }

            // Storing v0, v1, v3, v2 walks around the quad's edge instead of crossing its
            // diagonal.
            vertexs[0] = v0;
            vertexs[1] = v1;
            vertexs[2] = v3;
            vertexs[3] = v2;

            int texturewidth = texture.width;
            int textureheight = texture.height;
            // The pixel rectangle becomes 0..1 UVs with v flipped. For a 256x256 texture and a
            // sprite at x=0, y=0 that is 64 wide and 32 high, u runs from 0 to 0.25 and v from
            // 0.875 to 1.
            float uvbx = (float)sp.x / texturewidth;
            float uvby = 1 - (float)(sp.y + sp.height) / textureheight;
            float uves = (float)(sp.x + sp.width) / texturewidth;
            float uvey = 1 - (float)sp.y / textureheight;
            uvs[0].x = uvbx; uvs[0].y = uvby;
            uvs[1].x = uves; uvs[1].y = uvby;
            uvs[2].x = uves; uvs[2].y = uvey;
            uvs[3].x = uvbx; uvs[3].y = uvey;
        }
}
