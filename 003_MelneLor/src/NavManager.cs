/*
 * Moves a networked character with a NavMeshAgent and a CharacterController, and keeps its wait,
 * run and die animations in step with the movement state. The local player (Init(true)) walks by
 * agent paths, from Move or by following TargetTran in the CoSelfMove loop, and sends its position
 * and yaw as heartbeats from Update. Every other character is driven by server samples: OtherMove
 * starts or feeds the DoOtherMoveTo coroutine, which walks each sample with the
 * CharacterController and snaps ahead when it falls behind. Setting MoveState is the single place
 * that raises the state event and replays the matching animation. The class also keeps a table of
 * overhead effects keyed by effect id.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.AI;

#region 怪物移动枚举处理
/// <summary>
/// 移动类型
/// </summary>
public enum EMoveType
{
    MT_Click = 0,   //单击点
    MT_Drag,       //拖拽
    MT_Joy,        //摇杆
    MT_Stop,        //停止
    /// <summary>
    /// Passed to SendMoveInfo by the periodic position broadcasts in Update and CoMoveStep.
    /// </summary>
    MT_HeartBeat,
    MT_Move,
    MT_Start        //EMoveTypeWrap 注册的名字
}

/// <summary>
/// 移动状态
/// </summary>
public enum EMoveState
{
    /// <summary>
    /// Cast to int for SetAnimation, so the order 0, 1, 2 must match m_AnimationNames: wait, run,
    /// die.
    /// </summary>
    EMS_Wait = 0,
    EMS_Run,
    EMS_Die,
}

/// <summary>
/// Tells whether DoOtherMoveTo is running; OtherMove reads it to choose between starting a new run
/// and queueing.
/// </summary>
public enum EOtherMove
{
    /// <summary>
    /// Set when DoOtherMoveTo finishes and in OnDisable.
    /// </summary>
    EMO_None,
    /// <summary>
    /// Set while DoOtherMoveTo walks the queue.
    /// </summary>
    EMO_Run,
}
#endregion

/// <summary>
/// NavMesh移动控制
/// </summary>
public class NavManager : MonoBehaviour
{
    #region 属性
    /// <summary>
    /// Fetched in Start and left disabled; Move and the follow logic turn it on, and DoOtherMoveTo
    /// turns it off so the CharacterController alone moves the object.
    /// </summary>
    private NavMeshAgent pNav = null;// navMeshAgent对象
    private CharacterController m_controller;
    public CharacterController moveController
    {
        set { m_controller = value; }
        get
        {
            if (m_controller == null)
            {
                m_controller = gameObject.GetComponent<CharacterController>();
            }
            return m_controller;
        }
    }
    private Animator m_animator = null; // Animator对象
    public bool StartMove = false;
    private EGW_State gwState;

    public bool IsTimeScale = false;
    private EOtherMove m_eOMType = EOtherMove.EMO_None;

    /// <summary>
    /// Public for the inspector; writing this field directly skips the event and the animation that
    /// the MoveState setter provides.
    /// </summary>
    public EMoveState m_moveState = EMoveState.EMS_Wait;
    public EMoveState MoveState
    {
        get { return m_moveState; }
        // Every assignment, even of an unchanged value, replays the animation; SetVisible relies
        // on this.
        set
        {
            m_moveState = value;
            if (PlayersManager.Single != null)
            {
                // Only the local player's own object raises the move-state event.
                if (uid != -1 && PlayersManager.Single.MyUID == uid)
                {
                    GameEvent.TriggerEvent(GameEventType.GET_MoveState, uid, m_moveState);
                }
            }
            SetAnimation((int)m_moveState);
        }
    }

    public delegate void OnReachDest(bool success);
    public OnReachDest onreachDest;

    public bool IsSelf = false;

    /// <summary>
    /// A y of 10000 is the "no point target" marker; CoSelfMove only checks arrival while targetPos
    /// differs from LockPos.
    /// </summary>
    public Vector3 targetPos = new Vector3(0, 10000, 0);//目标位置
    private Vector3 LockPos = new Vector3(0, 10000, 0);//清空targetPos
    public int uid = -1;
    /// <summary>
    /// Distance in world units used both as the arrival radius for targetPos and as the follow
    /// distance for TargetTran.
    /// </summary>
    public float RemainDis = 10f;
    /// <summary>
    /// Maps effect id to the key that ClsModelManager returned for the created effect object.
    /// </summary>
    public Dictionary<int, int> particlesDict = new Dictionary<int, int>();   //词典，用来存储顶部特效与对应的key

    public bool IsDie = false;//是否死亡
    public bool IsFight = false;
    public bool IsInitFinish = false;//是否初始化完成

    public EMoveType moveType = EMoveType.MT_Stop;
    /// <summary>
    /// Written by DoOtherMoveTo on each normal step as direction times sample speed.
    /// </summary>
    private Vector3 m_velocity = new Vector3();

    public Vector3 Velocity
    {
        get { return m_velocity; }
        set { m_velocity = value; }
    }

    private AutoRot m_autoRot = null;
    public AutoRot ARot
    {
        get
        {
            if (m_autoRot == null)
            {
                m_autoRot = gameObject.GetComponentInChildren<AutoRot>();
            }
            return m_autoRot;
        }
        set { m_autoRot = value; }
    }
    #endregion
    #region 自己移动追踪目标
    private Transform trans = null;
    public Transform TargetTran
    {
        get { return trans; }
        // Choosing a transform to follow clears any point target, so CoSelfMove takes its follow
        // branch from then on.
        set
        {
            trans = value;
            if (value != null)
            {
                targetPos = LockPos;
            }
        }
    }
    private Coroutine m_selfCor = null;
    #endregion

    /// <summary>
    /// The agent starts disabled and the CharacterController enabled; a controller is added if none
    /// exists, because DoOtherMoveTo moves the object through it.
    /// </summary>
    void Start()
    {
        pNav = this.gameObject.GetComponent<NavMeshAgent>();
        m_controller = this.gameObject.GetComponent<CharacterController>();
        if (m_controller == null)
        {
            m_controller = this.gameObject.AddComponent<CharacterController>();
        }

        IsInitFinish = true;
        pNav.enabled = false;
        m_controller.enabled = true;

        m_animator = this.gameObject.GetComponentInChildren<Animator>();

        // The handle is kept so OnDestroy can stop this loop.
        m_selfCor = StartCoroutine(CoSelfMove());
        MoveState = EMoveState.EMS_Wait;
    }
    /// <summary>
    /// The main character sends heartbeats and accepts only corrections from the server; every
    /// other character is moved by server samples.
    /// </summary>
    public void Init(bool IsMain)
    {
        IsSelf = IsMain;
        IsSynServer = !IsMain;
    }

    public bool IsSynServer = true;
    /// <summary>
    /// Seconds between heartbeats, measured with GetCurTime in Update and with unscaled time in
    /// CoMoveStep; both share t.
    /// </summary>
    public float m_durTime = 0.5f;
    public int m_deviateDis = 20;
    private float t = 0f;
    public int aaaa;
    /// <summary>
    /// The heartbeat goes out at most once per m_durTime and only for the non-synced object;
    /// SendMoveInfo still drops it when neither position nor yaw changed.
    /// </summary>
    void Update()
    {
        if (!IsSynServer && GetCurTime() - t > m_durTime
            && pNav != null)
        {
            SendMoveInfo(this.gameObject.transform.position, this.gameObject.transform.eulerAngles.y, pNav.nextPosition, pNav.speed, EMoveType.MT_HeartBeat);
            t = GetCurTime();
        }
        // Setting aaaa to 0, 1 or 2 plays that animation once; it is then set to 3, so later
        // frames do nothing.
        if (aaaa == 1)
        {
            SetAnimation(1);
            aaaa = 3;
        }
        else if (aaaa == 0)
        {
            SetAnimation(0);
            aaaa = 3;
        }
        else if (aaaa == 2)
        {
            SetAnimation(2);
            aaaa = 3;
        }
    }
    /// <summary>
    /// Refuses a uid that is not this object's, and does nothing while dead or fighting. TargetTran
    /// is cleared first so its setter cannot reset the new targetPos.
    /// </summary>
    public void Move(int u, Vector3 tPos)
    {
        if (uid != u)
        {
            CLog.LogErrorFormat("curUID {0} is not {1}", uid, u);
            return;
        }
        if (IsDie)// 死亡状态
        {
            return;
        }
        if (IsFight)// 战斗状态
        {
            return;
        }
        if (pNav != null)
        {
            TargetTran = null;
            pNav.enabled = true;
            MoveState = EMoveState.EMS_Run;
            targetPos = tPos;
            pNav.isStopped = false;
            pNav.SetDestination(tPos);
        }
    }
    /// <summary>
    /// Runs for the object's lifetime. Lair checks run every frame, while the follow and arrival
    /// checks run only once per duringTime (0.5 s of GetCurTime).
    /// </summary>
    IEnumerator CoSelfMove()
    {
        float duringTime = 0.5f;
        float oldTime = 0f;
        while (true)
        {
            bool isNeedStop = false;
            // isNeedStop becomes true when the agent's next path point lies in the other camp's
            // lair, or, for a local player holding the flag, in its own lair.
            if (pNav != null && pNav.hasPath)
            {
                int camp = (int)ClassCfg.GetCamp(PlayersManager.Single.MyUID);
                int otherCamp = (int)ClassCfg.GetOtherCamp(camp);
                if (GuildWarSceneMgr.Single.CheckPointInLair(otherCamp, pNav.nextPosition))
                {
                    isNeedStop = true;
                }
                else if (PlayersManager.Single != null
                    && PlayersManager.Single.MyUID == uid
                    && PlayersManager.Single.MyUID == PlayersManager.Single.FlagOwnerUID
                    && GuildWarSceneMgr.Single != null)
                {
                    // While the flag holder is already inside its own lair during the Fighting
                    // state, the wall of its camp is turned off; if it is only about to enter, the
                    // move stops and the wall is turned on.
                    if (GuildWarSceneMgr.Single.CheckPointInLair(camp, transform.position) && GuildWarSceneMgr.Single.InstState == GWFInstState.Fighting)
                    {
                        GuildWarSceneMgr.Single.SetWall(camp, false);
                    }
                    else if (GuildWarSceneMgr.Single.CheckPointInLair(camp, pNav.nextPosition))
                    {
                        isNeedStop = true;
                        GuildWarSceneMgr.Single.SetWall(camp, true);
                    }
                }
            }
            if ((GetCurTime() - oldTime) > duringTime)
            {
                oldTime = GetCurTime();
                // While dead, the coroutine stays here and keeps the agent stopped each frame;
                // following and arrival checks resume after SetDie(false).
                while (IsDie)
                {
                    if (MoveState == EMoveState.EMS_Die)
                    {
                        if (pNav.enabled)
                        {
                            pNav.isStopped = true;
                        }
                        MoveState = EMoveState.EMS_Die;
                    }
                    if (pNav != null && pNav.enabled)
                    {
                        if (pNav.isStopped == false)
                        {
                            pNav.isStopped = true;
                        }
                    }
                    yield return null;
                }
                if (trans != null)
                {
                    // Example with RemainDis 10: a target 14 units away gets a new destination at
                    // its current position, and one 8 units away stops the run and raises the stop
                    // event.
                    if (Vector3.Distance(trans.position, transform.position) > RemainDis
                        && !isNeedStop)
                    {
                        if (pNav != null)
                        {
                            MoveState = EMoveState.EMS_Run;
                            pNav.enabled = true;
                            pNav.isStopped = false;
                            pNav.SetDestination(trans.position);
                        }
                    }
                    else
                    {
                        // Only a running character raises the stop event, so standing in range
                        // does not raise it every 0.5 s.
                        if (MoveState == EMoveState.EMS_Run)
                        {
                            GameEvent.TriggerEvent(GameEventType.GET_SelectTargetStopMove, trans.gameObject, null, null, null, null);
                            if (pNav.enabled)
                            {
                                pNav.isStopped = true;
                            }
                            MoveState = EMoveState.EMS_Wait;
                        }
                    }
                }
                else
                {
                    if (targetPos != LockPos)
                    {
                        // Arrival is counted within RemainDis, not at the exact point. The marker
                        // is reset so this branch is not entered again.
                        if (Vector3.Distance(targetPos, transform.position) < RemainDis
                            || isNeedStop)
                        {
                            if (MoveState == EMoveState.EMS_Run)
                            {
                                if (pNav.enabled)
                                {
                                    pNav.isStopped = true;
                                }
                                targetPos = LockPos;
                                MoveState = EMoveState.EMS_Wait;
                            }
                        }
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Positions for the main character (u == uid with IsSynServer false) only pass through
    /// SynSeverPos. All other updates are played back in arrival order by DoOtherMoveTo.
    /// </summary>
    public void OtherMove(int u, ClsMoveInfo info)
    {
        if (u == uid && !IsSynServer)
        {
            SynSeverPos(info.pos, info.speed);
            return;
        }
        Vector3 serverPos = info.pos;
        Vector3 serverPos1 = info.pos;
        float yaw = info.yaw;
        Vector3 navDescription = info.navDescription;
        float speed = info.speed;
        if (uid != u)
        {
            CLog.LogErrorFormat("curUID {0} is not {1}", uid, u);
            return;
        }
        if (paramList == null) { paramList = new List<MoveToParams>(); }
        // Idle or empty queue starts a fresh run. Starting by name lets
        // StopCoroutine("DoOtherMoveTo") find it. Only info.pos becomes the route.
        if (paramList.Count == 0 || m_eOMType == EOtherMove.EMO_None)
        {
            StopCoroutine("DoOtherMoveTo");
            if (gameObject.activeInHierarchy)
                StartCoroutine("DoOtherMoveTo", new MoveToParams(new Vector3[] { serverPos1 }, yaw, speed, delegate (bool s) { }));
        }
        else
        {
            paramList.Add(new MoveToParams(
                new Vector3[] { serverPos1 },
                yaw,
                speed,
                delegate (bool s) { }));
        }
    }
    /// <summary>
    /// Sets one agent destination, then loops forever, sending a heartbeat every m_durTime of
    /// unscaled time through the shared t.
    /// </summary>
    IEnumerator CoMoveStep(Vector3 targetPos)
    {
        if (pNav != null)
        {
            pNav.SetDestination(targetPos);
            CLog.LogError("MoveStep start " + targetPos.ToString());
            while (true)
            {
                if (Time.unscaledTime - t > m_durTime)
                {
                    SendMoveInfo(this.gameObject.transform.position, this.gameObject.transform.eulerAngles.y, pNav.nextPosition, pNav.speed, EMoveType.MT_HeartBeat);
                    t = Time.unscaledTime;
                }
                yield return null;
            }
        }
    }
    /// <summary>
    /// Largest gap, in world units, that DoOtherMoveTo will walk; anything wider is closed by
    /// teleporting.
    /// </summary>
    public int MoveBetweenDis = 20;
    /// <summary>
    /// Owns paramList while it runs. The list is restarted with the first sample, OtherMove appends
    /// later samples, and index n walks them in order, so samples that arrive during the walk are
    /// still played.
    /// </summary>
    IEnumerator DoOtherMoveTo(MoveToParams paramTemp)
    {
        paramList.Clear();
        paramList.Add(paramTemp);
        m_eOMType = EOtherMove.EMO_Run;

        int n = 0;
        // Waits for Start to have fetched the agent when the run begins before Start.
        while (pNav == null)
        {
            yield return null;
        }
        if (pNav != null)
        {
            pNav.enabled = false;
        }
        // curTime marks the last step; each step advances by speed times the time since then.
        float curTime = GetCurTime();
        while (paramList.Count > 0 && n <= (paramList.Count - 1))
        {
            nTemp = n;
            listCount = paramList.Count;
            distanceTemp = Vector3.Distance(paramList[n].m_route[0], paramList[paramList.Count - 1].m_route[0]);
            // Snaps to the newest sample when more than 10 samples are pending, when the pending
            // samples span more than MoveBetweenDis, or when the newest is farther than that.
            // Example with 20: at (0,0,0) with the last sample at (25,0,0), 25 > 20, so the object
            // jumps there with its yaw and the loop ends.
            if (paramList.Count - n > 10 || distanceTemp > MoveBetweenDis
                || Vector3.Distance(gameObject.transform.position, paramList[paramList.Count - 1].m_route[0]) > MoveBetweenDis)
            {
                if (paramList.Count > 0)
                {
                    gameObject.transform.position = paramList[paramList.Count - 1].m_route[0];
                    gameObject.transform.eulerAngles = new Vector3(0, paramList[paramList.Count - 1].m_yaw, 0);
                    break;
                }
            }
            Vector3[] route = paramList[n].m_route;
            // i is never changed, so each sample steers toward route[0]; the inner loop ends only
            // through a break.
            for (int i = 0; route != null;)
            {
                Vector3 pos = route[i];
                Vector3 moveDir = pos - gameObject.transform.position;
                // Direction and distance are horizontal only; height comes from the ground raycast
                // or the controller.
                moveDir.y = 0;
                float dis = moveDir.magnitude;
                moveDir = moveDir.normalized;
                // Facing comes from the sample's yaw, not from the movement direction.
                gameObject.transform.eulerAngles = new Vector3(0, paramList[n].m_yaw, 0);
                m_eOMType = EOtherMove.EMO_Run;
                MoveState = EMoveState.EMS_Run;

                // Final step test. Example: speed 5 and 0.1 s elapsed allow 0.5 units, so a
                // remaining distance of 0.3 finishes the sample this frame.
                if (dis < paramList[n].m_speed * (GetCurTime() - curTime))
                {
                    moveDir *= dis;
                    RaycastHit hitInfo;
                    // Casts down from 10 units above the destination against the SceneGK layer to
                    // find ground height; without a hit, 150 units of drop let the controller fall
                    // to whatever it lands on.
                    if (Physics.Raycast(transform.position + moveDir + new Vector3(0, 10, 0), -Vector3.up, out hitInfo, float.PositiveInfinity, 1 << LayerMask.NameToLayer("SceneGK")))
                    {
                        moveDir.y = hitInfo.point.y - transform.position.y;
                    }
                    else
                    {
                        moveDir.y -= 150;
                    }
                    pNav.enabled = false;
                    CollisionFlags coll1 = m_controller.Move(moveDir);
                    curTime = GetCurTime();
                    if ((coll1 & CollisionFlags.Below) == CollisionFlags.Below)
                    {
                        gameObject.transform.position = pos;
                        break;
                    }

                    // Whether grounded or not, the final step ends this sample.
                    break;
                }
                m_velocity = moveDir * paramList[n].m_speed;
                moveDir = m_velocity * (GetCurTime() - curTime);
                curTime = GetCurTime();

                if (m_controller.enabled)
                {
                    //移动时关闭导航，否则会有负方向，出范围。
                    pNav.enabled = false;
                    // Any Below contact reported by the controller also ends the sample and places
                    // the object exactly on pos.
                    CollisionFlags coll = m_controller.Move(moveDir);

                    if ((coll & CollisionFlags.Below) == CollisionFlags.Below)
                    {
                        gameObject.transform.position = pos;
                        break;
                    }
                }
                yield return null;
            }

            // Checked after each sample, because OtherMove may have appended more samples while
            // this one was walking.
            if (n == paramList.Count - 1
                && paramList[n].m_callback != null)
            {
                paramList[n].m_callback(true);
            }
            if (n == paramList.Count - 1)
                break;
            n++;
        }
        paramList.Clear();
        m_eOMType = EOtherMove.EMO_None;

        // A death received during playback wins over the idle state at the end.
        if (IsDie)
            MoveState = EMoveState.EMS_Die;
        else
            MoveState = EMoveState.EMS_Wait;
        yield return null;
    }
    /// <summary>
    /// distanceTemp, nTemp and listCount hold the latest loop values from DoOtherMoveTo; this class
    /// only writes them.
    /// </summary>
    public float distanceTemp = 0;
    public int nTemp = 0;
    public int listCount = 0;
    private Vector3 oldPos = Vector3.zero;
    private float oldYaw;
    private void SendMoveInfo(Vector3 p, float y, Vector3 navDescription, float s, EMoveType eType)
    {
        // Skips sending when neither position nor yaw changed since the last send, so a standing
        // player sends nothing.
        if (oldPos == p && oldYaw == y)
        {
            return;
        }
        // The message carries uid, position, yaw and speed.
        ClsMoveInfo info = new ClsMoveInfo(uid, p, y, s);
        NetSender.Single.SendWalk(info);
        oldPos = p;
        oldYaw = y;
    }
    private void SynSeverPos(Vector3 serPos, float speed)
    {
        // Local prediction is kept unless it drifts more than 50 units: a 60-unit gap snaps to the
        // server position, a 30-unit gap does not.
        if (Vector3.Distance(base.transform.position, serPos) > 50)
        {
            base.transform.position = serPos;
        }
        if (pNav != null)
        {
            pNav.speed = speed;
            // Acceleration is set equal to speed, so the agent reaches full speed in about a
            // second.
            pNav.acceleration = speed;
        }
    }

    string[] m_AnimationNames = { "wait", "run", "die" };
    /// <summary>
    /// The Animator is looked up lazily and skipped while its object is inactive. ActionState
    /// receives the raw value, while any value other than 0, 1 or 2 plays "wait".
    /// </summary>
    public void SetAnimation(int _State)
    {
        if (m_animator == null)
        {
            m_animator = this.gameObject.GetComponentInChildren<Animator>();
        }
        if (m_animator == null || !m_animator.gameObject.activeSelf)
        {
            return;
        }
        string curAnimation = m_AnimationNames[0];
        if (_State == 1)
        {
            curAnimation = m_AnimationNames[1];
        }
        else if (_State == 0)
        {
            curAnimation = m_AnimationNames[0];
        }
        else if (_State == 2)
        {
            curAnimation = m_AnimationNames[2];
        }

        m_animator.speed = 1;
        m_animator.SetInteger("ActionState", _State);
        m_animator.Play(curAnimation);
    }
    /// <summary>
    /// Unscaled time is the default, so heartbeat timing and playback steps go on while
    /// Time.timeScale changes.
    /// </summary>
    public float GetCurTime()
    {
        if (IsTimeScale)
        {
            return Time.time;
        }
        return Time.unscaledTime;
    }
    public GameObject GetModelObj()
    {
        if (m_animator == null)
        {
            m_animator = this.gameObject.GetComponentInChildren<Animator>();
        }
        if (m_animator != null)
        {
            return m_animator.gameObject;
        }
        return null;
    }
    /// <summary>
    /// Hiding turns off every direct child, the model included, so SetAnimation skips while hidden.
    /// On showing, the current state is assigned again to replay its animation, and the auto-rotate
    /// child stays active only for the local player.
    /// </summary>
    public void SetVisible(bool isVisible)
    {
        if (this.transform.childCount > 0)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                this.transform.GetChild(i).gameObject.SetActive(isVisible);
            }
        }
        if (isVisible)
        {
            MoveState = m_moveState;
            //自动旋转
            if (ARot != null)
            {
                if (this.uid == PlayersManager.Single.MyUID)
                {
                    ARot.gameObject.SetActive(true);
                }
                else
                {
                    ARot.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 却掉npc 死亡使用
    /// </summary>
    /// <param name="isDie">If set to <c>true</c> is die.</param>
    public void SetDie(bool isDie)
    {
        // Dying clears both the followed transform and the point target, so after revival
        // CoSelfMove does not resume the old movement.
        IsDie = isDie;
        if (isDie)
        {
            MoveState = EMoveState.EMS_Die;
            trans = null;
            targetPos = LockPos;

        }
        else
        {
            MoveState = EMoveState.EMS_Wait;
        }
    }
    /// <summary>
    /// 顶部特效
    /// </summary>
    /// <returns>The particle.</returns>
    /// <param name="id">Identifier.</param>
    public int AddParticle(int id)
    {
        // An id already in the table reuses its object, or recreates it if the manager no longer
        // finds the stored key. The return value is always the key stored for id.
        if (particlesDict.ContainsKey(id))
        {
            GameObject tempObj = ClsModelManager.GetObjByID(particlesDict[id]);
            if (tempObj != null)
            {
                tempObj.SetActive(true);
            }
            else
            {
                particlesDict[id] = ClsModelManager.CreateModel(id, this.gameObject, string.Empty, ModelType.MT_Fx);
            }
            return particlesDict[id];
        }
        int keynum = ClsModelManager.CreateModel(id, this.gameObject, string.Empty, ModelType.MT_Fx);
        particlesDict.Add(id, keynum);

        return particlesDict[id];
    }
    /// <summary>
    /// 删除顶部特效
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void DelParticle(int id)
    {
        // Unknown ids are ignored.
        if (particlesDict.ContainsKey(id))
        {
            ClsModelManager.DestroyByID(particlesDict[id]);
            particlesDict.Remove(id);
        }
    }
    /// <summary>
    /// 显示顶部特效
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShowParticle(int id, bool isShow)
    {
        // Only toggles an existing effect; it never creates one.
        if (particlesDict.ContainsKey(id))
        {
            GameObject tempObj = ClsModelManager.GetObjByID(particlesDict[id]);
            if (tempObj != null)
            {
                tempObj.SetActive(isShow);
            }
        }
    }
    /// <summary>
    /// 设置角色速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetSpeed(float speed)
    {
        if (pNav != null)
        {
            pNav.speed = speed;
        }
    }

    /// <summary>
    /// 获得目标UID
    /// </summary>
    /// <returns>The target I.</returns>
    public int GetTargetUID()
    {
        // Returns -1 when nothing is followed or the followed object has no NavManager.
        if (TargetTran != null)
        {
            NavManager obj = TargetTran.GetComponent<NavManager>();
            if (obj != null)
            {
                return obj.uid;
            }
        }
        return -1;
    }

    List<MoveToParams> paramList = new List<MoveToParams>();

    //获得移动类
    public NavMeshAgent GetNavMAgent()
    {
        return pNav;
    }

    /// <summary>
    /// Resetting here makes the next OtherMove call start a new run instead of queueing behind a
    /// stopped one.
    /// </summary>
    void OnDisable()
    {
        // Deactivation stops DoOtherMoveTo, so the next OtherMove must start a fresh run.
        m_eOMType = EOtherMove.EMO_None;
    }

    /// <summary>
    /// Stops the CoSelfMove loop started in Start.
    /// </summary>
    void OnDestroy()
    {
        if (m_selfCor != null)
        {
            this.StopCoroutine(m_selfCor);
            m_selfCor = null;
        }
    }
}
