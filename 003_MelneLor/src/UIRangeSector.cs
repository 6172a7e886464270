/*
 * Draws the outline of a 60-degree sector as an NGUI widget: the sector opens along +x from -30°
 * to 30°, with its apex at the local origin. BuildShape caches points on an outer arc of radius
 * width/2 and on an inner arc LineWidth closer, placing one point every 10 degrees. OnFill turns
 * each neighbouring pair of points into an arc quad, then adds one quad along each straight edge,
 * running from near the apex out to the matching end of the inner arc. As in the rectangle, the
 * cache is rebuilt only after SetDirty, and without an atlas nothing is emitted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 扇形区域范围  NGUI版本
/// </summary>
[ExecuteInEditMode]
public class UIRangeSector : UIWidget
{
    [SerializeField]
    [HideInInspector]
    UIAtlas mAtlas;

    [SerializeField]
    [HideInInspector]
    private string LineSpriteName;          //线条贴图

    /// <summary>
    /// This is the angular step between neighbouring arc points. A smaller value gives more,
    /// shorter arc quads over the same 60-degree span.
    /// </summary>
    private const float FaceSpansAngle = 10;      //单个扇面角度 固定
    public float LineWidth = 2;     //线条宽度

    private bool m_dirty = true;      //标识位  用于缓存边框点集  提高效率

    //点集缓存
    private List<Vector3> outside_vertexs = new List<Vector3>(); //描框外环
    private List<Vector3> inside_vertexs = new List<Vector3>();  //描框内环

    #region 脚本接口

    /// <summary>
    /// 更新标识位
    /// </summary>
    public void SetDirty()
    {
        m_dirty = true;
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        //计算描框
        BuildShape();

        if (mAtlas == null)
        {
            return;
        }

        //偏移UV位置的像素宽高
        Texture tt = mainTexture;
        int textureWidth = tt.width;
        int textureHeight = tt.height;

        UISpriteData data = mAtlas.GetSprite(LineSpriteName);
        if (data != null)
        {
            //图片的UV裁剪
            float xmin = (data.x + data.borderLeft) / (float)textureWidth;
            // The arc quads and both edge quads all use this same trimmed, V-flipped sprite
            // rectangle.
            float ymax = 1f - (data.y + data.borderBottom) / (float)textureHeight;

            float xmax = (data.x + data.width - data.borderRight) / (float)textureWidth;
            float ymin = 1f - (data.y + data.height - data.borderTop) / (float)textureHeight;

            //绘制边框
            int len = outside_vertexs.Count - 1;

            for (int i = 0; i < len; i++)
            {
                //顶点
                verts.Add(outside_vertexs[i]);
                verts.Add(outside_vertexs[i + 1]);
                verts.Add(inside_vertexs[i + 1]);
                verts.Add(inside_vertexs[i]);

                //UV
                uvs.Add(new Vector2(xmin, ymax));
                uvs.Add(new Vector2(xmax, ymax));
                uvs.Add(new Vector2(xmax, ymin));
                uvs.Add(new Vector2(xmin, ymin));

                //顶点颜值  
                cols.Add(Color.white);
                cols.Add(Color.white);
                cols.Add(Color.white);
                cols.Add(Color.white);
            }
            //补充顶部、底部

            Vector3 center = new Vector3(LineWidth * 2, 0, 0);   //中心点

            float frameA = Mathf.Deg2Rad * 30f;    //边框A角度

            float radius = Math.Max(1, width * 0.5f - LineWidth);   //全半径

            // Worked example with width 200 and LineWidth 2: radius is 98 and radiusFrame is
            // 94.366. The lower control point lands near (85.72, -47.18), while inside_vertexs[0]
            // sits near (84.87, -49).
            float radiusFrame = radius - LineWidth * 1.817f; //边框角度 的外圈半径    

            //底部左边顶点
            float posX, posY;
            float frameACosValue = Mathf.Cos(-frameA);
            float frameASinValue = Mathf.Sin(-frameA);
            posX = radiusFrame * frameACosValue + LineWidth * 2;   //横坐标     LineWidth * 2   是修正中心店偏移   应该是偏移LineWidth，但是会与左边矩形图片区域碰撞出现残缺  故向左偏移LineWidth，增大控制点的外延 修补顶部位置
            posY = radiusFrame * frameASinValue;   //纵坐标   

            //底部右边顶点
            float pos2X, pos2Y;
            float frameACosValue2 = Mathf.Cos(frameA);
            float frameASinValue2 = Mathf.Sin(frameA);
            pos2X = radiusFrame * frameACosValue2 + LineWidth * 2;   //横坐标   LineWidth * 2   是修正中心店偏移   应该是偏移LineWidth，但是会与左边矩形图片区域碰撞出现残缺  故向左偏移LineWidth，增大控制点的外延 修补底部位置
            pos2Y = radiusFrame * frameASinValue2;   //纵坐标     

            //底部扇面
            verts.Add(center);
            verts.Add(new Vector3(posX, posY, 0));
            // inside_vertexs[0] is the inner point at -30°, so this quad covers the lower straight
            // edge.
            verts.Add(inside_vertexs[0]);
            verts.Add(new Vector3(0, 0, 0));

            //UV
            uvs.Add(new Vector2(xmin, ymax));
            uvs.Add(new Vector2(xmax, ymax));
            uvs.Add(new Vector2(xmax, ymin));
            uvs.Add(new Vector2(xmin, ymin));

            //顶点颜值  
            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);

            //顶部扇面
            verts.Add(center);
            verts.Add(new Vector3(pos2X, pos2Y, 0));
            // The last inner point is the one at the highest angle the loop reached, so this quad
            // covers the upper straight edge.
            verts.Add(inside_vertexs[inside_vertexs.Count - 1]);
            verts.Add(new Vector3(0, 0, 0));

            //UV
            uvs.Add(new Vector2(xmin, ymax));
            uvs.Add(new Vector2(xmax, ymax));
            uvs.Add(new Vector2(xmax, ymin));
            uvs.Add(new Vector2(xmin, ymin));

            //顶点颜值  
            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);
            cols.Add(Color.white);
        }
    }

    #endregion

    #region 扇形区域范围类

    /// <summary>
    /// 构建形状
    /// </summary>
    private void BuildShape()
    {
        //无需更新
        if (!m_dirty)
        {
            return;
        }

        m_dirty = false;

        //清空缓存
        inside_vertexs.Clear();
        outside_vertexs.Clear();


        // Both radii depend only on width, so height does not affect the shape. Example: width 200
        // and LineWidth 2 give an outer radius of 100 and an inner radius of 98. The Max calls
        // keep the radii at least 2 and 1.
        float radius = Math.Max(2, width * 0.5f);
        float inner = Math.Max(1, width * 0.5f - LineWidth);

        //角度设定
        float Step = Mathf.Deg2Rad * FaceSpansAngle;
        float A = Mathf.Deg2Rad * 30f;

        //圆弧顶点
        for (float i = -A; i <= A; i += Step)
        {
            float CosValue = Mathf.Cos(i);
            float SinValue = Mathf.Sin(i);

            float outsidex = radius * CosValue;
            float outsidey = radius * SinValue;

            float insidex = inner * CosValue;
            float insidey = inner * SinValue;

            inside_vertexs.Add(new Vector3(insidex, insidey, 0));
            outside_vertexs.Add(new Vector3(outsidex, outsidey, 0));
        }
    }

    #endregion

    #region 父类属性和函数重写

    public override Texture mainTexture
    {
        get { return mAtlas == null ? null : mAtlas.spriteMaterial.mainTexture; }
    }

    public override Material material
    {
        get { return mAtlas == null ? null : mAtlas.spriteMaterial; }
    }

    public override Shader shader
    {
        get
        {
            return mAtlas == null ? null : mAtlas.spriteMaterial.shader;
        }
    }

    #endregion

}
