/*
 * Keeps one player avatar, optionally mounted on a horse, and moves it with a NavMeshAgent toward
 * mouse clicks or a chosen target object. CreateCharacter and UpdateCharacter queue load requests
 * that the coLoadMesh coroutine drains one at a time, placing each model at its map slot and then
 * invoking a Lua callback. Each frame Update turns mouse input into destinations and hides path
 * markers the character has reached, while LateUpdate switches between the two movement clips
 * based on agent velocity. GetMainObj is the shared rule for every step: the horse when one
 * exists, otherwise the avatar model. The static Single accessor is only set once Start has run.
 */
using UnityEngine;
using MonoEX;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Generic;
using System;

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using LuaInterface;

public class CharacterManager : MonoBehaviour
{
    [HideInInspector]
    public bool RealMove;

    /// <summary>
    /// Current avatar record; it is assigned before its model finishes loading, so Obj may still be
    /// null. The loader compares against it to detect that a request was replaced mid-load.
    /// </summary>
    private MeshObj m_curPlayerObj;
    /// <summary>
    /// Mount model; when non-null it is the object that moves and carries the NavMeshAgent, and the
    /// avatar is parented under it.
    /// </summary>
    private GameObject m_horseObj;
    //外部创建用模板
    private GameObject MouseTemplate;

    /// <summary>
    /// Index 0 is the moving clip and index 1 the idle clip; SetAnimation(int) indexes this array
    /// directly, so states must be 0 or 1.
    /// </summary>
    private string[] m_AnimationNames = { "run", "wait2" };
    private int m_AnimationState;

    /// <summary>
    /// Last clip name passed to SetAnimation(string); used both to skip repeated requests and to
    /// detect run/idle transitions for the movement sound.
    /// </summary>
    private string m_CurrentAnimationName = string.Empty;

    /// <summary>
    /// Gate for SetDestination: a call with a target sets it to false, so the next call without a
    /// target, such as the mouse release that follows, is swallowed and resets it to true.
    /// </summary>
    public bool NeedResponse = true;

    /// <summary>
    /// Marker objects for the current route: path dots first, then the click point last, because
    /// PartOfPathPoint creates them in that order.
    /// </summary>
    private List<GameObject> m_PathArray = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
    /// <summary>
    /// Scratch list of per-segment spacing data, rebuilt on every CreatePathPoint call.
    /// </summary>
    private List<PathInfo> m_PathInfoArr = MemoryManage.Create<List<PathInfo>>(new List<PathInfo>());
    private PosTrack2D m_PosTrack2D = MemoryManage.Create<PosTrack2D>(new PosTrack2D());
    private bool m_NeedTrackBox;
    /// <summary>
    /// True while a coLoadMesh coroutine is draining the queue, so load requests start at most one
    /// coroutine.
    /// </summary>
    private bool m_coIsRuning;

    /// <summary>
    /// World distance between dots along a computed path.
    /// </summary>
    public float PointSpacing = 10;
    /// <summary>
    /// Markers closer than this to the main object are hidden by CheckPathPoint.
    /// </summary>
    public float DisappearSpacing = 10;

    public Vector3 offsetPos = Vector3.zero;

    /// <summary>
    /// FIFO of pending load requests; coLoadMesh always takes index 0.
    /// </summary>
    private List<CatchMeshObj> m_waitLoadMeshs = MemoryManage.Create<List<CatchMeshObj>>(new List<CatchMeshObj>());
    private static CharacterManager m_inst = null;
    /// <summary>
    /// Null until Start has run on the instance.
    /// </summary>
    public static CharacterManager Single
    {
        get
        {
            return m_inst;
        }
    }

    void Start()
    {
        m_inst = this;
    }

    void Update()
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }
        NavMeshAgent pNavMeshAgent = obj.GetComponent<NavMeshAgent>();
        if (pNavMeshAgent == null)
        {
            return;
        }

        // Box tracking and marker culling run even while the pointer is over UI; only mouse input
        // is skipped there.
        UpdateBoxAnimation();
        CheckPathPoint(pNavMeshAgent);
        if (QY2LessonManager.Single.IsOverUI())
        {
            return;
        }


        // On the release frame only SetDestination runs, which also draws route markers; while the
        // button is held, PartOfMove retargets every frame and clears markers without drawing new
        // ones.
        if (Input.GetMouseButtonUp(0))//判断鼠标左键是否抬起
        {
            SetDestination();
        }
        else if (Input.GetMouseButton(0))
        {
            PartOfMove(null);
        }
    }

    void LateUpdate()
    {
        // Runs again here, after this frame's movement, so the 2D object follows the final 3D
        // position; unlike in Update it runs even when there is no main object.
        UpdateBoxAnimation();
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }
        NavMeshAgent pNavMeshAgent = obj.GetComponent<NavMeshAgent>();
        if (pNavMeshAgent == null)
        {
            return;
        }

        if (pNavMeshAgent.isOnNavMesh)
        {
            // Unity's Vector3 equality is approximate, so near-zero velocity counts as stopped and
            // selects state 1 (idle); any motion selects state 0.
            bool IsFindDis = Vector3.zero == pNavMeshAgent.velocity;
            m_AnimationState = IsFindDis ? 1 : 0;
            SetAnimation(m_AnimationState);
        }
        else
        {

        }
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Stores the camera and object pair used by UpdateBoxAnimation, which each frame projects
    /// Obj3D to the screen through the 3D camera and back into the world through the 2D camera.
    /// </summary>
    public void BoxAnimation(Camera _3DCamera, Camera _2DCamera, GameObject _Obj3D, GameObject _Obj2D)
    {
        m_PosTrack2D.Camera2D = _2DCamera;
        m_PosTrack2D.Camera3D = _3DCamera;
        m_PosTrack2D.Obj2D = _Obj2D;
        m_PosTrack2D.Obj3D = _Obj3D;
        m_NeedTrackBox = true;
    }

    /// <summary>
    /// Without a horse, a request for the clip already playing is skipped before reaching MARender;
    /// with a horse, both Animators are told to play on every call.
    /// </summary>
    public void SetAnimation(int _State)
    {
        if (m_horseObj == null)
        {
            if (m_CurrentAnimationName == m_AnimationNames[_State])
            {
                return;
            }
            SetAnimation(m_AnimationNames[_State]);
        }
        else
        {
            SetCHAnimation(_State);
        }
    }

    /// <summary>
    /// Any state other than 1 falls back to the moving clip; horse and rider receive the same state
    /// name at speed 1 so their motions match.
    /// </summary>
    public void SetCHAnimation(int _State)
    {
        if (m_curPlayerObj == null || m_curPlayerObj.Obj == null || m_horseObj == null)
        {
            return;
        }
        Animator pMainAnimator = m_curPlayerObj.Obj.GetComponentInChildren<Animator>();
        Animator pHorseAnimator = m_horseObj.GetComponentInChildren<Animator>();
        if (pMainAnimator == null || pHorseAnimator == null)
        {
            return;
        }

        string AName = m_AnimationNames[0];
        if (_State == 1)
        {
            AName = m_AnimationNames[1];
        }
        else if (_State == 0)
        {
            AName = m_AnimationNames[0];
        }

        pHorseAnimator.speed = 1;
        pHorseAnimator.Play(AName);
        pMainAnimator.speed = 1;
        pMainAnimator.Play(AName);
    }

    public void BoxAnimationClose()
    {
        m_NeedTrackBox = false;
    }

    /// <summary>
    /// Disabling and re-enabling the agent makes it try to attach to the NavMesh again at its
    /// current position.
    /// </summary>
    public void MakeSureEnable()
    {
        NavMeshAgent pNavMeshAgent = GetNavMeshAgent();
        if (pNavMeshAgent == null)
        {
            return;
        }
        if (!pNavMeshAgent.isOnNavMesh)
        {
            pNavMeshAgent.enabled = false;
            pNavMeshAgent.enabled = true;
        }
        if (!pNavMeshAgent.enabled)
        {
            pNavMeshAgent.enabled = true;
        }
    }

    /// <summary>
    /// Routes to a target: records it as the ColliderTrigger click object, clears old markers,
    /// walks to the target's ground point and draws a new route; unlike PartOfMove it skips the UI
    /// and lesson checks.
    /// </summary>
    public void AutoNavigate(GameObject _Monster)
    {
        if (_Monster == null)
        {
            return;
        }
        MakeSureEnable();
        CLog.Log("AutoNavigate: " + _Monster.name);
        MonoEX.Singleton<ColliderTrigger>.Single.ClickObject = _Monster;
        ClearPathArray();
        Vector3 point = GetMovePoint(_Monster);
        Move(point);
        PartOfPathPoint(_Monster, point);
    }

    /// <summary>
    /// Example: clicking a target calls this with that object, which sets NeedResponse to false;
    /// the following mouse-up calls it with null, returns early and sets NeedResponse back to true,
    /// so the target route is kept.
    /// </summary>
    public void SetDestination(GameObject _Monster = null)
    {
        if (!NeedResponse)
        {
            NeedResponse = true;
            return;
        }
        NeedResponse = _Monster == null;
        Vector3 point = PartOfMove(_Monster);
        PartOfPathPoint(_Monster, point);
    }

    /// <summary>
    /// Same as SetDestination but without the NeedResponse gate.
    /// </summary>
    public void SetDestination_Monster(GameObject _Monster)
    {
        
        Vector3 point = PartOfMove(_Monster);
        PartOfPathPoint(_Monster, point);
    }
    /// <summary>
    /// Computes a separate path only to draw markers; nothing is drawn when the agent is off the
    /// NavMesh. Dots are created before the click point, which keeps the click point last in
    /// m_PathArray.
    /// </summary>
    public void PartOfPathPoint(GameObject _Monster, Vector3 Point)
    {
        NavMeshPath path = MemoryManage.Create<NavMeshPath>(new NavMeshPath());

        NavMeshAgent pNavMeshAgent = GetNavMeshAgent();
        if (pNavMeshAgent.isOnNavMesh)
        {
            bool isFind = pNavMeshAgent.CalculatePath(Point, path);
            CreatePathPoint(path);
            CreateClickPoint(Point, isFind, _Monster);
        }
    }

    public void StopNavigate()
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }
        NavMeshAgent pNavMeshAgent = obj.GetComponent<NavMeshAgent>();
        if (pNavMeshAgent == null)
        {
            return;
        }
        // A disabled agent is re-enabled by MakeSureEnable on the next move.
        pNavMeshAgent.enabled = false;
    }


    /// <summary>
    /// Ignored while any avatar record exists, including one still loading, because m_curPlayerObj
    /// is set before loading starts. If a loader coroutine is already running, it picks up the new
    /// queue entry itself.
    /// </summary>
    public void CreateCharacter(int mapID, string slotID, int dispID, int horseID, System.Object luaObj, LuaFunction luaFun)
    {
        if (m_curPlayerObj != null)
        {
            return;
        }
        MeshObj pMeshObj = MemoryManage.Create<MeshObj>(new MeshObj(mapID, slotID, dispID, horseID, SlotType.slot_player));
        CatchMeshObj m_curLoadMesh = MemoryManage.Create<CatchMeshObj>(new CatchMeshObj(pMeshObj, null, luaObj, luaFun));

        m_waitLoadMeshs.Add(m_curLoadMesh);
        m_curPlayerObj = pMeshObj;

        if (!m_coIsRuning)
        {
            m_coIsRuning = true;
            MonoEX.SingletonAuto<CoroutineManage>.Single.StartCoroutine(coLoadMesh());
        }
    }

    /// <summary>
    /// With an existing avatar, DestroyCharacter empties the queue and clears the current record
    /// first, so only this request is loaded; either branch then queues it the same way.
    /// </summary>
    public void UpdateCharacter(int mapID, string slotID, int dispID, int horseID, System.Object luaObj, LuaFunction luaFun)
    {
        if (m_curPlayerObj == null)
        {
            MeshObj pMeshObj = MemoryManage.Create<MeshObj>(new MeshObj(mapID, slotID, dispID, horseID, SlotType.slot_player));
            CatchMeshObj m_curLoadMesh = MemoryManage.Create<CatchMeshObj>(new CatchMeshObj(pMeshObj, null, luaObj, luaFun));

            m_waitLoadMeshs.Add(m_curLoadMesh);
            m_curPlayerObj = pMeshObj;
            if (!m_coIsRuning)
            {
                m_coIsRuning = true;
                MonoEX.SingletonAuto<CoroutineManage>.Single.StartCoroutine(coLoadMesh());
            }
        }
        else
        {
            DestroyCharacter();
            MeshObj pMeshObj = MemoryManage.Create<MeshObj>(new MeshObj(mapID, slotID, dispID, horseID, SlotType.slot_player));
            CatchMeshObj m_curLoadMesh = MemoryManage.Create<CatchMeshObj>(new CatchMeshObj(pMeshObj, null, luaObj, luaFun));

            m_waitLoadMeshs.Add(m_curLoadMesh);
            m_curPlayerObj = pMeshObj;
            if (!m_coIsRuning)
            {
                m_coIsRuning = true;
                MonoEX.SingletonAuto<CoroutineManage>.Single.StartCoroutine(coLoadMesh());
            }
        }


    }

    public void ClearPathArray()
    {
        // Destroy takes effect at the end of the frame, but the list is emptied now, so later code
        // never sees these objects.
        for (int i = 0; i < m_PathArray.Count; i++)
        {
            UnityEngine.Object.Destroy(m_PathArray[i]);
        }
        m_PathArray.Clear();
    }

    public void CloseNPCMark()
    {
        // The last entry is the click point when PartOfPathPoint produced the markers.
        if (m_PathArray.Count >= 1)
        {
            GameObject obj = m_PathArray[m_PathArray.Count - 1];
            obj.SetActive(false);
        }
    }

    public void UpdatePositon(Vector3 pos)
    {
        // Teleports the horse when present, otherwise the avatar; UpdatePos also moves any
        // Rigidbody.
        if (m_horseObj!=null)
        {
            UpdatePos(m_horseObj, pos);
        }
        else if (m_curPlayerObj != null)
        {
            UpdatePos(m_curPlayerObj.Obj, pos);
        }
        
    }
    public void SetAnimation(string anim)
    {
        if (m_curPlayerObj != null)
        {
            if (m_curPlayerObj.Obj != null)
            {

                // Must run before m_CurrentAnimationName is updated, because it compares the new
                // clip with the previous one.
                MainModelMoveAudioEffect(anim);
                m_CurrentAnimationName = anim;
                MARender m_pRender = m_curPlayerObj.Obj.GetComponent<MARender>();
                // When the renderer is enabled, its lost time is reset before switching clips;
                // otherwise only the clip, looping and speed are set.
                if (m_pRender.enabled)
                {
                    m_pRender.SetLostTime(0.0f);
                    m_pRender.SetClip(anim);
                    m_pRender.IsLoop = true;
                    m_pRender.SpeedScale = 1;
                    return;
                }
                MARender render = m_curPlayerObj.Obj.GetComponent<MARender>();
                render.SetClip(anim);
                render.IsLoop = true;
                render.SpeedScale = 1;
            }
        }
    }

    public void DestroyCharacter()
    {
        GameObject obj = GetMainObj();
        if (obj != null)
        {
            CapsuleCollider pCapsuleCollider = obj.GetComponent<CapsuleCollider>();
            // Turns off trigger mode on the main object's collider before the models are removed.
            pCapsuleCollider.isTrigger = false;
        }

        if (m_horseObj != null)
        {
            UnityEngine.Object.Destroy(m_horseObj);
            m_horseObj = null;
        }
        m_horseObj=null;
        // Emptying the queue and nulling m_curPlayerObj makes a running loader skip its pending
        // work at the next supersession check.
        m_waitLoadMeshs.Clear();
        if (m_curPlayerObj != null)
        {
            DisplayInfo info = MonoEX.Singleton<SData_PlayerDisplay>.Single.Get(m_curPlayerObj.DisplayID);
            // Route markers are cleared only when display data exists for the avatar's DisplayID;
            // this branch returns without touching them.
            if (info == null)
            {
                if (m_curPlayerObj.Obj!=null)
                {
                    DestroyImmediate(m_curPlayerObj.Obj);
                    m_curPlayerObj.Obj = null;
                }
                m_curPlayerObj = null;
                return;
            }

            if (m_curPlayerObj.Obj != null)
            {
                DestroyImmediate(m_curPlayerObj.Obj);
                m_curPlayerObj.Obj = null;
            }
            
            m_curPlayerObj = null;
            
            ClearPathArray();
        }
    }

    public GameObject FindMonsterMSlot(int mapID, string slotID)
    {
        // Finds the level root by the scene name derived from the map ID, then the child at
        // slot_player/slotID; returns null if either is missing.
        GameObject levelObj = GameObject.Find(SData_SenceDefine.SceneID2LevelName(mapID));

        if (levelObj != null)
        {
            
            Transform playerObj = levelObj.FindChild("slot_player/" + slotID);
            if (playerObj != null && playerObj.gameObject != null)
            {
                return playerObj.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 设置NavMesh的开启和禁用
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetNavMesh(bool isEnable)
    {
        if (m_curPlayerObj == null || m_curPlayerObj.Obj == null)
        {
            return;
        }
        NavMeshAgent navMesh = m_curPlayerObj.Obj.GetComponent<NavMeshAgent>();
        // The current path is dropped and the agent stopped before its enabled state changes.
        navMesh.ResetPath();
        navMesh.Stop();
        navMesh.ActivateCurrentOffMeshLink(false);
        navMesh.enabled = isEnable;
    }
    /// <summary>
    /// 设置摄像机可见
    /// </summary>
    /// <param name="_isVisible"></param>
    public void SetCameraVisible(bool _isVisible)
    {
        GameObject pGameObject = GetMainObj();
        if (pGameObject == null)
        {
            return;
        }
        // The Camera child is looked up on the main object, so with a horse it belongs to the
        // horse.
        Transform pCameraTransform = pGameObject.FindChild("Camera");
        pCameraTransform.gameObject.SetActive(_isVisible);
    }

    /// <summary>
    /// Horse takes precedence over the avatar; returns null while no avatar model is loaded.
    /// </summary>
    public GameObject GetMainObj()
    {
        if (m_horseObj != null)
        {
            return m_horseObj;
        }
        else
        {
            if (m_curPlayerObj != null)
            {
                return m_curPlayerObj.Obj;
            }
        }
        return null;
    }

    public bool IsCreated()
    {

        if (m_curPlayerObj != null)
        {
            if (m_curPlayerObj.Obj != null)
                return true;
        }
        return false;

    }


    /// <summary>
    /// Gives the same result as IsCreated; mapID and slotID are not read.
    /// </summary>
    public bool IsLoadFinished(int mapID, int slotID)
    {
        if (m_curPlayerObj != null)
        {
            if (m_curPlayerObj.Obj != null)
                return true;
        }
        return false;
    }

    void UpdateBoxAnimation()
    {
        if (m_NeedTrackBox)
        {
            if (m_PosTrack2D.Obj2D != null && m_PosTrack2D.Obj3D != null)
            {
                Vector3 vector3D = m_PosTrack2D.Camera3D.WorldToScreenPoint(m_PosTrack2D.Obj3D.transform.position);
            // Used as the depth in front of the 2D camera for ScreenToWorldPoint, so Obj2D lands
            // at that distance from it.
            vector3D.z = 2.03125f;
            m_PosTrack2D.Obj2D.transform.position = m_PosTrack2D.Camera2D.ScreenToWorldPoint(vector3D);
        }
        else
        {
            // Tracking turns itself off once either tracked object is gone.
            m_NeedTrackBox = false;
        }
        }
        
    }

    /// <summary>
    /// 获取导航物
    /// </summary>
    /// <returns></returns>
    private NavMeshAgent GetNavMeshAgent()
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return null;
        }
        return obj.GetComponent<NavMeshAgent>();
    }

    private void Move(Vector3 Point)
    {
        NavMeshAgent pNavMeshAgent = GetNavMeshAgent();
        NavMeshPath path = MemoryManage.Create<NavMeshPath>(new NavMeshPath());
        MakeSureEnable();
        // The destination is set and, when a full path was found, replaced by the precomputed
        // path. RealMove becomes true even if no path was found.
        bool isFind = pNavMeshAgent.CalculatePath(Point, path);
        pNavMeshAgent.SetDestination(Point);
        if (isFind)
        {
            pNavMeshAgent.SetPath(path);
        }
        RealMove = true;
    }
    /// <summary>
    /// 移动部分
    /// </summary>
    /// <param name="_Monster"></param>
    /// <returns></returns>
    private Vector3 PartOfMove(GameObject _Monster)
    {
        // Returns Vector3.zero without moving when the pointer is over UI, or when the lesson
        // state check passes and there is no target.
        if (QY2LessonManager.Single.IsOverUI(_Monster))
        {
            return Vector3.zero;
        }
        if (QY2LessonManager.Single.CheckLessonState() && _Monster == null)
        {
            return Vector3.zero;
        }
        MakeSureEnable();

        // Clearing the click object means a plain ground move no longer counts as heading to a
        // target; AutoNavigate sets it again.
        MonoEX.Singleton<ColliderTrigger>.Single.ClickObject = null;

        Vector3 point = GetMovePoint(_Monster);
        Move(point);
        ClearPathArray();
        return point;
    }

    private Vector3 GetMovePoint(GameObject _Monster)
    {
        Vector3 point = Vector3.zero;
        RaycastHit hit;

        Camera mainCamera;

        GameObject zhuangbeifuben_01=GameObject.Find("zhuangbeifuben_01/Camera");
        GameObject majiufuben_01 = GameObject.Find("majiufuben_01/Camera");
        

        mainCamera = CameraFollow.Single.GetMainCamera();

        // Ray from the main camera through the current mouse position, used only when there is no
        // target.
        Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);//返回一条光线
        Vector3 RayPoint = Vector3.zero;
        if (_Monster != null)
        {
            RayPoint = _Monster.transform.position;
            // Drops a ray from y 10000 straight down for up to 100000 units on the SceneGK layer.
            // Example: a target at (5, 2, 8) over ground at y 1.5 gives (5, 1.5, 8); on a miss y
            // stays 10000.
            RayPoint.y = 10000;
            RaycastHit pMonsterHit;
            if (Physics.Raycast(RayPoint, Vector3.down, out pMonsterHit, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
            {
                RayPoint.y = pMonsterHit.point.y;
            }
        }

        
            // A target uses its own ground point. Without a target, if the mouse ray hits nothing,
            // the returned point stays at the origin.
        if (_Monster != null)
        {
            point = RayPoint;
        }
        else if (Physics.Raycast(ray, out hit))//投射光线（判断）
        {
            // The mouse ray is tested against every layer, so any collider it hits becomes the
            // destination.
            point = hit.point;
        }

        return point;
    }

    private void CheckPathPoint(NavMeshAgent pNavMeshAgent = null)
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }

        // Removes entries whose objects were destroyed elsewhere; the index only advances when
        // nothing was removed.
        for (int k = 0; k < m_PathArray.Count;)
        {
            GameObject pTestObject = m_PathArray[k];
            if (pTestObject == null)
            {
                m_PathArray.RemoveAt(k);
                continue;
            }
            k++;
        }

        int index = 0;
        // Finds the last marker within DisappearSpacing and hides everything up to it. Example:
        // with markers 0 to 5 and marker 3 within range, markers 0 to 3 are hidden and 4 and 5
        // stay visible; with none in range nothing is hidden.
        for (int i = 0; i < m_PathArray.Count; i++)
        {
            float dis = Vector3.Distance(obj.transform.position, m_PathArray[i].transform.position);
            if (dis < DisappearSpacing)
            {
                m_PathArray[i].SetActive(false);
                index = i;
            }
        }
        for (int i = 0; i < index; i++)
        {
            m_PathArray[i].SetActive(false);
        }
    }

    private void CreateClickPoint(Vector3 _HitPoint, bool isFind, GameObject _Monster)
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }

        // Holder at the hit point, added to m_PathArray so ClearPathArray destroys it along with
        // its children.
        GameObject pCLikPoint = MemoryManage.Create<GameObject>(new GameObject());
        pCLikPoint.name = "ClickPoint";
        pCLikPoint.transform.position = _HitPoint;
        m_PathArray.Add(pCLikPoint);
        Transform pPathTitle = obj.FindChild("passable_target");
        GameObject pPathTarget = GameObjectExtension.InstantiateFromPreobj(pPathTitle.gameObject, pCLikPoint);
        
            // The passable-target effect shows only for a found path on a ground click, not for a
            // target.
            pPathTarget.SetActive(isFind && _Monster == null);
        
        

        string findPoint_Name = isFind ? "canmove" : "cantmove";
        Transform pClickTitle = obj.FindChild(findPoint_Name);
        GameObject findObj = pClickTitle.gameObject;
        // A target uses the scene object named mark; otherwise the main object's canmove or
        // cantmove child is copied, depending on whether a path was found.
        if (_Monster != null)
        {
            findObj = GameObject.Find("mark");
        }

        GameObject pClickMark = GameObjectExtension.InstantiateFromPreobj(findObj, pCLikPoint);
        pClickMark.gameObject.SetActive(true);
    }


    private void CreatePathPoint(NavMeshPath path)
    {
        GameObject obj = GetMainObj();
        if (obj == null)
        {
            return;
        }

        if (path.corners.Length < 2)
        {
            return;
        }

        m_PathInfoArr.Clear();

        for (int j = 1; j < path.corners.Length; j++)
        {

            Vector3 start = path.corners[j - 1];
            Vector3 end = path.corners[j];

            PathInfo pInfo = MemoryManage.Create<PathInfo>(new PathInfo());
            // num is the number of whole spacings in the segment, and dir is one step of segment
            // length divided by num. Example: a 35-unit segment with spacing 10 gives num 3 and
            // steps of about 11.67, so dots sit at 11.67 and 23.33.
            pInfo.num = (int)(Vector3.Distance(start, end) / PointSpacing);
            pInfo.start = start;
            pInfo.dir = (end - start) / pInfo.num;
            m_PathInfoArr.Add(pInfo);
        }

        Transform pPathTitle = obj.FindChild("pass_dot");
        int PathIndex = 0;
        for (int j = 0; j < m_PathInfoArr.Count; j++)
        {
            PathInfo pLocalInfo = m_PathInfoArr[j];
            Vector3 current = pLocalInfo.start;
            // Dots are placed for i from 1 to num minus 1, so neither end of a segment gets one; a
            // segment shorter than PointSpacing has num 0 and gets no dots.
            for (int i = 1; i < pLocalInfo.num; i++)
            {
                GameObject pPathPoint = MemoryManage.Create<GameObject>(new GameObject());
                // PathIndex keeps counting across segments, so each dot name is unique within one
                // call.
                pPathPoint.name = "PathPoint" + j.ToString() + ":" + PathIndex.ToString();
                pPathPoint.transform.position = current + pLocalInfo.dir;
                current = pPathPoint.transform.position;
                GameObject pPathTarget = GameObjectExtension.InstantiateFromPreobj(pPathTitle.gameObject, pPathPoint);
                pPathTarget.SetActive(true);
                m_PathArray.Add(pPathPoint);
                PathIndex++;
            }
        }

    }

    /// <summary>
    /// Loads queued avatars one at a time. The m_coIsRuning flag keeps a second coroutine from
    /// starting while this one drains the queue. It is cleared after the queue is empty, and also
    /// when an exception ends the loop early, so later loads still start.
    /// </summary>
    private IEnumerator coLoadMesh()
    {
        try
        {
        while (m_waitLoadMeshs.Count > 0)
        {
            // Each entry becomes the current record when dequeued, so a later check against
            // tempObj tells whether another request replaced it while this one waited.
            m_curPlayerObj = m_waitLoadMeshs[0].meshObj;
            System.Object luaObj = m_waitLoadMeshs[0].luaObj;
            LuaFunction luaFun = m_waitLoadMeshs[0].luaFun;

            CatchMeshObj tempObj = m_waitLoadMeshs[0];
            m_waitLoadMeshs.RemoveAt(0);
            DisplayInfo info = MonoEX.Singleton<SData_PlayerDisplay>.Single.Get(m_curPlayerObj.DisplayID);
            if (info == null)
            {
                // Throwing ends the coroutine; entries still queued wait until a later Create or
                // Update call starts a new loader.
                throw MemoryManage.Create<Exception>(new Exception("SData_PlayerDisplay is null displayID == " + m_curPlayerObj.DisplayID));

            }

            GameObject bodyParent = this.gameObject;

            if (info.IsHero == 1)
            {
                // Hero models are built by UI_ModelManager and finished in CreateFinishCallBack;
                // the loop moves on without waiting for them.
                UI_ModelManager.InstantiateAvatar(0, info.DisplayName, tempObj, bodyParent, true, CreateFinishCallBack);
            }
            else
            {
                IEnumerator it = LoadDepend(info);
                while (it.MoveNext())
                {
                    yield return null;
                }
                // Skips this entry if DestroyCharacter or a newer request replaced the current
                // record while packets were loading.
                if (m_curPlayerObj != tempObj.meshObj)
                {
                    continue;
                }

                // The prefab is taken from the second dependency packet, under the display name
                // plus .prefab.
                GameObject map_Obj = GameObjectExtension.InstantiateFromPacket(info.dependPackets[1], info.DisplayName + ".prefab", bodyParent);
                if (map_Obj == null)
                {
                    throw MemoryManage.Create<Exception>(new Exception(string.Format("实例化关卡模型错误， packet:{0} wndName:{1}", info.dependPackets[1], info.DisplayName)));
                }

                map_Obj.name = info.DisplayName;
                m_curPlayerObj.Obj = map_Obj;
                // A HorseID of -1 means the avatar is not mounted.
                if (m_curPlayerObj.HorseID != -1)
                {
                    DisplayInfo HorseInfo = MonoEX.Singleton<SData_PlayerDisplay>.Single.Get(m_curPlayerObj.HorseID);
                    if (HorseInfo == null)
                    {
                        throw MemoryManage.Create<Exception>(new Exception("SData_PlayerDisplay is null character HorseInfoID == " + m_curPlayerObj.HorseID));
                    }
                    IEnumerator its = LoadDepend(HorseInfo);
                    while (its.MoveNext())
                    {
                        yield return null;
                    }
                    if (m_curPlayerObj != tempObj.meshObj)
                    {
                        continue;
                    }


                    m_horseObj = GameObjectExtension.InstantiateFromPacket(HorseInfo.dependPackets[1], HorseInfo.DisplayName + ".prefab", bodyParent);
                    if (m_horseObj == null)
                    {
                        throw MemoryManage.Create<Exception>(new Exception(string.Format("实例化关卡模型错误 HorseInfo， packet:{0} wndName:{1}", HorseInfo.dependPackets[1], HorseInfo.DisplayName)));
                    }
                    // The avatar is parented under the horse, so moving the horse carries the
                    // rider; each gets its own model scale.
                    map_Obj.transform.parent = m_horseObj.transform;
                    m_curPlayerObj.Obj.transform.localScale = MemoryManage.Create<Vector3>(new Vector3(info.MoXingScale, info.MoXingScale, info.MoXingScale));
                    m_horseObj.transform.localScale = MemoryManage.Create<Vector3>(new Vector3(HorseInfo.MoXingScale, HorseInfo.MoXingScale, HorseInfo.MoXingScale));


                    UpdatePosBySlot(m_horseObj, m_curPlayerObj.ID, m_curPlayerObj.SlotID);
                }
                else
                {
                    UpdatePosBySlot(m_curPlayerObj.Obj, m_curPlayerObj.ID, m_curPlayerObj.SlotID);
                }


                // The Lua callback runs only after the model is placed, with luaObj as its single
                // argument.
                if (luaFun != null)
                {
                    luaFun.BeginPCall();
                    luaFun.Push(luaObj);
                    luaFun.PCall();
                    luaFun.EndPCall();
                }
            }

            // Waits one frame between queue entries.
            yield return null;
        }
        }
        finally
        {
            m_coIsRuning = false;
        }

        yield return null;
    }

    /// <summary>
    /// Starts loading every dependency packet of the display entry and yields once per frame until
    /// the loader reports Ready.
    /// </summary>
    private IEnumerator LoadDepend(DisplayInfo info)
    {
        PacketLoader packets = PacketLoader.BuildLoader(info.dependPackets);
        while (!packets.Ready)
        {
            yield return null;
        }
    }

    /// <summary>
    /// objs[1] is the built model and objs[2] the CatchMeshObj passed to InstantiateAvatar. A
    /// result for a replaced request is still stored on its own record, and then its model is
    /// destroyed.
    /// </summary>
    private void CreateFinishCallBack(object[] objs)
    {
        GameObject pGameObject = (GameObject)objs[1];
        CatchMeshObj pLoadObj = (CatchMeshObj)objs[2];

        if (pLoadObj != null && pLoadObj.meshObj != null)
        {
            pLoadObj.meshObj.Obj = pGameObject;
        }

        if (pLoadObj != null && m_curPlayerObj != pLoadObj.meshObj)
        {
            if (pGameObject != null)
            {
                UnityEngine.Object.Destroy(pGameObject);
            }
            return;
        }

        //进行挂点修正,重置位置
        m_curPlayerObj.Obj = pGameObject;
        UpdatePosBySlot(m_curPlayerObj.Obj, m_curPlayerObj.ID, m_curPlayerObj.SlotID);

        // A newly loaded hero starts in state 1, the idle clip.
        SetAnimation(1);

        System.Object luaObj = pLoadObj.luaObj;
        LuaFunction luaFun = pLoadObj.luaFun;

        if (luaFun != null)
        {
            luaFun.BeginPCall();
            luaFun.Push(luaObj);
            luaFun.PCall();
            luaFun.EndPCall();
        }
    }

    /// <summary>
    /// Places the model at the current avatar's slot; the mapID and slotID arguments are not read,
    /// m_curPlayerObj's ID and SlotID are used instead.
    /// </summary>
    public void UpdatePosBySlot(GameObject map_Obj, int mapID, string slotID)
    {
        GameObject pSlotObj = FindMonsterMSlot(m_curPlayerObj.ID, m_curPlayerObj.SlotID);
        if (pSlotObj == null)
        {
            UnityEngine.Debug.Log("LoadMesh FindMonsterMSlot is null mapID == " + m_curPlayerObj.ID + " slotID:" + m_curPlayerObj.SlotID);
            return;
        }

        map_Obj.transform.localScale = Vector3.one;
        // Copies the slot's rotation, then snaps the position to SceneGK ground below the slot,
        // keeping the slot's own height when the ray misses.
        map_Obj.transform.localEulerAngles = pSlotObj.transform.localEulerAngles;
        map_Obj.transform.position = pSlotObj.transform.position;

        Vector3 pRayPoint = pSlotObj.transform.position;
        pRayPoint.y = 10000;
        RaycastHit hit;

        if (Physics.Raycast(pRayPoint, Vector3.down, out hit, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
        {
            pRayPoint.y = hit.point.y;
        }
        else
        {
            pRayPoint = pSlotObj.transform.position;
        }
        UpdatePos(map_Obj, pRayPoint);
    }

    /// <summary>
    /// Same ground snapping as UpdatePosBySlot but for any position; on a miss the given height is
    /// kept, and a null object is ignored.
    /// </summary>
    public void UpdatePosByPosition(GameObject Obj, Vector3 position)
    {
        if (Obj == null)
            return;

        Vector3 pRayPoint = position;
        pRayPoint.y = 10000;
        RaycastHit hit;

        if (Physics.Raycast(pRayPoint, Vector3.down, out hit, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
        {
            pRayPoint.y = hit.point.y;
        }
        else
        {
            pRayPoint = position;
        }
        
        UpdatePos(Obj, pRayPoint);
    }
    /// <summary>
    /// Example: (3, 50, 4) over SceneGK ground at y 2 returns (3, 2, 4); with no ground below, the
    /// input is returned unchanged.
    /// </summary>
    public static Vector3 GetSceneGKHeight(Vector3 position)
    {
        Vector3 pRayPoint = position;
        pRayPoint.y = 10000;
        RaycastHit hit;

        if (Physics.Raycast(pRayPoint, Vector3.down, out hit, 100000, 1 << LayerMask.NameToLayer("SceneGK")))
        {
            pRayPoint.y = hit.point.y;
        }
        else
        {
            pRayPoint = position;
        }

        return pRayPoint;
    }

    private void UpdatePos(GameObject map_Obj, Vector3 pos)
    {
        if (map_Obj == null)
            return;

        // The Rigidbody position is set as well, so the physics body matches the transform in the
        // same step.
        map_Obj.transform.position = pos;

        Rigidbody pRigidbody = map_Obj.GetComponent<Rigidbody>();
        if (pRigidbody != null)
        {
            pRigidbody.position = pos;
        }
    }

    /// <summary>
    /// Dot layout for one path segment: number of spacings, start corner and one step vector.
    /// </summary>
    class PathInfo
    {
        public int num;
        public Vector3 start;
        public Vector3 dir;
    }

    /// <summary>
    /// Tools Function , Do Not Delete !
    /// </summary>
    /// <param name="anim"></param>
    private void MainModelMoveAudioEffect(string anim)
    {

        // Finds or creates the AudioGameObject child under the main object, which hosts the
        // movement sound.
        Transform m_BGTransform = GetMainObj().transform.Find("AudioGameObject");
        if (m_BGTransform == null)
        {
            GameObject m_AudioGameObject = new GameObject();
            m_AudioGameObject.name = "AudioGameObject";
            m_AudioGameObject.transform.parent = GetMainObj().transform;
            m_BGTransform = m_AudioGameObject.transform;
        }

        // Switching from idle to moving turns the sound object on and restarts its effect; any
        // other change leaves it as it is.
        if (anim == m_AnimationNames[0] && m_CurrentAnimationName == m_AnimationNames[1])
        {

            UIAudioFx m_UIAudioFx = m_BGTransform.gameObject.GetComponent<UIAudioFx>();
            if (m_UIAudioFx == null)
            {
                m_UIAudioFx = m_BGTransform.gameObject.AddComponent<UIAudioFx>();
            }
            m_BGTransform.gameObject.SetActive(true);
            m_UIAudioFx.AudioFxID = 20075;
            m_UIAudioFx.ReStart();
        }

        // Switching from moving to idle silences the sound by deactivating its object.
        if (anim == m_AnimationNames[1] && m_CurrentAnimationName == m_AnimationNames[0])
        {
            m_BGTransform.gameObject.SetActive(false);
        }
    }
}
