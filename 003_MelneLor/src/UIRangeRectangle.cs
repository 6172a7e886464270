/*
 * Draws a rectangular outline as an NGUI widget. BuildShape caches an outer ring and an inner ring
 * of four corners each, and OnFill joins matching corners into four quads textured with the inner
 * region of one atlas sprite. The rings are rebuilt only while m_dirty is set. It starts true and
 * is set again only by SetDirty, so changes to width, height or LineWidth appear only after
 * SetDirty is called. The atlas supplies texture, material and shader, and without it OnFill emits
 * nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 矩形区域范围  NGUI版本
/// </summary>
[ExecuteInEditMode]
public class UIRangeRectangle : UIWidget
{
    [SerializeField]
    [HideInInspector]
    UIAtlas mAtlas;

    [SerializeField]
    [HideInInspector]
    private string LineSpriteName;          //线条贴图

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

    /// <summary>
    /// Each side is one quad with corners in the order outer i, outer i+1, inner i+1, inner i.
    /// Every quad shares the same UV rectangle and gets white vertex colours.
    /// </summary>
    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        //计算描框
        BuildShape();

        // BuildShape runs before this check, so the cached rings are refreshed even when nothing
        // is drawn.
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
            // V is flipped because sprite y counts down from the top of the atlas while UVs count
            // up from the bottom. The sprite's borders are trimmed from all four sides.
            float ymax = 1f - (data.y + data.borderBottom) / (float)textureHeight;

            float xmax = (data.x + data.width - data.borderRight) / (float)textureWidth;
            float ymin = 1f - (data.y + data.height - data.borderTop) / (float)textureHeight;

            //绘制边框
            int len = outside_vertexs.Count - 1; //多出一个点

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

            //收尾边框
            verts.Add(outside_vertexs[len]);
            verts.Add(outside_vertexs[0]);
            verts.Add(inside_vertexs[0]);
            verts.Add(inside_vertexs[len]);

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

    #region 矩形区域范围类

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

        //size= width
        float radius = Math.Max(2, width);
        float inner = Math.Max(1, radius - LineWidth * 2);

        //size= height
        float radius2 = Math.Max(2, height) / 2f;
        float inner2 = Math.Max(1, radius2 - LineWidth);

        //矩形
        inside_vertexs.Add(new Vector3(LineWidth, inner2, 0));
        outside_vertexs.Add(new Vector3(0, radius2, 0));

        inside_vertexs.Add(new Vector3(LineWidth + inner, inner2, 0));
        outside_vertexs.Add(new Vector3(radius, radius2, 0));

        inside_vertexs.Add(new Vector3(LineWidth + inner, -inner2, 0));
        outside_vertexs.Add(new Vector3(radius, -radius2, 0));

        inside_vertexs.Add(new Vector3(LineWidth, -inner2, 0));
        outside_vertexs.Add(new Vector3(0, -radius2, 0));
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
