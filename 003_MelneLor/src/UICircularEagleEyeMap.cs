/*
 * Draws a minimap as an NGUI widget, turning world X/Z positions into widget-local UI coordinates
 * through m_Scale (width or height divided by WorldSize), an eased zoom m_WorldScale and an eased
 * offset. Actors are textured atlas quads, grouped by depth, built into this widget's own geometry
 * in OnFill. Objs are cloned child widgets that are placed through their transforms. About every
 * 0.1 s OnUpdate fits a target zoom and center around all markers and steps the current values
 * toward them. ApplyScale then moves children and marks quads dirty, and Invalidate leads to
 * OnFill. WorldSize and the atlas must be set before markers are converted or added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("QK/YQ2/UI/UICircularEagleEyeMap")]
[ExecuteInEditMode]
public class UICircularEagleEyeMap : UIWidget
{
    /// <summary>
    /// One quad marker. Corners are stored in the order (x1,y1), (x2,y1), (x2,y2), (x1,y2). uvs are
    /// filled once in AddActor; vertexs are recomputed in OnFill only while isDirty is set.
    /// </summary>
    class ActorInfo
    {
        public int id;
        /// <summary>
        /// Key into mIndexColor, produced by ColorHash, so equal colors share one table entry.
        /// </summary>
        public uint ColorHashV;
        public int depth;
        public float width;
        public float height;
        /// <summary>
        /// Half extents in world units, cached at AddActor and used to center the quad on its
        /// position.
        /// </summary>
        public float harfW;
        public float harfH;
        /// <summary>
        /// When true, the quad spans from worldz up to worldz + height instead of being centered on
        /// worldz.
        /// </summary>
        public bool IsBottomAlign = false;
        public float worldx;
        public float worldz;
        public Vector3[] vertexs = MemoryManage.Create<Vector3[]>(new Vector3[]
    {
        MemoryManage.Create<Vector3>(new Vector3()),
        MemoryManage.Create<Vector3>(new Vector3()),
        MemoryManage.Create<Vector3>(new Vector3()),
        MemoryManage.Create<Vector3>(new Vector3())
    });
        public Vector2[] uvs =
         MemoryManage.Create<Vector2[]>(new Vector2[]{
        MemoryManage.Create<Vector2>(new Vector2()),
         MemoryManage.Create<Vector2>(new Vector2()),
          MemoryManage.Create<Vector2>(new Vector2()),
           MemoryManage.Create<Vector2>(new Vector2())
    });
        /// <summary>
        /// Starts true so the first OnFill computes the vertices.
        /// </summary>
        public bool isDirty = true;

    }
    /// <summary>
    /// A marker that is a cloned child widget, positioned through its transform rather than drawn
    /// into this widget's mesh.
    /// </summary>
    public class ObjInfo
    {
        public int id;
        public float worldx;
        public float worldz;
        public UIWidget widget;
        /// <summary>
        /// Reassigned as the widget's world rotation after the map itself is rotated in OnFill, so
        /// rotating the parent does not carry the marker with it.
        /// </summary>
        public Quaternion rot = Quaternion.identity;
        public bool isDirty = true;
    }

    /// 世界缩放变化回调
    public event Action<float> OnWorldScaleChanged;

    //真实世界的摄像机
    public Camera WorldCamera;

    //真实世界的画布原点
    public Vector2 WorldOrigin;

    //SpriteName
    [HideInInspector]
    [SerializeField]
    UIAtlas mAtlas;

    [HideInInspector]
    [SerializeField]
    string VisualFieldSpriteName;

    [HideInInspector]
    [SerializeField]
    string VisualFieldLineSpriteName;

    //真实世界的画布宽度
    float m_WorldSize;

    //一半宽高
    Vector2 m_harfWidgetSize;
    /// <summary>
    /// UI units per world unit on each axis; it stays (0,0) until WorldSize is set.
    /// </summary>
    Vector2 m_Scale;

    //世界缩放系数
    float m_WorldScale = 0.8f;
    /// <summary>
    /// WorldScaleV3 is the localScale given to the background and to obj widgets; UpdateBG and
    /// ApplyScale rebuild it from m_WorldScale, so objs cloned before either runs get the initial
    /// 0.001 scale.
    /// </summary>
    Vector3 WorldScaleV3 = MemoryManage.Create<Vector3>(new Vector3 (0.001f, 0.001f, 1.0f));


    //因为NGUI不支持整体Rot，所以加个标志特殊处理
    bool m_needRot;


    //mapBG
    GameObject MapBG;
    /// <summary>
    /// Background center in world coordinates, converted again on every UpdateBG so it follows zoom
    /// and offset.
    /// </summary>
    float MapBGCenterX;
    float MapBGCenterZ;

    //转换自真实世界的标记信息数据
    Dictionary<uint, Color32> mIndexColor = MemoryManage.Create<Dictionary<uint, Color32>>(new Dictionary<uint,Color32>());

    /// <summary>
    /// SortedDictionary enumerates depths in ascending order, so OnFill emits lower-depth quads
    /// first. Empty buckets are removed, and this index must always match m_ActorsIndexByID.
    /// </summary>
    SortedDictionary<int,HashSet<ActorInfo>> m_ActorsIndexByDepth = MemoryManage.Create<SortedDictionary<int, HashSet<ActorInfo>>>(new SortedDictionary<int, HashSet<ActorInfo>>());
    Dictionary<int, ActorInfo> m_ActorsIndexByID = MemoryManage.Create<Dictionary<int, ActorInfo>>(new Dictionary<int, ActorInfo>());
    /// <summary>
    /// Actors and objs draw ids from the same m_IDSeed, so an id is unique across both tables.
    /// </summary>
    Dictionary<int, ObjInfo> m_ObjsIndexByID = MemoryManage.Create<Dictionary<int, ObjInfo>>(new Dictionary<int, ObjInfo>());

    protected override void Awake()
    {
        // Computed once here; later changes to width or height do not update it, although
        // UpdateScale reads width and height again.
        m_harfWidgetSize = MemoryManage.Create<Vector2>(new Vector2(width * 0.5f, height * 0.5f));
    }
    public float WorldSize
    {
        set
        {
            m_WorldSize = value;
            // Example: width 200 and WorldSize 1000 give m_Scale.x = 0.2. A WorldSize of 0 gives
            // infinite scale.
            UpdateScale();
        }
    }
    void UpdateScale()
    {
        m_Scale = MemoryManage.Create<Vector2>(new Vector2(width / m_WorldSize, height / m_WorldSize));
    }

    int m_IDSeed = 0;

    public Quaternion CameraRotation
    {
        get
        {
            return m_rotation;
        }
    }
    //原始数据
    Quaternion m_rotation = Quaternion.identity;

    public void SetCameraYRot()
    {
        float roty = WorldCamera.transform.rotation.eulerAngles.y;
        // Camera yaw becomes a rotation about the UI z axis. It is applied in the next OnFill, so
        // it only takes effect when the widget is refilled.
        m_rotation = Quaternion.Euler(0.0f, 0.0f, roty);
        m_needRot = true;
    }
    /// <summary>
    /// 转换坐标
    /// </summary>
    /// <param name="worldx"></param>
    /// <param name="worldz"></param>
    /// <param name="uix"></param>
    /// <param name="uiy"></param>
    public void ToUICoord(float worldx, float worldz, out float uix, out float uiy)
    {
        // Example with origin (0,0), offsets 0, WorldSize 1000, a 200x200 widget and zoom 1: world
        // (500,-500) maps to (0,0), the widget center. X runs 0..1000 left to right and z runs
        // 0..-1000 top to bottom, so WorldOrigin is the top-left corner.
        uix = ((worldx - WorldOrigin.x - m_WorldOffsetX) * m_Scale.x - m_harfWidgetSize.x) * m_WorldScale;
        uiy = ((worldz - WorldOrigin.y - m_WorldOffsetZ) * m_Scale.y + m_harfWidgetSize.y) * m_WorldScale;
    }

    //世界地图BG
    public void SetBG(float centerX,float centerZ,Texture texture,float scale)
    {
        UITexture mapBGUITexture;
        // The background object is created once, parented here and centered by its pivot; later
        // calls only replace the texture and size.
        if (MapBG == null)
        {
            MapBG = MemoryManage.Create<GameObject>(new GameObject("mapbg"));
            MapBG.transform.parent = this.transform;
            MapBG.transform.localScale = Vector3.one;
            mapBGUITexture = MapBG.AddComponent<UITexture>();
            mapBGUITexture.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            mapBGUITexture = MapBG.GetComponent<UITexture>();
        }
        mapBGUITexture.mainTexture = texture;
        // The size comes from wnd_fight.Single.EagleEyeMap rather than this widget, multiplied by
        // scale.
        mapBGUITexture.width = (int)(wnd_fight.Single.EagleEyeMap.width * scale);
        mapBGUITexture.height = (int)(wnd_fight.Single.EagleEyeMap.height * scale);
        MapBGCenterX = centerX;
        MapBGCenterZ = centerZ;
        UpdateBG();
    }
    void UpdateBG()
    {
        if (MapBG == null)
        {
            return;
        }
        // The background shares the same scale vector as the children so they zoom together.
        WorldScaleV3 = MemoryManage.Create<Vector3>(new Vector3(m_WorldScale, m_WorldScale, 1.0f));
        float mapBGUIX, mapBGUIy;
        ToUICoord(MapBGCenterX, MapBGCenterZ, out mapBGUIX, out mapBGUIy);
        MapBG.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(mapBGUIX, mapBGUIy, 0.0f));
        MapBG.transform.localScale = WorldScaleV3;
    }

    public float roty
    {
        get
        {
            // Returns degrees in 0..360 about z, matching what SetCameraYRot stored.
            return m_rotation.eulerAngles.z;
        }
    }
    //将小地图uv转化为世界坐标
    public Vector3 GetWordPositionByUV(float u, float v)
    {
        // Expects u in 0..1 and v in -1..0. Both are shifted to -0.5..0.5 around the widget
        // center, so u = 0.5, v = -0.5 gives the world point shown at the center.
        v = 1.0f + v;
        u -= 0.5f;
        v -= 0.5f;

        float x = (u) * (width); 
        float y = (v) * (height);
        // Inverts ToUICoord step by step: undo the zoom, add the half size back, divide by
        // m_Scale, then add the origin and offset. Map rotation is not undone.
        x = WorldOrigin.x + m_WorldOffsetX + ((x / m_WorldScale + m_harfWidgetSize.x) / m_Scale.x);
        y = WorldOrigin.y + m_WorldOffsetZ + ((y / m_WorldScale - m_harfWidgetSize.y) / m_Scale.y);
        return MemoryManage.Create<Vector3>(new Vector3(x, 0, y));
    }


    //事物
    public ObjInfo AddObj(float x, float z, UIWidget mb,int depth)
    {
        ObjInfo info = MemoryManage.Create<ObjInfo>(new ObjInfo());
        info.id = m_IDSeed++;
        // The clone is parented under this map and takes the current shared scale.
        GameObject o = GameObjectExtension.InstantiateFromPreobj(mb.gameObject,this.gameObject);
        o.transform.localScale = WorldScaleV3;
        
        
        info.widget = o.GetComponent<UIWidget>();
        info.widget.depth = depth;
        m_ObjsIndexByID.Add(info.id, info);

        // Only records the position and sets isDirty; the widget is placed by the next OnFill or
        // ApplyScale.
        MoveObj(info.id, x, z);

        return info;
    }
    public void RotObj(int id,Quaternion r)
    {
        if (!m_ObjsIndexByID.ContainsKey(id))
        {
            return;
        }
        ObjInfo info = m_ObjsIndexByID[id];
        // Stored in rot as well, so OnFill can reapply it after a map rotation.
        info.widget.transform.rotation = info.rot = r;
    }
    public void MoveObj(int id, float x, float z)
    {
        if (!m_ObjsIndexByID.ContainsKey(id))
        {
            return;
        }
        ObjInfo info = m_ObjsIndexByID[id];
        _Move(info, x, z);
    }
    public void MoveObj(int id, float x, float z,int depth)
    {
        if (!m_ObjsIndexByID.ContainsKey(id))
        {
            return;
        }
        ObjInfo info = m_ObjsIndexByID[id];
        info.widget.depth = depth;
        _Move(info, x, z);
    }
    public void RemoveObj(int id)
    {
        if (!m_ObjsIndexByID.ContainsKey(id))
        {
            return;
        }
        ObjInfo info = m_ObjsIndexByID[id];
        // Unknown ids are ignored; the widget object is destroyed before the table entry is
        // removed.
        GameObject.DestroyImmediate(info.widget.gameObject);
        m_ObjsIndexByID.Remove(id);
    }
    void _Move(ObjInfo n, float x, float z)
    {
        n.worldx = x;
        n.worldz = z;
        // Unlike MoveActor, this sets no redraw flag, so the widget moves only when OnFill or
        // ApplyScale next runs.
        n.isDirty = true;
    }

    //标记
    public void RemoveActor(int id)
    {
        if(!m_ActorsIndexByID.ContainsKey(id))
        {
            return;
        }
        ActorInfo info = m_ActorsIndexByID[id];
        int depth = info.depth;
        m_ActorsIndexByID.Remove(id);
        // Removing the last actor of a depth also removes that bucket, keeping the depth index
        // free of empty sets.
        HashSet<ActorInfo> items = m_ActorsIndexByDepth[depth];
        items.Remove(info);
        if(items.Count<1)
        {
            m_ActorsIndexByDepth.Remove(depth);
        }
        m_IsActorChanged = true;
    }
    public void Clear()
    {
        // Colors and m_IDSeed are kept, so ids keep increasing after a Clear.
        m_ActorsIndexByID.Clear();
        m_ActorsIndexByDepth.Clear();
        m_IsActorChanged = true;

        foreach (var v in m_ObjsIndexByID)
        {
            ObjInfo info = v.Value;
            if (info.widget != null)
            {
                GameObject.DestroyImmediate(info.widget.gameObject);
            }
        }

        m_ObjsIndexByID.Clear();
    }
    public int AddActor(float x, float z, float w, float h,string spriteName,Color32 color,bool IsBottomAlign,int depth)
    {
        // Equal colors pack to the same key and are stored once. Example: (255,0,0,255) packs to
        // 0xFF0000FF.
        uint hv = ColorHash(color);
        if (!mIndexColor.ContainsKey(hv))
        {
            mIndexColor.Add(hv, color);
        }
        ActorInfo info = MemoryManage.Create<ActorInfo>(new ActorInfo());
        info.id = m_IDSeed++;
        info.ColorHashV = hv;
        info.width = w;
        info.height = h;
        info.harfW = w / 2.0f;
        info.harfH = h / 2.0f;
        info.IsBottomAlign = IsBottomAlign;

        // mAtlas must be set and must contain spriteName. Sprite y is measured from the texture
        // top, so V is flipped. Example: a 512 texture with a 64x64 sprite at (0,0) gives x1=0,
        // y1=0.875, x2=0.125, y2=1.
        UISpriteData sprite = mAtlas.GetSprite(spriteName);
        Texture t = this.mainTexture;
        int tw = t.width;
        int th = t.height;
        float x1 = sprite.x / (float)tw;
        float y1 = 1f - (sprite.y + sprite.height) / (float)th;
        float x2 = (sprite.x + sprite.width) / (float)tw;
        float y2 = 1f - (sprite.y) / (float)th;
        info.uvs[0].x = x1;
        info.uvs[0].y = y1;

        info.uvs[1].x = x2;
        info.uvs[1].y = y1;

        info.uvs[2].x = x2;
        info.uvs[2].y = y2;

        info.uvs[3].x = x1;
        info.uvs[3].y = y2;

        // The actor goes into both indexes before MoveActor, which needs the id lookup to succeed.
        info.depth = depth;
        m_ActorsIndexByID.Add(info.id, info);
        if (!m_ActorsIndexByDepth.ContainsKey(depth))
        {
            m_ActorsIndexByDepth.Add(depth, MemoryManage.Create<HashSet<ActorInfo>>(new HashSet<ActorInfo>()));
        }
        m_ActorsIndexByDepth[depth].Add(info);
        MoveActor(info.id, x, z);
        return info.id;
    }
    public void MoveActor(int id, float x, float z)
    {
        if (!m_ActorsIndexByID.ContainsKey(id))
        {
            return;
        }
        ActorInfo info = m_ActorsIndexByID[id];
        _Move(info, x, z);
        m_IsActorChanged = true;
    }
    public void MoveActor(int id, float x, float z,int depth)
    {
        if (!m_ActorsIndexByID.ContainsKey(id))
        {
            return;
        }
        ActorInfo info = m_ActorsIndexByID[id];
        // Buckets change only when the depth differs; the old bucket is dropped if this empties
        // it.
        if(info.depth != depth)
        {
            HashSet<ActorInfo> infos = m_ActorsIndexByDepth[info.depth];
            infos.Remove(info);
            if(infos.Count==0)
            {
                m_ActorsIndexByDepth.Remove(info.depth);
            }
            info.depth = depth;

            if (!m_ActorsIndexByDepth.ContainsKey(depth))
            {
                m_ActorsIndexByDepth.Add(depth, MemoryManage.Create<HashSet<ActorInfo>>(new HashSet<ActorInfo>()));
            }
            m_ActorsIndexByDepth[depth].Add(info);
        }
        _Move(info, x, z);
        m_IsActorChanged = true;
    }

    void _Move(ActorInfo n, float x, float z)
    {
        n.worldx = x;
        n.worldz = z;
        n.isDirty = true;
    }
    uint ColorHash(Color32 color)
    {
        // Packs RGBA into one uint, r in the low byte and a in the high byte, so the mapping is
        // one-to-one.
        return color.r | ((uint)(color.g) << 8) | ((uint)(color.b) << 16) | ((uint)(color.a) << 24);
    }

    /// 上次更新自动缩放的时间
    private float m_LastCalculationWorldScaleTime = 0f;
    
    /// 自动缩放的频率
    public float AutoScaleInterval = 1f;
    /// <summary>
    /// World units added to the fitted span before the zoom is computed; a larger margin gives a
    /// smaller zoom.
    /// </summary>
    public float ContentMargin = 10f;

    // 位移位置
    private float m_WorldOffsetX = 0f;
    private float m_WorldOffsetZ = 0f;
    private float m_ToWorldOffsetX = 0f;
    /// <summary>
    /// The m_To values are targets that OnUpdate eases toward. The target scale starts at 0.001
    /// while the current scale starts at 0.8, so easing runs from the first update even before any
    /// marker exists.
    /// </summary>
    private float m_ToWorldOffsetZ = 0f;
    // 缩放比例
    private float m_ToWorldScale = 0.001f;

    public override Texture mainTexture
    {
        get
        {
            // With no atlas, OnFill returns without geometry.
            return mAtlas == null ? null : mAtlas.spriteMaterial.mainTexture;
        }
    }
    public override Material material
    {
        get
        {
            return mAtlas == null ? null : mAtlas.spriteMaterial;
        }
    }
    public override Shader shader
    {
        get
        {
            return mAtlas == null ? null : mAtlas.spriteMaterial.shader;
        }
    }
    /// <summary>
    /// 立即应用缩放，跳过动画
    /// </summary>
    public void ImmediatelyApplyScale()
    {
        // Forces a fit and copies the targets into the current values, so no easing steps follow.
        CalculationWorldScale(true);
        m_WorldScale = m_ToWorldScale;
        m_WorldOffsetX = m_ToWorldOffsetX;
        m_WorldOffsetZ = m_ToWorldOffsetZ;
        ApplyScale();
    }

    /// <summary>
    /// 计算世界原点和缩放比例
    /// </summary>
    private void CalculationWorldScale(bool force)
    {
        // 若不是强制计算，且未达到设定间隔，不进行计算
        if (!force && Time.unscaledTime - m_LastCalculationWorldScaleTime < AutoScaleInterval)
        {
            // Skipped between intervals unless forced; the timer uses unscaled time, so pausing
            // the game does not stop it.
            return;
        }

        // 无标志点，不进行计算
        if (m_ActorsIndexByID.Count < 1 && m_ObjsIndexByID.Count < 1)
        {
            return;
        }

        // With no markers, the previous targets stay.
        m_LastCalculationWorldScaleTime = Time.unscaledTime;

        float minX = 9999999;
        float minZ = 9999999;
        float maxX = -9999999;
        float maxZ = -9999999;

        // 遍历位置，找出全图标志点的最大最小XY
        foreach (var it in m_ActorsIndexByID)
        {
            ActorInfo actor = it.Value;
            // Only x values of magnitude 900000 or more are excluded from the bounds; z is always
            // included. If every x is excluded, the sentinels give centerX = 0 and then a
            // -300..300 range.
            if (Mathf.Abs (actor.worldx) < 900000f)
            {
                if (actor.worldx < minX)
                {
                    minX = actor.worldx;
                }
                if (actor.worldx > maxX)
                {
                    maxX = actor.worldx;
                }
            }
            if (actor.worldz < minZ)
            {
                minZ = actor.worldz;
            }
            if (actor.worldz > maxZ)
            {
                maxZ = actor.worldz;
            }
        }

        foreach (var it in m_ObjsIndexByID)
        {
            ObjInfo obj = it.Value;
            if (Mathf.Abs(obj.worldx) < 900000f)
            {
                if (obj.worldx < minX)
                {
                    minX = obj.worldx;
                }
                if (obj.worldx > maxX)
                {
                    maxX = obj.worldx;
                }
            }
            if (obj.worldz < minZ)
            {
                minZ = obj.worldz;
            }
            if (obj.worldz > maxZ)
            {
                maxZ = obj.worldz;
            }
        }
        
        // Keeps a minimum span of 600 world units per axis around the center. Example: x in
        // 100..300 gives center 200 and a range of -100..500.
        float centerX = minX + (maxX - minX) / 2;
        float centerZ = minZ + (maxZ - minZ) / 2;
        if ((maxX - minX) < 600)
        {
            minX = centerX - 300;
            maxX = centerX + 300;
        }
        if (maxZ - minZ < 600)
        {
            minZ = centerZ - 300;
            maxZ = centerZ + 300;
        }
        // Dividing WorldSize by this value gives the zoom. Example: WorldSize 1000 and maxDiff 500
        // give 2.
        float maxDiff = MelneLor.FightMathUtil.GetMaxSpan(minX, minZ, maxX, maxZ) + ContentMargin;

        // 以最大跨度为基准，计算缩放比例
        float toWorldScale = m_WorldSize / maxDiff;

        // 判断阈值，避免微小的缩放
        if (!force && Mathf.Abs(toWorldScale - m_WorldScale) < 0.2f)
        {
            // Hysteresis: an unforced fit that differs from the current zoom by less than 0.2
            // keeps the old target scale, while the center still updates.
            toWorldScale = m_ToWorldScale;
        }
        BuildScaleXS(toWorldScale, centerX, centerZ);
    }
    
    private void BuildScaleXS(float newWorldScale, float newCenterX, float newCenterZ)
    {
        // 缩放比例赋值
        m_ToWorldScale = newWorldScale;

        //将大地图以中心缩放
        float harfSize = m_WorldSize * 0.5f;
        // Chooses offsets so that the new center maps to UI (0,0) at any zoom; substituting into
        // ToUICoord gives half-size times m_Scale minus half the widget size, which is 0.
        float originCx = WorldOrigin.x + harfSize;
        float originCz = WorldOrigin.y - harfSize;
        m_ToWorldOffsetX = newCenterX - originCx;
        m_ToWorldOffsetZ = newCenterZ - originCz;
    }
    
    /// <summary>
    /// 应用缩放比例
    /// </summary>
    private void ApplyScale()
    {
        // Objs are moved at once, but actor quads are only marked dirty and get rebuilt in OnFill.
        WorldScaleV3 = MemoryManage.Create<Vector3>(new Vector3(m_WorldScale, m_WorldScale, 1.0f));

        // 位置
        foreach (var it in m_ObjsIndexByID)
        {
            ObjInfo o = it.Value;
            float x, z;
            ToUICoord(o.worldx, o.worldz, out x, out z);
            o.widget.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(x, z, 0));
            o.widget.transform.localScale = WorldScaleV3;
        }

        //标记
        foreach (var pair in m_ActorsIndexByDepth)
        {
            HashSet<ActorInfo> hs = pair.Value;
            foreach (var n in hs)
            {
                n.isDirty = true;
            }
        }

        UpdateBG();

        if (OnWorldScaleChanged != null)
        {
            // Subscribers get the current eased zoom, not the target.
            OnWorldScaleChanged(m_WorldScale);
        }
    }
    
    float lostTime = 0;
    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Runs every frame while easing; otherwise it waits until 0.1 s of unscaled time has
        // accumulated.
        bool IsDirty = (m_ToWorldOffsetX != m_WorldOffsetX || m_ToWorldOffsetZ != m_WorldOffsetZ || m_ToWorldScale != m_WorldScale);

        lostTime += Time.unscaledDeltaTime;
        if (lostTime<0.1f && !IsDirty)
        {
            return;
        }
        lostTime = 0;

        //自动缩放
        CalculationWorldScale(false);

        // Checked again because CalculationWorldScale may have set new targets.
        IsDirty = (m_ToWorldOffsetX != m_WorldOffsetX || m_ToWorldOffsetZ != m_WorldOffsetZ || m_ToWorldScale != m_WorldScale);
        if (IsDirty)
        {
            float deltaOffsetX = m_ToWorldOffsetX - m_WorldOffsetX;
            float deltaOffsetZ = m_ToWorldOffsetZ - m_WorldOffsetZ;
            float deltaScale = m_ToWorldScale - m_WorldScale;

            // 关键帧的效果先不要搞，先弄个缓动，准确度不高
            
            float stepOffset = 10f / m_WorldScale;
            // Offset steps are 10 / zoom world units, which shifts content 10 times m_Scale UI
            // units regardless of zoom. Example: zoom 0.5 gives 20 world units per step.
            if (Mathf.Abs(deltaOffsetX) < stepOffset)
            {
                m_WorldOffsetX = m_ToWorldOffsetX;
            }
            else
            {
                m_WorldOffsetX += deltaOffsetX > 0 ? stepOffset : -stepOffset;
            }
            if (Mathf.Abs(deltaOffsetZ) < stepOffset)
            {
                m_WorldOffsetZ = m_ToWorldOffsetZ;
            }
            else
            {
                m_WorldOffsetZ += deltaOffsetZ > 0 ? stepOffset : -stepOffset;
            }
            // Zoom moves 0.01 per step and snaps when within 0.01; going from 0.8 to 1.0 takes 20
            // steps.
            if (Mathf.Abs(deltaScale) < 0.01f)
            {
                m_WorldScale = m_ToWorldScale;
            }
            else
            {
                m_WorldScale += deltaScale > 0 ? 0.01f : -0.01f;
            }

            ApplyScale();
        }

        if (m_IsActorChanged || m_IsVisualFieldChanged || IsDirty)
        {
            // The visual field flag is cleared only once a camera is assigned; while it stays set,
            // the widget is invalidated on every pass.
            if (m_IsVisualFieldChanged && WorldCamera != null)
            {
                m_IsVisualFieldChanged = false;
            }
            m_IsActorChanged = false;
            Invalidate(false);
        }
    }
    bool m_IsActorChanged = true;
    public void SetVisualFieldChanged()
    {
        m_IsVisualFieldChanged = true;
    }
    bool m_IsVisualFieldChanged = true;
    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        // Uses Unity's overloaded equality, so a destroyed component counts as null.
        if (this == null)
        {
            return;
        }
        Texture tex = mainTexture;

        if (tex == null)
        {
            return;
        }

        // Dirty obj widgets are placed here when ApplyScale has not already done it.
        foreach (var it in m_ObjsIndexByID)
        {
            ObjInfo o = it.Value;
            if (o.isDirty)
            {
                o.isDirty = false;
                float ux, uy;
                ToUICoord(o.worldx, o.worldz, out ux, out uy);
                o.widget.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(ux, uy, 0));
            }
        }

        // Ascending depth, so a quad with a higher depth is emitted after, and drawn over, lower
        // ones.
        foreach (var v in m_ActorsIndexByDepth)
        {
            foreach (var n in v.Value)
            {
                if (n.isDirty)
                {
                    float x = n.worldx;
                    float z = n.worldz;

                    n.isDirty = false;

                    // Centered case. Example: a 20x10 actor at (500,-500) spans world (490..510,
                    // -505..-495), and both corners go through ToUICoord.
                    if (!n.IsBottomAlign)
                    {
                        float harfW = n.harfW;
                        float harfH = n.harfH;
                        float x1, y1;
                        ToUICoord(x - harfW, z - harfH, out x1, out y1);

                        float x2, y2;
                        ToUICoord(x + harfW, z + harfH, out x2, out y2);

                        n.vertexs[0].x = x1;
                        n.vertexs[0].y = y1;

                        n.vertexs[1].x = x2;
                        n.vertexs[1].y = y1;

                        n.vertexs[2].x = x2;
                        n.vertexs[2].y = y2;

                        n.vertexs[3].x = x1;
                        n.vertexs[3].y = y2;
                    }
                    else
                    {
                        // Bottom-aligned case: the quad rises from z to z + height, so the
                        // position marks its bottom edge.
                        float harfW = n.harfW;
                        float h = n.height;
                        float x1, y1;
                        ToUICoord(x - harfW, z, out x1, out y1);

                        float x2, y2;
                        ToUICoord(x + harfW, z + h, out x2, out y2);

                        n.vertexs[0].x = x1;
                        n.vertexs[0].y = y1;

                        n.vertexs[1].x = x2;
                        n.vertexs[1].y = y1;

                        n.vertexs[2].x = x2;
                        n.vertexs[2].y = y2;

                        n.vertexs[3].x = x1;
                        n.vertexs[3].y = y2;
                    }
                }

                Vector3[] _v = n.vertexs;

                // Every actor emits four vertices, four UVs and four colors, whether dirty or not,
                // in matching order, as the index-aligned lists require.
                verts.Add(_v[0]);
                verts.Add(_v[1]);
                verts.Add(_v[2]);
                verts.Add(_v[3]);

                Vector2[] _uv = n.uvs;

                uvs.Add(_uv[0]);
                uvs.Add(_uv[1]);
                uvs.Add(_uv[2]);
                uvs.Add(_uv[3]);

                Color32 color = mIndexColor[n.ColorHashV];
                cols.Add(color);
                cols.Add(color);
                cols.Add(color);
                cols.Add(color);
            }
        }

        if (m_needRot)
        {
            // The rotation is applied once per SetCameraYRot call; children get their stored world
            // rotation back afterwards.
            m_needRot = false;
            this.transform.rotation = m_rotation;

            foreach (var it in m_ObjsIndexByID)
            {
                ObjInfo o = it.Value;
                o.widget.transform.rotation = o.rot;
            }
        }

        int start = 0;
        if (onPostFill != null)
        {
            // start is 0 because this widget's geometry begins at the start of the lists it was
            // given.
            onPostFill(this, start, verts, uvs, cols);
        }
    }
}
