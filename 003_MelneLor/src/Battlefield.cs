/*
 * Runs a battle's life cycle behind one static facade: callers start a fight, a stage or a replay,
 * and each start sets FightLoading and launches one coroutine, kept in coFightHandle, so a second
 * start during loading is ignored. The visible loading coroutines move a ProgressStatistical
 * through weighted steps, yielding a frame between them: they set the AI battlefield's parameters,
 * prune and load packs and the scene, wait for windows and soldier models, then open a Talk
 * sequence. When the talk ends, either the wrapped Lua callback runs or OnTalkDone resumes play,
 * pushes the AI_Cmd_FightLive2 command (an alias of MelneLor.ChargeEvent) and clears FightLoading.
 * The hidden-mode coroutines set up the AI and push that command without any scene or talk.
 * FightEventHub's fight-end and NPC events are relayed through QKEvents handed out by accessor
 * methods, and most other members forward to the wnd_fight window.
 */
global using AI_Cmd_FightLive2 = MelneLor.ChargeEvent;
using UnityEngine;
using System;



using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using MelneLor;


public class Battlefield {
    /// <summary>
    /// Raised by OnFightEnd with the FightResult; listeners attach through EvtFightEnd().
    /// </summary>
    static private QKEvent evt_FightEnd = MemoryManage.Create<QKEvent>(new QKEvent());
    /// <summary>
    /// Written only by coFightStart_HiddenMode and read by coFightPlayback, so a replay rebuilds
    /// the most recent hidden-mode fight.
    /// </summary>
    static private FightParameter m_HiddenModeFightParam;
    static private QKEvent evt_NpcEventStart = MemoryManage.Create<QKEvent>();
    /// <summary>
    /// The loading coroutine that is currently running; Reset stops it only while FightLoading is
    /// set.
    /// </summary>
    static private IEnumerator coFightHandle;
    static private QKEvent evt_LoadingProgress = MemoryManage.Create<QKEvent>(new QKEvent());
    static private QKEvent evt_StageLoadingProgress = MemoryManage.Create<QKEvent>(new QKEvent());
    static private string BackgroundMusic;
    /// <summary>
    /// Cleared by StartFight. For Kuafu fights OnFightEnd assigns this same list object to the
    /// result.
    /// </summary>
    static public List<FightLog> FightLogs = MemoryManage.Create<System.Collections.Generic.List<FightLog>>(new List<FightLog>());
    /// <summary>
    /// Chooses the branch in OnTalkDone: true after StartStage, false after StartFight.
    /// </summary>
    static private bool IsStage = false;
    /// <summary>
    /// Set by every start method and cleared when live play begins or on Reset. While it is true,
    /// StartFight, Playback, StartStage and SetFightSpeed return early, and only then do Charge and
    /// OnTalkDone act.
    /// </summary>
    static private bool FightLoading = false;
    /// <summary>
    /// Holds the value from param.Clone() in StartFight. OnFightEnd and LeftZhenfa read it;
    /// StartStage leaves it unchanged.
    /// </summary>
    static private FightParameter m_LastFightParam = null;


    /// <summary>
    /// Each call adds the two handlers again, so a C# event would then invoke them once per call;
    /// call it once.
    /// </summary>
    static public void BindEvt() {
        FightEventHub.OnFightEnd += OnFightEnd;
        FightEventHub.OnNpcEventStart += OnNpcEventStart;
    }

    /// <summary>
    /// Relays the hub's NPC event ID to listeners obtained through NpcEventStart().
    /// </summary>
    static public void OnNpcEventStart(int evtID) {
        if (evt_NpcEventStart != null) { evt_NpcEventStart.Call(evtID); }
    }

    /// <summary>
    /// Stores the camera's scale and Y-rotation as five-decimal strings (1.2 becomes "1.20000")
    /// under "CameraScale" and "CameraYRot", and clears istuiguan, which the loading coroutines set
    /// once the map is ready. It may then overwrite the result before raising evt_FightEnd.
    /// </summary>
    static public void OnFightEnd(FightResult result) {
        //记录最后一次镜头推进的参数
        float jingtou_scale = YQ2CameraCtrl.Single.m_Scale;
        float jingtou_rot = YQ2CameraCtrl.Single.m_YRotScale;
        CPlayerPrefs.Single.SetUserDate("CameraScale", jingtou_scale.ToString("f5"));
        CPlayerPrefs.Single.SetUserDate("CameraYRot", jingtou_rot.ToString("f5"));

        YQ2CameraCtrl.Single.istuiguan = false;

        //试炼场逻辑
        if (m_LastFightParam.fightType == FightType.Kuafu) {
            result.FightLogs = FightLogs;
            result.IsKuafu = true;
            result.LeftHpBfb = 0f;
            result.RightHpBfb = 0f;
            result.IsWin = 3;
        }
        if (evt_FightEnd != null) { evt_FightEnd.Call(result); }
    }

    #region 读档部分

    static public void UnloadObjects() {
        // Resets the draw layer's state for the battlefield.
        DP_BattlefieldDraw.Single.Reset();
    }
    #endregion



    #region 关闭镜头

    /// <summary>
    /// Turning the camera back on also re-applies the camera mixer transform and refreshes the
    /// fight window's rotation display with a null argument.
    /// </summary>
    static public void EnableCamera(bool enable) {
        CameraManage.MainCamera.SetActive(enable);
        if (enable) { YQ2CameraCtrl.Single.MixerTransform(); wnd_fight.Single.OnCameraRotation(null); }
    }
    #endregion


    /// <summary>
    /// Pushes the NPC event command to the draw layer and counts it for CurrFightNpcEventNum. It
    /// then raises FightNpcEventDone for the first configured NpcEvents entry with the same ID. If
    /// no entry matches, nothing is raised, but the counter has still gone up.
    /// </summary>
    static public void DoNpcEvent(int eventID) {
        NpcEventCommand cmd = new NpcEventCommand();
        cmd.EventID = eventID;

        // The false argument is passed unchanged to PushAICmd, as every call in this class does.
        MelneLor.DP_BattlefieldDraw.Single.PushAICmd(cmd,false);

        m_CurrFightNpcEventNum++;


        // Reads the AI battlefield's current parameter, not m_LastFightParam, so stage NPC events
        // are found too.
        var events = AI_Single.Battlefield.GetFightParameter().NpcEvents;
        for (int i = 0, max = events.Count; i < max; i++) {
            FightNpcEvent evt = events[i];
            if (evt.EventID == eventID) {
                FightEventHub.RaiseFightNpcEventDone(evt);
                break;
            }
        }
    }

    /// <summary>
    /// 撤退，主角部队BOSS逃跑
    /// </summary>
    static public void Retreat()
    {
        // Forwarded to the fight window, which carries out the retreat.
        wnd_fight.Single.Retreat();
    }


    #region 战斗接口
    /// <summary>
    /// 强行重置战斗，正常战斗结束时不需要重置
    /// </summary>
    static public void Reset() {
        // If loading is still in progress, the coroutine is stopped and the Talk is ended first,
        // because the load may be parked inside a talk sequence.
        if (FightLoading) {
            GameCoroutine.StopCoroutine(coFightHandle);
            MonoEX.Singleton<Talk>.Single.OnTalkEnd();
            FightLoading = false;
            CLog.Log("Battlefield Reset");
            _Reset();
        } else {
            _Reset();
        }
    }
    
    /// <summary>
    /// Tears down the battlefield view: it resets DP_Battlefield, hides the fight, scene and burst
    /// windows if visible, swaps to scene 0, destroys hidden windows and deactivates the camera
    /// object. The fight loaders reactivate that object.
    /// </summary>
    static private void _Reset() {
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Reset();
        if (wnd_fight.Single.IsVisible) wnd_fight.Single.HideSelf(0);
        if (wnd_scene.Single.IsVisible) wnd_scene.Single.Hide(0f);

        if(wnd_hbburst.Single.IsVisible) wnd_hbburst.Single.Hide(0f);

        MonoEX.SingletonAuto<DP_Battlefield>.Single.SwapScene(0, null, null); 
        
        WndManage.Single.DestroyHideWnds();

        YQ2CameraCtrl.Single.gameObject.SetActive(false);    
    }

    static public void MemDump()
    {
        // Runs the memory leak analyzer on demand.
        MemoryAnalyzer.MemoryLeakAnalyzer();
    }

    /// <summary>
    /// 调试模式(打点完成时间)
    /// </summary>
    static public bool FightDataDebug {
        // Proxies the AI battlefield's own debug flag, so both sides see one value.
        get { return AI_Single.Battlefield.FightDataDebug; }
        set { AI_Single.Battlefield.FightDataDebug = value; }
    }

    static public int UnloadScene() {
        // Swaps DP_Battlefield to scene 0 and returns a constant 0.
        MonoEX.SingletonAuto<DP_Battlefield>.Single.SwapScene(0, null, null);return 0;
    }

    static public int DestroyHideWins() {
        // Destroys hidden windows and returns a constant 0.
        WndManage.Single.DestroyHideWnds(); return 0;
    }

    /// <summary>
    /// Returns the shared event object, so callbacks added to it persist across fights.
    /// </summary>
    static public QKEvent EvtFightEnd() {
        return evt_FightEnd;
    }

    static public QKEvent NpcEventStart() {
        return evt_NpcEventStart;
    }
    /// <summary>
    /// 战斗过程中，加载资源的进度变动
    /// </summary>
    static public QKEvent OnLoadingProgress() {
        // Receives progress values from the fight and playback loaders, reported through
        // ProgressStatistical.
        return evt_LoadingProgress;
    }

    /// <summary>
    /// 关卡过程中，加载资源的进度变动
    /// </summary>
    static public QKEvent OnStageLoadingProgress() {
        // Receives progress values from _coStageStart only.
        return evt_StageLoadingProgress;
    }

    static public void SetFightResult(bool isWin) {
        CLog.LogError("What are you doing? !!!!");
    }


    /// <summary>
    /// Starts a fight unless one is already loading. It clears the logs, resets the NPC event
    /// counter and takes the maximum count from the cloned parameter. The coroutine receives the
    /// caller's param, not the clone.
    /// </summary>
    static public void StartFight(FightParameter param, object obj, LuaFunction luaFun)
    {
        if (FightLoading) return;
        FightLogs.Clear();
        CLog.LogDebug(" StartFight");
        FightLoading = true;
        IsStage = false;
        m_LastFightParam = param.Clone();
        m_CurrFightNpcEventNum = 0;
        m_MaxFightNpcEventNum = m_LastFightParam.NpcEvents.Count;
        //lua无法保存表里引用函数对象,所以把函数包装成一个事件，通过事件来OnUpdate
        QKEvent evt = null;
        // A completion event is built only when both obj and luaFun are non-null. Otherwise evt
        // stays null and the end of the talk falls back to OnTalkDone.
        if (obj != null && luaFun != null) {
            evt = MemoryManage.Create<QKEvent>(new QKEvent());
            LuaEventCallback que = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
            que.Init(obj,luaFun);
            evt.AddCallback(que);
        }

        // IsFastCalculation chooses the hidden mode, which skips scene loading and the talk and
        // ends loading within its first step.
        coFightHandle = param.IsFastCalculation ? coFightStart_HiddenMode(param) : _coFightStart(param,evt);
        GameCoroutine.StartCoroutine(coFightHandle);
    }

    /// <summary>
    /// Uses the override type unless it is None. In that case it looks up the zhenfa table by
    /// LeftZhenfaID, e.g. override None with ID 5 returns the type stored for entry 5.
    /// </summary>
    static public ZhenfaInfo.ZhenfaTypeEnum LeftZhenfa
    {
        get { return m_LastFightParam.OWLeftZhenfaType == ZhenfaInfo.ZhenfaTypeEnum.None 
                ? MonoEX.Singleton<SData_Zhenfa>.Single.Get(m_LastFightParam.LeftZhenfaID).ZhenfaType 
                : m_LastFightParam.OWLeftZhenfaType; }
    }

    /// <summary>
    /// Replays the last hidden-mode fight visually. Unlike StartFight, it wraps obj and luaFun
    /// without a null check, so talkRecall is never null and the end of the talk calls the Lua
    /// callback instead of OnTalkDone.
    /// </summary>
    static public void Playback(object obj, LuaFunction luaFun) {
        if (FightLoading) return;
        //lua无法保存表里引用函数对象,所以把函数包装成一个事件，通过事件来OnUpdate
        LuaEventCallback que = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
        que.Init(obj,luaFun);
        FightLoading = true;
        QKEvent evt = MemoryManage.Create<QKEvent>(new QKEvent());
        evt.AddCallback(que);

        coFightHandle = coFightPlayback(evt);
        GameCoroutine.StartCoroutine(coFightHandle);
    }

    static public void StartStage(StageParameter param) {
        StartStage(param, null, null);
    }
    /// <summary>
    /// Starts a stage unless something is already loading. IsStage makes OnTalkDone take the
    /// synchronous branch.
    /// </summary>
    static public void StartStage(StageParameter param,object obj, LuaFunction luaFun)
    {
        if (FightLoading) return;
        FightLoading = true;
        IsStage = true;
        
        QKEvent evt = null;
        if (obj != null && luaFun != null) {
            //lua无法保存表里引用函数对象,所以把函数包装成一个事件，通过事件来OnUpdate
            LuaEventCallback que = MemoryManage.Create<LuaEventCallback>(new LuaEventCallback());
            que.Init(obj,luaFun);
            evt = MemoryManage.Create<QKEvent>(new QKEvent());
            evt.AddCallback(que);
        }

        m_CurrFightNpcEventNum = 0;
        // IsFastCalculation is read from the AI battlefield's current fight parameter, the one in
        // place before this stage's parameters are applied, not from param.
        coFightHandle = AI_Single.Battlefield.GetFightParameter().IsFastCalculation ? coStageStart_HiddenMode(param) : _coStageStart(param,evt);
        GameCoroutine.StartCoroutine(coFightHandle);
    }

    static public void Debug_CDFull(bool open) {
        CLog.LogError("What are you doing ? !!!!");
    }

    /// <summary>
    /// Reads DP_Battlefield's pause state; SetFightPause goes through the fight window instead.
    /// </summary>
    static public bool IsPause { get { return MonoEX.SingletonAuto<DP_Battlefield>.Single.IsPause; } }

    static public void SetFightPause(bool isPause) {
        wnd_fight.Single.SetFightPause(isPause);
    }

    static private bool m_SettingsBtnEnable = false;
    static public bool SettingsBtnEnable {
        get { return m_SettingsBtnEnable; }
        set { m_SettingsBtnEnable = value; }
    }

    /// <summary>
    /// Ignored while loading, so speed changes only reach DP_Battlefield once play has started.
    /// </summary>
    static public void SetFightSpeed(float scale)
    {
        if (FightLoading) return;
        MonoEX.SingletonAuto<DP_Battlefield>.Single.SetSpeed(scale);
    }

    /// <summary>
    /// Looks for "SceneryCamera" under the main camera. The first call adds an enabled
    /// MapGridRender; later calls toggle it on and off.
    /// </summary>
    static public void ShowGrid() {
        GameObject main = CameraManage.MainCamera.transform.Find("SceneryCamera").gameObject;
        MapGridRender mapGrid = main.GetComponent<MapGridRender>();
        if (mapGrid == null) {
            mapGrid = main.AddComponent<MapGridRender>();
            mapGrid.enabled = true;
        } else {
            mapGrid.enabled = !mapGrid.enabled;
        }
    }

    static public void SetSpeedCtrl(bool isQuick) {
        wnd_fight.Single.SetFightSpeed(isQuick);
    }
    static public GameObject FightSpeedCtrlBtn {
        get { return wnd_fight.Single.SpeedCtrlBtn; }
    }
    static public bool isBoost {
        get { return wnd_fight.Single.isBoost; }
        set { wnd_fight.Single.isBoost=value; }
    }
    static public void SetAutoFight(bool isauto) {
        wnd_fight.Single.SetAutoFight(isauto);
    }
    static public GameObject AutoFightBtn {
        get { return wnd_fight.Single.AutoFightBtn; }
    }

    static public GameObject PauseBtn {
        get { return wnd_fight.Single.PauseBtn; }
    }
    static public GameObject SettingsBtn {
        get { return wnd_fight.Single.SettingsBtn; }
    }
    static public bool isAutoFight {
        get { return wnd_fight.Single.isAutoFight; }
        set { wnd_fight.Single.isAutoFight = value; }
    }

    /// <summary>
    /// Runs entirely on its first step. It applies the stage parameters under the AI thread's lock,
    /// discarding the unload and load lists, starts the AI, starts the attackers' timers, pushes
    /// the live command and clears FightLoading. No scene, window or talk is involved.
    /// </summary>
    static private IEnumerator coStageStart_HiddenMode(StageParameter param) {
        // The stage parameters change while AI_Thread's MutexLock is held, so that thread is
        // locked out during the update.
        lock (AI_Thread.Single.MutexLock) {
            List<string> needunload, needload;
            AI_Single.Battlefield.SetStageParameter(param, out needunload, out needload);            
        }
        // The NPC event maximum is taken only after SetStageParameter has replaced the fight
        // parameter.
        m_MaxFightNpcEventNum = AI_Single.Battlefield.GetFightParameter().NpcEvents.Count;
        AI_Single.Battlefield.StartFight();

        // 启动战略移动计时器
        var _ArmySquareList = AI_Single.Battlefield.m_ArmySquareList;
        for (int i = 0, max = _ArmySquareList.Count; i < max; i++) {
            ArmySquare armySquare = _ArmySquareList[i];
            // Only attacker squares have M4076 called, each with the battlefield's TotalLostTime.
            if (armySquare.Flag != ArmyFlag.Attacker) continue;
            armySquare.M4076(AI_Single.Battlefield.TotalLostTime);
        }

        var action = MemoryManage.Create<AI_Cmd_FightLive2>(new AI_Cmd_FightLive2());
        MelneLor.DP_BattlefieldDraw.Single.PushAICmd(action,false);
        FightLoading = false;

        yield break;
    }

    /// <summary>
    /// Stage loader with progress reported through evt_StageLoadingProgress. Its steps are marked
    /// by the increasing values passed to NewMission: 0.1, 0.3, 0.5, 0.6, 0.8, 0.9 and finally 1.0
    /// inside the talk. SetMissionPogress(1) closes each step.
    /// </summary>
    static private IEnumerator _coStageStart(StageParameter param,QKEvent evt) {
        var ps = MemoryManage.Create<ProgressStatistical>(new ProgressStatistical());
        ps.OnPogressChanged += delegate (float pogress) {
            if (evt_StageLoadingProgress != null) { evt_StageLoadingProgress.Call(pogress); }
        };

        ps.NewMission(0.1f);
        //第1步,重置界面
        wnd_fight.Single.StageReset();
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.3f);
        List<string> needunload;
        List<string> needload;
        // SetStageParameter returns the pack names to drop and to load, and it runs under
        // AI_Thread's lock.
        lock (AI_Thread.Single.MutexLock) {
            AI_Single.Battlefield.SetStageParameter(param, out needunload, out needload);
        }
        
        ps.SetMissionPogress(1);
        yield return null;
        m_MaxFightNpcEventNum = AI_Single.Battlefield.GetFightParameter().NpcEvents.Count;
        string sceneName = SData_SenceDefine.SceneID2LevelName(AI_Single.Battlefield.GetFightParameter().sceneID);

        //第2步,释放没用的
        ps.NewMission(0.5f);
        // Each pack to drop is removed from both model managers before the garbage collection
        // below, so their memory can be reclaimed.
        foreach (string i in needunload){
            MFAModelManage.Single.RemoveModelPack(i);
            MonoEX.SingletonAuto<GIResourceManage>.Single.RemoveModelPack(i);
        }
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.6f);
        MemoryManage.GC();
        MemoryManage.ResourceGC();
        ps.SetMissionPogress(1);
        yield return null;

        //第3步,加载场景,loadassetbundle
        ps.NewMission(0.8f);
        bool isloadComplate = false;
        // The callback's isok argument is ignored. Completion alone ends the wait loop below,
        // which checks once per frame.
        MonoEX.SingletonAuto<SceneManage>.Single.ManualLoadDyDependPacks(sceneName, needload,(isok)=> { isloadComplate=true; });

        while (!isloadComplate) {
            yield return null;            
        }
        ps.SetMissionPogress(1);
        yield return null;

        //第4步,启动AI,丢关卡配置进AI
        ps.NewMission(0.9f);
        // The AI starts only after the scene packs have loaded. Attacker timers are then started
        // as in the hidden mode.
        AI_Single.Battlefield.StartFight();
        {
            // 启动战略移动计时器
            var _ArmySquareList = AI_Single.Battlefield.m_ArmySquareList;
            for (int i = 0, max = _ArmySquareList.Count; i < max; i++) {
                ArmySquare armySquare = _ArmySquareList[i];
                if (armySquare.Flag != ArmyFlag.Attacker) continue;
                armySquare.M4076(AI_Single.Battlefield.TotalLostTime);
            }
            ps.SetMissionPogress(1);
        }
        

        //第5步,配置关卡
        yield return MemoryManage.Create<WaitForSeconds>(new WaitForSeconds(1));
        // After a one-second wait the battlefield is paused, and the talk keeps it paused until
        // OnTalkDone calls Play.
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(true);
        {
            // The loop continues while idlecs <= 3, so it needs four frames with no pending
            // soldier models. Those frames need not be consecutive, because a pending frame does
            // not reset the counter.
            int idlecs = 0;
            do {
                if (!DP_BattlefieldDraw.Single.VisibleMode.SoldierModelsPending) { idlecs++; }
                yield return null;
            } while (idlecs <= 3);

        }
        // The eagle-eye snapshot is taken after the models appear, so they can be in the picture.
        InitEagleEyeMap();


        //第6步,开始显示战斗
        yield return MemoryManage.Create<WaitForSeconds>(new WaitForSeconds(0.1f));
        // The first callback marks the load finished at 1.0. The second runs at the end of the
        // talk: it calls and disposes the Lua event, or falls back to OnTalkDone. With a Lua event
        // present, FightLoading stays set until Charge or OnTalkDone is called.
        MonoEX.Singleton<Talk>.Single.StartTalk(() =>
        {
            ps.NewMission(1.0f);
            ps.SetMissionPogress(1);
        }, () =>{
            if (evt != null) { 
                using (evt) {
                    evt.Call(null);
                }                
            } else {
                OnTalkDone();
            }
        },false);
    }

    /// <summary>
    /// Keeps param for Playback. It resets the battlefield, switches the draw layer to mode FBBF2,
    /// loads the scene's camera config, sets the fight parameters and starts the AI. It then calls
    /// UpdateFrame(2f, 0.2f), pushes the live command and clears FightLoading, all within its first
    /// step.
    /// </summary>
    static private IEnumerator coFightStart_HiddenMode(FightParameter param) {
        m_HiddenModeFightParam = param;

        MonoEX.SingletonAuto<DP_Battlefield>.Single._Reset();
        DP_BattlefieldDraw.Single.ShownMode = DP_BattlefieldDraw.DrawMode.FBBF2;
        SenceDefineInfo senceDefData = MonoEX.Singleton<SData_SenceDefine>.Single.Get((short)param.sceneID);
        // The scene definition's Camera value selects the map data entry. ResetSceneScroll later
        // reads this entry for the scroll bounds.
        FightGlobal.SCENE_CAMERA = MonoEX.Singleton<SData_MapData>.Single.Get((short)senceDefData.Camera);

        AI_Single.Battlefield.SetFightParameter(param);
        AI_Single.Battlefield.StartFight();
        DP_BattlefieldDraw.Single.UpdateFrame(2f, 0.2f);

        AI_Cmd_FightLive2 action = MemoryManage.Create<AI_Cmd_FightLive2>(new AI_Cmd_FightLive2());
        MelneLor.DP_BattlefieldDraw.Single.PushAICmd(action,false);

        FightLoading = false;
        yield break;
    }

    /// <summary>
    /// Rebuilds the last hidden-mode fight for viewing. It detaches the draw actors first, reloads
    /// scene, windows and packs as the normal loader does, resets each actor's keys and re-adds the
    /// actors to the timeline. It then plays in mode FA528 until 1.9 seconds of lost time have
    /// passed, waits for the models and hands over to the talk.
    /// </summary>
    static private IEnumerator coFightPlayback(QKEvent talkRecall) {

        // The actors are taken out of the draw layer before _Reset, so they survive the reset and
        // are fed back to the timeline later.
        List<DrawActorBase> actors = DP_BattlefieldDraw.Single.DetachActors();

        ProgressStatistical ps = MemoryManage.Create<ProgressStatistical>(new ProgressStatistical());
        ps.OnPogressChanged += delegate (float pogress)
        {
            if (evt_LoadingProgress != null) evt_LoadingProgress.Call(pogress); 
        };

        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#1", 0f))){
            ps.NewMission(0.1f);
            float loadjd = 0;
            // Waits for window transitions. The bar grows 0.1 per frame and is capped at 1, so
            // after ten frames it stays full for this step.
            while (WndManage.Single.Doing)
            {
                loadjd += 0.1f;
                if (loadjd > 1)
                {
                    loadjd = 1;
                }
                ps.SetMissionPogress(loadjd);
                yield return null;
            }
            ps.SetMissionPogress(1);
            yield return null;
        }
        ps.NewMission(0.12f);
        WndManage.Single.DestroyHideWnds(); 
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.15f);
        MonoEX.SingletonAuto<DP_Battlefield>.Single._Reset();
        ps.SetMissionPogress(1);
        yield return null;

        ps.NewMission(0.20f);
        // The scene is unloaded only when the replay uses a different scene ID, so the same scene
        // is reused.
        if (DP_FightScene.CurrSceneID != m_HiddenModeFightParam.sceneID) {DP_FightScene.UnLoad();}
        ps.SetMissionPogress(1);
        yield return null;

        SenceDefineInfo senceDefData = MonoEX.Singleton<SData_SenceDefine>.Single.Get((short)m_HiddenModeFightParam.sceneID);
        FightGlobal.SCENE_CAMERA = MonoEX.Singleton<SData_MapData>.Single.Get((short)senceDefData.Camera);

       

        ps.NewMission(0.23f);
        {
            // Clears each actor's active keys and last executed node so the replay runs its
            // timeline again from the start.
            var max = actors.Count;
            for (var i = 0; i < max; i++) {
                DrawActorBase armyPiece = actors[i];
                armyPiece.ActiveKeys.Clear();
                armyPiece.LastExecutedNode = null;
            }
            AI_Single.Battlefield.SetFightParameter(m_HiddenModeFightParam);
            ps.SetMissionPogress(1);
            yield return null;
        }

        ps.NewMission(0.3f);
        // The pools and both model managers are pruned against the pack list after
        // SetFightParameter, so they see this fight's m_PackList.
        PoolRegister.UnloadExceptScene(AI_Single.Battlefield);
        MFAModelManage.Single.RemoveNonexistent(AI_Single.Battlefield.m_PackList); 
        MonoEX.SingletonAuto<GIResourceManage>.Single.RemoveNonexistent(AI_Single.Battlefield.m_PackList);
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.4f);
        MemoryManage.GC();
        MemoryManage.ResourceGC();
        ps.SetMissionPogress(1);
        yield return null;

        BackgroundMusic = m_HiddenModeFightParam.Music;
        ps.NewMission(0.5f);
        // Music starts during loading and is stopped with 0.3 below. coOnTalkDone restarts it from
        // BackgroundMusic.
        MonoEX.SingletonAuto<BackgroundMusicManage>.Single.Play(BackgroundMusic, BackgroundMusic, 0, true);
        ps.SetMissionPogress(1);
        yield return null;

        //第3步,加载场景,loadassetbundle
        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#9", 0f))){
            ps.NewMission(0.60f);
            wnd_fight.Single.Show();
            ps.SetMissionPogress(1);
            yield return null;

            ps.NewMission(0.61f);
            wnd_scene.Single.Show();
            wnd_hbburst.Single.Show();
            ps.SetMissionPogress(1);
            yield return null;
            
            ps.NewMission(0.62f);
            // _Reset deactivated the camera object, so it is activated again before the scene
            // loads.
            YQ2CameraCtrl.Single.gameObject.SetActive(true);          // 显示镜头对象

            bool loadDone = false;
            // The load callback only sets loadDone, which the wait loop below polls.
            DP_FightScene.Load(m_HiddenModeFightParam.sceneID,AI_Single.Battlefield.m_PackList, () => { loadDone = true; });
            ps.SetMissionPogress(1);
            yield return null;
            //等待场景模型，开始界面加载(整个界面都与战斗地形有关，所以重制也一起重置了)
            ps.NewMission(0.67f);
            // The bar starts at 0.01 and then rises 0.1 per waiting frame (0.11, 0.21, …), capped
            // at 1.
            float loadjd = 0;
            loadjd += 0.01f;
            ps.SetMissionPogress(loadjd);
            // Waits until the fight, scene and burst windows are all initialised and the scene
            // load callback has fired.
            while (!wnd_fight.Single.IsInitd || !wnd_scene.Single.IsInitd || !wnd_hbburst.Single.IsInitd || !loadDone) {
                loadjd += 0.1f;
                if (loadjd > 1) { loadjd = 1; }
                ps.SetMissionPogress(loadjd);
                yield return null;
            }

            //河流树木摆放完，就可以开始组织兵力玩家了,某些摆放的数据跟高度有关
            ResetSceneScroll();
        }
        
        
        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#11", 0f))){
            ps.NewMission(0.68f);
            // Switches the camera manager to its LingYu mode once the scroll area matches the new
            // scene.
            CameraManage.SwitchToLingYu();
            ps.SetMissionPogress(1);
            yield return null;
            ps.NewMission(0.7f);
            MonoEX.SingletonAuto<BackgroundMusicManage>.Single.Stop(0.3f);
            ps.SetMissionPogress(1);
            yield return null;
        }
        
        
        ps.NewMission(0.9f);
        {
            int max = actors.Count;
            // The timeline is reset, and every key node of every actor is reset by walking its
            // linked list, before the actor is added back.
            DPTimeLine tl = AI_Single.Battlefield.DPTimeLine;
            tl.Reset();
            for (int i = 0; i < max; i++) {
                DrawActorBase armyPiece = actors[i];

                LinkList<DP_Key>.Node objNode = armyPiece.KeyList.Front;
                while (objNode != null) {
                    objNode.v.Reset();
                    objNode = objNode.next;
                }

                tl.AddActor(armyPiece);
            }
        }

        // Draws in mode FA528 with MaxTotalLostTime capped at 1.9. The loop waits until the draw
        // layer reaches that time, then the battlefield is paused and the cap is set to -1.
        DP_BattlefieldDraw.Single.ShownMode = DP_BattlefieldDraw.DrawMode.FA528;
        DP_BattlefieldDraw.Single.MaxTotalLostTime = 1.9f;
        while (DP_BattlefieldDraw.Single.TotalLostTime < 1.9f) {
            yield return null;
        }
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(true);
        DP_BattlefieldDraw.Single.MaxTotalLostTime = -1f;

        {
            // Same four idle frames as the other loaders. The bar rises 0.05 per frame and is
            // shown only while below 1, so once the value reaches about 1 it is no longer passed
            // on.
            int idlecs = 0;
            float loadjd = 0;
            do {
                if (!DP_BattlefieldDraw.Single.VisibleMode.SoldierModelsPending) { idlecs++; }
                loadjd += 0.05f;
                if (loadjd < 1) {
                    ps.SetMissionPogress(loadjd);
                }
                yield return null;
            } while (idlecs <= 3);
        }
        
        // The minimap is rendered after the scroll area and the models are ready.
        InitEagleEyeMap();
        // Set again here after OnFightEnd cleared it.
        YQ2CameraCtrl.Single.istuiguan = true;

        DP_FightScene.AmbientSound();
        //当战斗对方为NPC时，打完会马上播一次声音
        MonoEX.Singleton<Talk>.Single.StartTalk(() =>
        {
            ps.NewMission(1f);
            ps.SetMissionPogress(1);
        },()=> {
            if (talkRecall != null) {
                using (talkRecall) {
                    talkRecall.Call(null);
                }                
            } else {
                OnTalkDone();
            }
        });
    
    }

    /// <summary>
    /// Finds or creates "EagleEyeMapCamera" as an orthographic camera of size 1800. It looks
    /// straight down, renders only the Scenery layer on black and has depth 30. The camera is
    /// placed over the scroll area's centre at Horizon + 890. Each call takes one snapshot and
    /// passes it to the fight window's minimap with scale 1.65.
    /// </summary>
    static void InitEagleEyeMap() {
        GameObject ee = GameObject.Find("EagleEyeMapCamera");
        EagleEyeMapSnapshot snapShot;
        if (ee == null) {
            ee = MemoryManage.Create<GameObject>(new GameObject("EagleEyeMapCamera"));
            Camera camera = ee.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 1800f;
            camera.transform.rotation = Quaternion.Euler(90, 0, 0);
            camera.cullingMask = LayerMask.GetMask(new string[] { "Scenery" });
            camera.farClipPlane = 999999;
            camera.depth = 30;
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.backgroundColor = Color.black;
            camera.transform.localPosition = new Vector3(0, 1000, 0); //沿着Y轴推近到首次打开战斗界面的大小
            snapShot = ee.AddComponent<EagleEyeMapSnapshot>();
        } else {
            // An existing camera object is expected to carry the EagleEyeMapSnapshot added when it
            // was created.
            snapShot = ee.GetComponent<EagleEyeMapSnapshot>();
        }
        
        // Requires a root object named ScrollAreaLimiter, whose Area was set by ResetSceneScroll
        // earlier in the same load.
        var scrollLimiter = GameObject.Find("/ScrollAreaLimiter");
        ScrollAreaLimiter smallscrollLimiter = scrollLimiter.GetComponent<ScrollAreaLimiter>();
        ee.transform.position = MemoryManage.Create<Vector3>(new Vector3(smallscrollLimiter.Area.center.x, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon + 890, smallscrollLimiter.Area.center.z));
        //效率优化方法,只拍一次照片
        RenderTexture bg = snapShot.TakePictures();
        wnd_fight.Single.EagleEyeMap.SetBG(smallscrollLimiter.Area.center.x, smallscrollLimiter.Area.center.z, bg, 1.65f);
        wnd_fight.Single.EagleEyeMap.ImmediatelyApplyScale();
    }


    /// <summary>
    /// Normal fight loader with progress reported through evt_LoadingProgress. Unlike the stage
    /// loader, it starts the AI only after the scene, the windows and the scroll area are ready, at
    /// step 0.92. It pauses at once and leaves resuming to OnTalkDone.
    /// </summary>
    static private IEnumerator _coFightStart(FightParameter param,QKEvent talkRecall) {
        ProgressStatistical ps = MemoryManage.Create<ProgressStatistical>(new ProgressStatistical());
        ps.OnPogressChanged += delegate (float pogress)
        {
            if (evt_LoadingProgress != null) evt_LoadingProgress.Call(pogress);
        };

        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#1", 0f))){
            ps.NewMission(0.1f);
            float loadjd = 0;
            while (WndManage.Single.Doing)
            {
                loadjd += 0.1f;
                if (loadjd > 1)
                {
                    loadjd = 1;
                }
                ps.SetMissionPogress(loadjd);
                yield return null;
            }
            ps.SetMissionPogress(1);
            yield return null;
        }
        ps.NewMission(0.12f);
        WndManage.Single.DestroyHideWnds(); 
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.15f);
        // Resets the battlefield before the scene check below, so nothing from the previous fight
        // is left in DP_Battlefield.
        MonoEX.SingletonAuto<DP_Battlefield>.Single._Reset();
        ps.SetMissionPogress(1);
        yield return null;

        ps.NewMission(0.20f);
        // The scene is unloaded only when the ID changes; the same scene stays loaded.
        if (DP_FightScene.CurrSceneID != param.sceneID) {DP_FightScene.UnLoad();}
        ps.SetMissionPogress(1);
        yield return null;

        ps.NewMission(0.23f);
        SenceDefineInfo senceDefData = MonoEX.Singleton<SData_SenceDefine>.Single.Get((short)param.sceneID);
        FightGlobal.SCENE_CAMERA = MonoEX.Singleton<SData_MapData>.Single.Get((short)senceDefData.Camera);

        // The fight parameters must be set before pruning, because the pool and both managers read
        // m_PackList, which comes from them.
        AI_Single.Battlefield.SetFightParameter(param);
        PoolRegister.UnloadExceptScene(AI_Single.Battlefield);
        MFAModelManage.Single.RemoveNonexistent(AI_Single.Battlefield.m_PackList);
        MonoEX.SingletonAuto<GIResourceManage>.Single.RemoveNonexistent(AI_Single.Battlefield.m_PackList);
        ps.SetMissionPogress(1);
        yield return null;
        ps.NewMission(0.3f);
        MemoryManage.GC();
        MemoryManage.ResourceGC();
        ps.SetMissionPogress(1);
        yield return null;

        // Stored in the static field because coOnTalkDone plays it again after the talk.
        BackgroundMusic = param.Music;
        ps.NewMission(0.4f);
        ps.SetMissionPogress(1);
        yield return null;

        ps.NewMission(0.50f);
        MonoEX.SingletonAuto<BackgroundMusicManage>.Single.Play(BackgroundMusic, BackgroundMusic, 0, true);
        ps.SetMissionPogress(1);
        yield return null;

        //第3步,加载场景,loadassetbundle
        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#9", 0f))){
            ps.NewMission(0.60f);
            wnd_fight.Single.Show();
            ps.SetMissionPogress(1);
            yield return null;
            ps.NewMission(0.61f);
            wnd_scene.Single.Show();
            wnd_hbburst.Single.Show();
            ps.SetMissionPogress(1);
            yield return null;
            
            ps.NewMission(0.62f);
            YQ2CameraCtrl.Single.gameObject.SetActive(true);          // 显示镜头对象

            bool loadDone = false;
            DP_FightScene.Load(param.sceneID,AI_Single.Battlefield.m_PackList, () => { loadDone = true; });
            ps.SetMissionPogress(1);
            yield return null;
            //等待场景模型，开始界面加载(整个界面都与战斗地形有关，所以重制也一起重置了)
            ps.NewMission(0.88f);
            float loadjd = 0;
            loadjd += 0.01f;
            ps.SetMissionPogress(loadjd);
            // Waits for all three windows to finish initialising and for the scene load callback.
            while (!wnd_fight.Single.IsInitd || !wnd_scene.Single.IsInitd  || !wnd_hbburst.Single.IsInitd || !loadDone) {
                loadjd += 0.1f;
                if (loadjd > 1) { loadjd = 1; }
                ps.SetMissionPogress(loadjd);
                yield return null;
            }

            //河流树木摆放完，就可以开始组织兵力玩家了,某些摆放的数据跟高度有关
            ResetSceneScroll();
        }
        
        
        using (MemoryManage.Create<CodeTime>(new CodeTime("coFightStart#11", 0f))){
            ps.NewMission(0.90f);
            CameraManage.SwitchToLingYu();
            ps.SetMissionPogress(1);
            yield return null;

            ps.NewMission(0.92f);
            // The AI starts only after the camera has switched, and the battlefield is paused
            // right after the music stops.
            AI_Single.Battlefield.StartFight();
            ps.SetMissionPogress(1);
            yield return null;
            ps.NewMission(0.93f);
            MonoEX.SingletonAuto<BackgroundMusicManage>.Single.Stop(0.3f);
            ps.SetMissionPogress(1);
            yield return null;
        }
        
        
        ps.NewMission(0.94f);
        // Paused at once so the battle does not run during the talk. coOnTalkDone or the stage
        // branch calls Play.
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(true);
        {
            int idlecs = 0;
            float loadjd = 0;
            do {
                // The loop needs four frames without pending soldier models; the bar rises 0.05
                // per frame while below 1.
                if (!DP_BattlefieldDraw.Single.VisibleMode.SoldierModelsPending) { idlecs++; }
                loadjd += 0.05f;
                if (loadjd < 1) {
                    ps.SetMissionPogress(loadjd);
                }
                yield return null;
            } while (idlecs <= 3);
        }
        
        InitEagleEyeMap();
        YQ2CameraCtrl.Single.istuiguan = true;

        // Ambient sound starts before the talk, while the battlefield is paused.
        DP_FightScene.AmbientSound();
        //当战斗对方为NPC时，打完会马上播一次声音
        MonoEX.Singleton<Talk>.Single.StartTalk(() =>
        {
            ps.NewMission(1f);
            ps.SetMissionPogress(1);
        }, () =>{
            if (talkRecall != null) {
                using (talkRecall) {
                    talkRecall.Call(null);
                }                
            } else {
                OnTalkDone();
            }
        });
    }

    /// <summary>
    /// 重置地图滚动的范围
    /// </summary>
    static void ResetSceneScroll() {
        // Centres both limiter boxes on the configured camera range. For example, Xmin -1000 and
        // Xmax 3000 give rangex 2000 and midx 1000. Area uses those extents with y centre 300 and
        // y extent 4000. SoftArea widens x by 8.66 terrain cell lengths and z by 5 row spacings.
        var go = GameObject.Find("/ScrollAreaLimiter");
        ScrollAreaLimiter limiter = go.GetComponent<ScrollAreaLimiter>();
        float minx = FightGlobal.SCENE_CAMERA.FreeCameraXmin;        //配置的地图滚动范围
        float maxx = FightGlobal.SCENE_CAMERA.FreeCameraXmax;
        float minz = FightGlobal.SCENE_CAMERA.FreeCameraZmin;
        float maxz = FightGlobal.SCENE_CAMERA.FreeCameraZmax;
        float rangex = (maxx - minx) / 2;   //滚动范围
        float rangez = (maxz - minz) / 2;
        float midx = minx + rangex;         //中心点
        float midz = minz + rangez;
        limiter.Area.center = MemoryManage.Create<Vector3>(new Vector3(midx, 300, midz)); 
        limiter.Area.extents = MemoryManage.Create<Vector3>(new Vector3(rangex, 4000, rangez));
        limiter.SoftArea.center = MemoryManage.Create<Vector3>(new Vector3(midx, 300, midz));
        limiter.SoftArea.extents = MemoryManage.Create<Vector3>(new Vector3(rangex + 8.66f * MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang, 4000, rangez + 5 * BaseMap.RowSpacing));
    }
    
    /// <summary>
    /// Acts only while loading. It runs OnTalkDone, the usual way a Lua completion callback
    /// finishes the start, and returns 0.
    /// </summary>
    static public int Charge() {
        if (!FightLoading) return 0;
        OnTalkDone();return 0;
    }
    #endregion

    #region 技能界面重载
    static public void SBCharge()
    {
        // Each of these skill methods and button properties forwards straight to the wnd_fight
        // member of the same name.
        wnd_fight.Single.SBCharge();
    }

    static public void HeroCharge()
    {
        wnd_fight.Single.HeroCharge();
    }
    
    static public void HeroStop() {
        wnd_fight.Single.HeroStop();
    }
    
    static public void SBStop() {
        wnd_fight.Single.SBStop();
    }

    static public void AllCharge()
    {
        wnd_fight.Single.AllCharge();
    }

    static public void AllStop()
    {
        wnd_fight.Single.AllStop();
    }

    static public GameObject AllStopBtn
    {
        get { return wnd_fight.Single.AllStopBtn; }
    }
    static public GameObject AllChargeBtn
    {
        get { return wnd_fight.Single.AllChargeBtn; }
    }

    static public GameObject SBStopBtn
    {
        get { return wnd_fight.Single.SBStopBtn; }
    }
    static public GameObject HeroStopBtn
    {
        get { return wnd_fight.Single.HeroStopBtn; }
    }

    static public GameObject HeroChargeBtn
    {
        get { return wnd_fight.Single.HeroChargeBtn; }
    }
    static public GameObject SBChargeBtn
    {
        get { return wnd_fight.Single.SBChargeBtn; }
    }


    
    #endregion

    #region 剧情控制
    /// <summary>
    /// Does nothing once loading has ended. Stages resume at once, push the live command, show the
    /// command panel, raise FirstTouchScene and clear FightLoading. Fights run coOnTalkDone, which
    /// does the same after the opening effects.
    /// </summary>
    static public void OnTalkDone() {
        if (!FightLoading) return;
        if (IsStage) {
            MonoEX.SingletonAuto<DP_Battlefield>.Single.Play();
            var action = MemoryManage.Create<AI_Cmd_FightLive2>(new AI_Cmd_FightLive2());
            MelneLor.DP_BattlefieldDraw.Single.PushAICmd(action,false);
            wnd_fight.Single.ShowCmdPanel();
            FightEventHub.RaiseFirstTouchScene();
            FightLoading = false;
        } else {
            GameCoroutine.StartCoroutine(coOnTalkDone());
        }
    }
    /// <summary>
    /// Resumes the battlefield and plays the show animation. It then runs the optional leader voice
    /// effect and the optional opening drum, restarts the music with 0.3 and waits for window
    /// transitions. Only then does it destroy hidden windows, push the live command, show the
    /// command panel and re-apply auto fight. FightLoading is cleared last.
    /// </summary>
    static private IEnumerator coOnTalkDone() {
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Play();
        wnd_fight.Single.PlayShowAnimation();

        //战前下令攻击技能
        if (MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianRoleAudioFxObj != null) {
            YQ2AudioFx fx = DP_BattlefieldDraw.Single.VisibleMode.CreateAudioFx(MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianRoleAudioFxObj.ID, 0f, 1f, 0f);
            fx.ReStart();
            float t = MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianRoleAudioFxObj.LiveTime;
            // A LiveTime above 100 is treated as 3 seconds; 150, for example, waits 3 seconds and
            // logs a warning.
            if(t > 100) {
                t = 3f;
                CLog.LogWarning("ZhanqianRoleAudioFx 时间过大，自动设置为3秒 ");
            }
            // Waits frame by frame, subtracting Time.deltaTime, so pause or time scale changes
            // affect the wait.
            while (t > 0) {
                yield return null;
                t -= Time.deltaTime;
            }

            if (fx != null) {
                UnityEngine.Object.DestroyImmediate(fx.gameObject);
            }
        }

        //开场鼓声(非必须)
        if (MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianAllAudioFxObj != null) {
            var ArmySquareList = AI_Single.Battlefield.m_ArmySquareList;
            FightGrid heroSoundGrid = null;
            int len2 = ArmySquareList.Count;
            for (int i = 0; i < len2; i++) {
                ArmySquare armysq = ArmySquareList[i];
                // Only attacker squares with a Hero are considered. Among them the grid with the
                // largest X wins, and on a tie the first one found is kept.
                if (armysq.Flag != ArmyFlag.Attacker || armysq.Hero == null) { continue; }
                FightGrid tempArmy = armysq.Hero.GetOwnerGrid();
                if (heroSoundGrid == null) {
                    heroSoundGrid = tempArmy;
                } else if(tempArmy.X > heroSoundGrid.X) {
                    heroSoundGrid = tempArmy;
                }
            }
            GameObject zhanqianSoundObj = null;
            if (heroSoundGrid != null) {
                YQ2AudioFx fx2 = DP_BattlefieldDraw.Single.VisibleMode.CreateAudioFx(MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianAllAudioFxObj.ID, 0f, 1f, 0f);
                fx2.gameObject.transform.position = MemoryManage.Create<Vector3>(new Vector3(heroSoundGrid.X, 12f, heroSoundGrid.Z));
                fx2.ReStart();
                zhanqianSoundObj = fx2.gameObject;
            }

            // The drum waits KaichangGushengTime and is destroyed LiveTime after that wait. With
            // no qualifying hero nothing is created and there is no wait.
            if(zhanqianSoundObj != null) {
                float t = MonoEX.Singleton<SData_FightKeyValue>.Single.KaichangGushengTime;
                while (t > 0) {
                    yield return null;
                    t -= Time.deltaTime;
                }
                GameObject.Destroy(zhanqianSoundObj, MonoEX.Singleton<SData_FightKeyValue>.Single.ZhanqianAllAudioFxObj.LiveTime);
            }
        }

        //等待第一次战斗描转摄镜头动作完成
        MonoEX.SingletonAuto<BackgroundMusicManage>.Single.Play(BackgroundMusic, BackgroundMusic,0.3f);
        // Live play begins only after window transitions have finished.
        while (WndManage.Single.Doing) {
            yield return null;
        }
        WndManage.Single.DestroyHideWnds();
        AI_Cmd_FightLive2 aicmd = MemoryManage.Create<AI_Cmd_FightLive2>(new AI_Cmd_FightLive2());
        MelneLor.DP_BattlefieldDraw.Single.PushAICmd(aicmd,false);
        wnd_fight.Single.ShowCmdPanel();
        // Calls SetAutoFight(true) when the window flag is already set, so the window's auto-fight
        // setup runs for the new fight.
        if (wnd_fight.Single.isAutoFight) {
            wnd_fight.Single.SetAutoFight(true);
        }
        FightEventHub.RaiseFirstTouchScene();
        FightLoading = false;
    }
    #endregion

    #region NPC事件，主界面显示
    /// <summary>
    /// Counts DoNpcEvent calls; every start resets it to 0.
    /// </summary>
    static private int m_CurrFightNpcEventNum = 0;
    static public int CurrFightNpcEventNum { get { return m_CurrFightNpcEventNum; } }

    /// <summary>
    /// Set from the fight parameter's NpcEvents count when a fight starts or stage parameters are
    /// applied; the fast stage path in StartStage leaves it unchanged.
    /// </summary>
    static private int m_MaxFightNpcEventNum = 0;
    static public int MaxFightNpcEventNum { get { return m_MaxFightNpcEventNum; } }
    #endregion
}
