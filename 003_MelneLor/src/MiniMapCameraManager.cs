/*
 * Lets the player drag across a minimap widget to pan the city view, then returns the view when
 * the press ends. Start looks up the drag marker, the UI camera, the widget and the object
 * carrying CameraFollow, and hooks press and drag listeners on this object, so Start must run
 * before any input is handled. On press, following stops, the current position is saved, the
 * marker jumps under the pointer and the followed object tweens to the matching world point.
 * Dragging moves marker and object directly, and release tweens back to the saved position and
 * restores following.
 */
using System;

using UnityEngine;
using DG;
using DG.Tweening;

public class MiniMapCameraManager : MonoBehaviour
{
    public static MiniMapCameraManager Single = null;
    GameObject dragObj;     //拖动的物体
    Vector2 miniMapSize;    //小地图尺寸
    /// <summary>
    /// World extent mapped onto the minimap: planeWidth along world x, planeHeight along world z,
    /// used by both mapping methods.
    /// </summary>
    public float planeWidth = 3250;
    public float planeHeight = 1870;

    GameObject cameraObj;   //相机物体
    GameObject moveObj;     //摄像机跟随物体(被拖动后 要变化的物体)
    Vector3 oldPos;         //摄像机跟随物体 移动之前的Pos;
    CameraFollow cmCF;      //移动物体上挂的Camera脚本。

    Tweener tweener;
    public float boundsX;
    public float boundsY;


    UIWidget m_widget;      //小地图上的UIWidget
    void Start()
    {
        dragObj = UnityEngine.GameObject.Find("map_widget/drag");     //拖动物体 找到
        cameraObj = GameObject.Find("Camera_UI");       // 小地图上相机找到
        m_widget = this.gameObject.GetComponent<UIWidget>();    //widget找到
        moveObj = GameObject.Find("CityMapManager");      //CameraFollow脚本挂的物体
        cmCF = moveObj.GetComponent<CameraFollow>();    //移动物体上的CF脚本找到

        //给RadarUIWidget增加可滑动组件
        UIEventListener.Get(this.gameObject).onDrag += OnRadarDrag;
        UIEventListener.Get(this.gameObject).onPress += OnRadarPress;
        // Captured once here; GetTargetPos uses this cached size, while GetMinMapPosByEntity reads
        // the widget's current width and height.
        miniMapSize = transform.GetComponent<UIWidget>().localSize;            //UIWidget小地图的大小

        oldPos = new Vector3(0, 0, 0);
    }
    void OnRadarPress(GameObject obj, bool isPress)
    {
        if (isPress)
        {
            // Following stays off for the whole press and is switched back on only at release.
            cmCF.IsFollow = false;

            // Saved before any move so the release branch can tween back to this point.
            oldPos = moveObj.transform.position;
            // 不滑动时候RegionPos的小红点位置
            SetDragPos();
            // 让地图物体的Pos和小地图上的小红点位置相同
            this.SetCameraPosition(GetTargetPos());
        }
        else
        {
            // Resets the marker to the widget's local origin before the view returns.
            dragObj.transform.localPosition = Vector3.zero;
            this.SetCameraPosition(oldPos);
            cmCF.IsFollow = true;
        }
    }
    /// <summary>
    /// 小地图上点击 则 主角跳转到(仅限于水平上)
    /// </summary>
    /// <param name="obj"></param>
    void OnRadarClick(GameObject obj)
    {
        Vector3 mousePos = Input.mousePosition;
        Ray ray = cameraObj.GetComponent<Camera>().ScreenPointToRay(mousePos);
        RaycastHit mapCastHit = new RaycastHit();
        if (Physics.Raycast(ray, out mapCastHit) && (mapCastHit.collider.transform == this.transform))      //如果点击的真实坐标 ，正好是小地图上的点的话
        {
            Vector3 posinplane = mapCastHit.point;
            GameObject playerObj = GameObject.Find("item/player_self");
            playerObj.transform.position = posinplane;
        }
    }

    /// <summary>
    /// 在RaycastHit的图片上 找到点击的位置 设置成drag的位置。
    /// </summary>
    void SetDragPos()
    {
        Vector3 mousePos = Input.mousePosition;

        Ray ray = cameraObj.GetComponent<Camera>().ScreenPointToRay(mousePos);
        RaycastHit mapCastHit = new RaycastHit();
        if (Physics.Raycast(ray, out mapCastHit) && (mapCastHit.collider.transform == this.transform))
        {
            Vector3 posinplane = mapCastHit.point;
            dragObj.transform.position = posinplane;
        }
    }
    /// <summary>
    /// 小地图拖拽的时候
    /// </summary>
    /// <param name="ob"></param>
    /// <param name="delta"></param>
    void OnRadarDrag(GameObject ob, Vector2 delta)
    {
        // With two or more touches the drag is ignored.
        if (Input.touchCount > 1)
            return;
        Vector3 mousePos = Input.mousePosition;
        Ray ray = cameraObj.GetComponent<Camera>().ScreenPointToRay(mousePos);
        RaycastHit mapCastHit = new RaycastHit();
        if (Physics.Raycast(ray, out mapCastHit) && (mapCastHit.collider.transform == this.transform))
        {
            Vector3 posinplane = mapCastHit.point;
            dragObj.transform.position = posinplane;
            // Unlike press and release, dragging sets the position directly with no tween; a
            // raycast that misses this minimap leaves both marker and object unchanged.
            this.moveObj.transform.position = GetTargetPos();
        }
    }
    /// <summary>
    /// 摄像机插值移动
    /// </summary>
    /// <param name="targetPosition"></param>
    void SetCameraPosition(Vector3 targetPosition)
    {
        // A tween still playing is killed, so only the newest target drives moveObj's position.
        if (tweener != null && tweener.IsPlaying())
        {
            tweener.Kill();
        }
        // Moves moveObj from its current position to the target over 0.3 seconds with an OutQuad
        // ease.
        tweener = DOTween.To(() => { return this.moveObj.transform.position; }, value => this.moveObj.transform.position = value, targetPosition, 0.3f)
        .SetEase(Ease.OutQuad);
    }
    /// <summary>
    /// 根据拖动的红点的位置， 计算得出主角应该要去的位置。
    /// </summary>
    /// <returns></returns>
    Vector3 GetTargetPos()
    {
        // 红点在小地图上的位置*真实地才可能3250/小地图尺寸 = 真实世界坐标，
        float x = dragObj.transform.localPosition.x * planeWidth / miniMapSize.x;
        // Example: marker local (100, 50) on a 325 x 187 minimap with the default 3250 x 1870
        // plane gives x = 1000 and z = 500, and the returned z is 500 - 235 = 265; y keeps
        // moveObj's current height.
        float z = dragObj.transform.localPosition.y * planeHeight / miniMapSize.y;
        Vector3 moveTargetPosition = MemoryManage.Create<Vector3>(new Vector3(x, moveObj.transform.position.y, z - 235));
        return moveTargetPosition;
    }

    public Vector3 GetMinMapPosByEntity(Vector3 Entity)
    {
        // Example: entity x 1625 on a 3250-wide plane with a 325-wide widget gives 162.5; the
        // returned z is always 0.
        float _w = Entity.x / planeWidth * m_widget.width; // MiniMap长度（整张图）和 m_widget.Width 相同
        float _h = Entity.z/ planeHeight * m_widget.height;
        float _z = 0;
        return new Vector3(_w, _h, _z); ;
    }

    void Awake()
    {
        // Only the first instance is stored; later instances leave Single unchanged.
        if (null == Single)
        {
            Single = this;
        }
    }
    void OnDestroy()
    {
        // Clears Single whenever any instance is destroyed, whichever instance it held.
        Single = null;
    }

}
