/*
 * Runs a data-driven tutorial flow. Each lesson step is keyed by a big ID and a sub ID and read
 * from SData_LessonData, and most live step state sits in LessonCondition.Single. Progress is two
 * numbers: a 64-bit mask of finished big IDs, and a current position packed as bigID*1000+subID.
 * RequestLMData loads both from the server, and SaveLesson writes them back with local cookies.
 * Game events (window open and close, button presses, scene clicks, fights, camera touches, hero
 * deaths, story closes) reach NotifyLessonBegin, SendBtnEvt or the jump logic in SetGKWin and
 * JuQingClose. From there they pick a step, set its state and queue a Lesson_ID runner, which
 * Update steps one at a time. isSkip, IsSkipAndFinish and CheckIsFinish decide when a step is done
 * or jumps ahead, recording the target in SkipLessonInfo. Awake must run before any static
 * accessor, and Start wires the event sources.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using static QKSDK.SDKCommand;

/// <summary>
/// Single is filled in Awake, and the static helpers such as GetCurLesson and EvtLessonStart
/// dereference Single, so calling them before Awake has run throws instead of returning null.
/// </summary>
public class QY2LessonManager : MonoBehaviour {
    private static QKEvent evt_LessonInfo = new QKEvent ();
    /// <summary>
    /// Static events shared by every caller. The OnXxx methods fire them, and the matching EvtXxx
    /// accessors lazily recreate any that were nulled, so subscribers and firers always reach the
    /// same object.
    /// </summary>
    private static QKEvent evt_BeginDuiHua = new QKEvent();
    private static QKEvent evt_EnterState = new QKEvent();
    private static QKEvent evt_LessonFinish = new QKEvent();
    private static QKEvent evt_CalcSkipInfo = new QKEvent();
    private static QKEvent evt_CalcFinishInfo = new QKEvent();

	/// <summary>
	/// Window names looked up through WndManage. TouchWndName hosts the gesture, mask and close
	/// widgets, TipWndName hosts the tip bubble, and m_maskBg is a widget path inside the touch
	/// window.
	/// </summary>
	public string TouchWndName = "ui_touchtips";
	public string TipWndName = "ui_tongyong_tips";
	public string m_maskBg = "maskbg";
	public string WndName {
		get {
			return TouchWndName;
		}
	}
	public string TipWName {
		get {
			return TipWndName;
		}
	}
	public string fightWndName = "ui_fight";
	/// <summary>
	/// Connection state. It is None while waiting for the server's progress reply, LoginGet once a
	/// reply succeeded, and Stop_AllLesson after SetClose(true). IsClose reads it to gate Update,
	/// StartLesson, NotifyLessonBegin and the click checks.
	/// </summary>
	private ELM_Connect_State m_isConState;
	/// <summary>
	/// Bit (id-1) is set when big lesson id is finished. Example: ids 1 and 3 finished gives binary
	/// 101, which is 5.
	/// </summary>
	private long m_FinishID;
	/// <summary>
	/// Packs the current position as bigID*DIVIDE+subID. Example: big 12, sub 3 is stored as 12003.
	/// </summary>
	private long m_CurID;
    private SharpEventCallback m_wndOpenCallBack;
    private SharpEventCallback m_wndCloseCallBack;
    private SharpEventCallback m_FightShowCallBack;
	private SharpEventCallback m_ClickModelCallBack;
    /// <summary>
    /// Handle of the running coLessonBegin coroutine, kept so LessonEnd can stop a half-played step
    /// before the next one begins.
    /// </summary>
    private Coroutine m_beginCor;
	/// <summary>
	/// Order matters: SetLessonMask reads entries 1 and 2 directly by index, while WndOpenCallBack
	/// hooks all three.
	/// </summary>
	public string[] CloseBtnName = {"closebtn", "bg_obj/mask", "bg_obj/bg_collider"};
	
	public bool IsClose {
		get {
			if (m_isConState == ELM_Connect_State.Stop_AllLesson) {
				return true;
			}
			return false;
		}
	}
    /// <summary>
    /// Set by WaitSendBack when a save reply failed or echoed different values. Update then calls
    /// SaveLMData again every frame until a reply matches.
    /// </summary>
    private bool isSend = false;
    /// <summary>
    /// The camera controller may not exist yet when Start runs, so Update keeps checking and
    /// subscribes exactly once, then sets this flag.
    /// </summary>
    private bool isCamEvt = false;
    /// <summary>
    /// True between ui_prefight opening and closing, as tracked by WndOpenCallBack and
    /// WndCloseCallBack.
    /// </summary>
    private bool isLoading = false;
    public int isCloseLesson;
	public QKEvent evt_LessonStart = MemoryManage.Create<QKEvent>(new QKEvent ());

	/// <summary>
	/// Button and scene-object bindings built by InitLesson from unfinished lessons.
	/// WndOpenCallBack and CheckBtnEvt attach UI handlers from them, and RefreshBtnEvt drops
	/// entries whose big ID has since finished.
	/// </summary>
	public List<LMButtonEvt> btnEvts = MemoryManage.Create<List<LMButtonEvt>> (new List<LMButtonEvt>());
	public Dictionary<LessonInfo, bool> lessonStateDict = MemoryManage.Create<Dictionary<LessonInfo, bool>> (new Dictionary<LessonInfo, bool> ());
    /// <summary>
    /// Queue of step runners. Update advances only element 0, so a newly started lesson waits until
    /// the older head is removed.
    /// </summary>
    private List<Lesson_ID> m_runningLessons = MemoryManage.Create<List<Lesson_ID>> (new List<Lesson_ID>());

	/// <summary>
	/// Goes through Single, so it needs an instance that has passed Awake.
	/// </summary>
	public static LessonInfo GetCurLesson() {
		return Single.CurLInfo;

	}
    /// <summary>
    /// Subscribed to LMEvent.OnBeginDuiHua in Start, so lesson-system events are rebroadcast on the
    /// static event that outside code obtains through EvtDuiHua.
    /// </summary>
    public static void OnBeginDuiHua(LessonInfo result)
    {
        if (evt_BeginDuiHua != null)
        {
            evt_BeginDuiHua.Call(result);
        }
    }

    public static void OnEnterState(LessonInfo result)
    {
        if (evt_EnterState != null)
        {
            evt_EnterState.Call(result);
        }
    }

    public static void OnLessonFinish(LessonInfo result)
    { 
        if (evt_LessonFinish != null)
        {
            evt_LessonFinish.Call(result);
        }
    }

    /// <summary>
    /// Fired synchronously from isSkip for LuaSkipType rules. Subscribers must set
    /// LuaLessonSkipInfo.Single.IsSkip before returning, because isSkip reads it right after this
    /// call.
    /// </summary>
    public static void OnCalcSkipInfo(LessonInfo result)
    {
        if (evt_CalcSkipInfo != null)
        {
            evt_CalcSkipInfo.Call(result);
        }
    }

    /// <summary>
    /// Fired synchronously from CheckLessonLoop. Subscribers report through
    /// LuaLessonFinishInfo.Single.IsFinish and IsLoop, which are reset just before the call.
    /// </summary>
    public static void OnCalcFinishInfo(LessonInfo result)
    {
        if (evt_CalcFinishInfo != null)
        {
            evt_CalcFinishInfo.Call(result);
        }
    }

    public static QKEvent OnClick()
    {
        return evt_LessonInfo;
    }

    /// <summary>
    /// Unlike the static events, this one lives on the instance and is recreated on demand, so it
    /// too needs Single to exist.
    /// </summary>
    public static QKEvent EvtLessonStart()
    {
        if (Single.evt_LessonStart == null)
        {
            Single.evt_LessonStart = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return Single.evt_LessonStart;
    }

    public static QKEvent EvtDuiHua()
    {
        if (evt_BeginDuiHua == null)
        {
            evt_BeginDuiHua = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_BeginDuiHua;
    }

    public static QKEvent EvtEnterState()
    {
        if (evt_EnterState == null)
        {
            evt_EnterState = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_EnterState;
    }

    public static QKEvent EvtLessonFinish()
    {
        if (evt_LessonFinish == null)
        {
            evt_LessonFinish = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_LessonFinish;
    }

    public static QKEvent EvtCalcSkipInfo()
    {
        if (evt_CalcSkipInfo == null)
        {
            evt_CalcSkipInfo = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_CalcSkipInfo;
    }

    public static QKEvent EvtCalcFinishInfo()
    {
        if (evt_CalcFinishInfo == null)
        {
            evt_CalcFinishInfo = MemoryManage.Create<QKEvent>(new QKEvent());
        }
        return evt_CalcFinishInfo;
    }

	/// <summary>
	/// Publishes the instance first so every later Start or Update can reach it through Single.
	/// </summary>
	void Awake() {
		m_inst = this;
        m_runningLessons = MemoryManage.Create<List<Lesson_ID>>(new List<Lesson_ID>());
        // Clears any special-object hook on the UI camera so a click redirection set earlier does
        // not carry over into this instance.
        UICamera.SpecialObj = null;
        UICamera.FunName = string.Empty;
	}

	private static QY2LessonManager m_inst = null;
	
	/// <summary>
	/// Hooks the manager into the lesson, fight, window and click event sources. The window
	/// callbacks are wrapped in SharpEventCallback fields so OnDestroy can pass the same objects to
	/// RemoveCallback.
	/// </summary>
	void Start() {
		LMEvent.OnLessonEvent += LessonEvtFun.OnLessonEvent;
		LMEvent.OnColliderBegin += OnColliderBuilding;

        MelneLor.FightEventHub.OnShoudongActive += OnShoudongActive;
        MelneLor.FightEventHub.OnFirstTouchScene += OnFirstTouchScene;
        m_wndOpenCallBack = MemoryManage.Create<SharpEventCallback>(new SharpEventCallback(new SharpEventCallback.CB_CallBack(WndOpenCallBack)));
		WndManage.Single.OnWndOpen.AddCallback(m_wndOpenCallBack);
        m_wndCloseCallBack = MemoryManage.Create<SharpEventCallback>(new SharpEventCallback(new SharpEventCallback.CB_CallBack(WndCloseCallBack)));
		WndManage.Single.OnWndClose.AddCallback(m_wndCloseCallBack);
        MelneLor.FightEventHub.OnHeroDie += OnHeroDie;

        LMEvent.OnCityMapLoadFinish += OnCityMapLoadFinish;
        m_ClickModelCallBack = MemoryManage.Create<SharpEventCallback>(new SharpEventCallback(new SharpEventCallback.CB_CallBack(OnClickBuilding)));
        ColliderTrigger.OnClickModel.AddCallback(m_ClickModelCallBack);
        LMEvent.OnBeginDuiHua += OnBeginDuiHua;
        LMEvent.OnEnterState += OnEnterState;
        LMEvent.OnLessonFinish += OnLessonFinish;
        LMEvent.OnDragEnd += OnDragEnds;

        MelneLor.FightEventHub.OnStartCharge += OnStartCharge;
        MelneLor.FightEventHub.OnFightEnd += OnFightEnd;
	
	}

    void Update()
    {
        // A value of -1 means the step timer is stopped. LessonBegin sets it to 0, and
        // CheckIsFinish compares it for timed steps. Unscaled time keeps it independent of fight
        // speed-up or pause.
        if (LessonCondition.Single.m_duringTime > -1f)
        {
            LessonCondition.Single.m_duringTime += Time.unscaledDeltaTime;
        }
        // Late subscription, because the camera controller may be created after this component
        // starts.
        if (!isCamEvt)
        {
            if (YQ2CameraCtrl.Single != null)
            {
                YQ2CameraCtrl.Single.OnUserTouch += OnCameraUserTouch;
                YQ2CameraCtrl.Single.OnUserTouchLesson += OnCameraUserTouchLesson;
                isCamEvt = true;
            }
        }
        // Retries a save that WaitSendBack flagged. This runs even when closed, so progress
        // written by SendCloseToSer still gets through.
        if (isSend)
        {
            SaveLMData();
        }
        // When the tutorial is closed the runners are not advanced. StopAllLesson has already
        // emptied the queue in that case.
        if (IsClose)
        {
            return;
        }
        // Removal is collected first and applied after the step, so End runs on a runner that is
        // no longer in the queue.
        removeList.Clear();
        if (m_runningLessons.Count > 0)
        {
            m_runningLessons[0].Update();
            // A runner finishes when its enumerator is exhausted or its Step was set to -1.
            // StartLesson sets -1 on older runners, and StopAllLesson sets it on all of them.
            if (!m_runningLessons[0].Runner.MoveNext() || m_runningLessons[0].Step == -1)
            {
                removeList.Add(m_runningLessons[0]);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            m_runningLessons.Remove(removeList[i]);
            removeList[i].End();
        }

    }

    private List<Lesson_ID> removeList = MemoryManage.Create<List<Lesson_ID>>(new List<Lesson_ID>());

    public QY2LessonManager()
    {
    }

    public static QY2LessonManager Single
    {
        get
        {
            return m_inst;
        }
    }

    /// <summary>
    /// Jump target used by SetLessonSkip: a step with a big ID below LuaSkipBigID that can no
    /// longer be completed jumps to (LuaSkipBigID, LuaSkipSubID), with every earlier big ID marked
    /// finished.
    /// </summary>
    public int LuaSkipBigID = 21;

    public int LuaSkipSubID = 1;

    public int all_bigID = 2;

    public int all_subID = 1;

    /// <summary>
    /// Decides whether step li should be skipped. It walks li.skips in order, and the first rule
    /// whose condition holds fetches its target through GetSkipID, stores it with
    /// SkipLessonInfo.SetSkipInfo and returns BigID or SubID. Several rules return SubID when the
    /// target shares li's big ID and BigID otherwise. If no rule fires, the outcome comes from
    /// whatever SkipLessonInfo already holds, so jumps recorded earlier by SetGKWin, JuQingClose or
    /// SendBtnEvt surface here.
    /// </summary>
    public ELMSkip_Lvl isSkip(LessonInfo li)
    {
        if (li == null)
        {
            return ELMSkip_Lvl.None;
        }
        // A big ID that is already finished is always skipped as a whole, before any rule is read.
        if (GetIDIsFinish(li.ID))
        {
            return ELMSkip_Lvl.BigID;
        }
        // Cleared before the loop so that only a LuaSkipType rule, through OnCalcSkipInfo during
        // this call, can set it.
        LuaLessonSkipInfo.Single.IsSkip = false;
        for (int i = 0; i < li.skips.Count; i++)
        {
            if (li.skips[i].skipType == ELMSkip_Type.Wuju)
            {
                // Wuju rule: an empty description defaults the threshold to 10. Example: with
                // skipDesc "5" and HasEquips() returning 6, the rule fires. isHaveWuJu fires it
                // regardless of the count.
                int num = (!(li.skips[i].skipDesc == string.Empty)) ? int.Parse(li.skips[i].skipDesc) : 10;
                if (LessonCondition.Single.isHaveWuJu || LessonCondition.Single.HasEquips() >= num)
                {
                    int num2 = -1;
                    int num3 = -1;
                    li.GetSkipID(li.skips[i].skipType, out num2, out num3);

                    LessonInfo li2 = MonoEX.Singleton<SData_LessonData>.Single.Get(num2, num3);
                    SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.BigID, num2, num3);
                    return ELMSkip_Lvl.BigID;
                }
            }
            else if (li.skips[i].skipType == ELMSkip_Type.OpenCloud)
            {
                // OpenCloud rule: fires once the cloud count has reached the number in skipDesc,
                // for example Cloud 3 against "3".
                if (LessonCondition.Single.Cloud >= int.Parse(li.skips[i].skipDesc))
                {
                    int num4 = -1;
                    int num5 = -1;
                    li.GetSkipID(li.skips[i].skipType, out num4, out num5);

                    LessonInfo li3 = MonoEX.Singleton<SData_LessonData>.Single.Get(num4, num5);
                    SkipLessonInfo.Single.SetSkipInfo(li3, ELMSkip_Lvl.BigID, num4, num5);
                    return ELMSkip_Lvl.BigID;
                }
            }
            else
            {
                // ZhaoMu rules are passed over, so later rules in the list still get checked.
                if (li.skips[i].skipType == ELMSkip_Type.ZhaoMu)
                {
                    continue;
                }
                if (li.skips[i].skipType == ELMSkip_Type.WJZhenPos)
                {
                    if (LessonCondition.Single.checkWJZhenPos(li))
                    {
                        int num6 = -1;
                        int num7 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num6, out num7);

                        LessonInfo li4 = MonoEX.Singleton<SData_LessonData>.Single.Get(num6, num7);
                        SkipLessonInfo.Single.SetSkipInfo(li4, ELMSkip_Lvl.SubID, num6, num7);
                        return ELMSkip_Lvl.SubID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.WJHuHuan)
                {
                    if (LessonCondition.Single.checkWJHuHuan(li))
                    {
                        int num8 = -1;
                        int num9 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num8, out num9);

                        LessonInfo li5 = MonoEX.Singleton<SData_LessonData>.Single.Get(num8, num9);
                        SkipLessonInfo.Single.SetSkipInfo(li5, ELMSkip_Lvl.SubID, num8, num9);
                        return ELMSkip_Lvl.SubID;
                    }
                    continue;
                }

                else if (li.skips[i].skipType == ELMSkip_Type.DragWJKaZu)
                {
                    if ((int)LessonCondition.Single.checkDragWJKaZu(li) != 0)
                    {
                        int num10 = -1;
                        int num11 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num10, out num11);

                        LessonInfo li6 = MonoEX.Singleton<SData_LessonData>.Single.Get(num10, num11);
                        SkipLessonInfo.Single.SetSkipInfo(li6, ELMSkip_Lvl.SubID, num10, num11);
                        return ELMSkip_Lvl.SubID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.CameraZ)
                {
                    // CameraZ rule: looks up the map content under this object and fires when its
                    // local z is at or below skipDesc. Example: desc "-20" with z -25 fires. If
                    // the child is missing, the rule is passed over.
                    Transform mp = GameObjectExtension.FindChild(gameObject.transform,"rotateControl/map/content");
                    if (mp != null)
                    {
                        if (mp.localPosition.z <= int.Parse(li.skips[i].skipDesc))
                        {
                            int num12 = -1;
                            int num13 = -1;
                            li.GetSkipID(li.skips[i].skipType, out num12, out num13);

                            LessonInfo li7 = MonoEX.Singleton<SData_LessonData>.Single.Get(num12, num13);
                            SkipLessonInfo.Single.SetSkipInfo(li7, ELMSkip_Lvl.SubID, num12, num13);

                            return ELMSkip_Lvl.SubID;

                        }
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.IsHasSp)
                {
                    // IsHasSp rule: the description must be "stareId|spId", at least three
                    // characters long. Unlike most rules, it fires when the pair is absent,
                    // malformed or not owned. Example: "3|7" fires when HasSp(3, 7) is false.
                    int stareId = -1;
                    int spid = -1;
                    if (li.skips[i].skipDesc.Length >= 3)
                    {
                        List<string> list = MemoryManage.Create<List<string>>(new List<string>());
                        ParseToken(li.skips[i].skipDesc, "|", list);
                        if (list.Count == 2)
                        {
                            stareId = int.Parse(list[0]);
                            spid = int.Parse(list[1]);
                        }
                    }

                    if ((stareId == -1) || (spid == -1) || !LessonCondition.Single.HasSp(stareId, spid))
                    {
                        int num14 = -1;
                        int num15 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num14, out num15);

                        LessonInfo li8 = MonoEX.Singleton<SData_LessonData>.Single.Get(num14, num15);
                        SkipLessonInfo.Single.SetSkipInfo(li8, ELMSkip_Lvl.BigID, num14, num15);
                        return ELMSkip_Lvl.BigID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.IsHasHero)
                {
                    // IsHasHero rule: when GetSkipID's target is missing, the rule does nothing
                    // and the loop continues. Otherwise the level depends on whether the target
                    // keeps li's big ID.
                    if (LessonCondition.Single.HasHero(int.Parse(li.skips[i].skipDesc)))
                    {

                        int num16 = -1;
                        int num17 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num16, out num17);

                        LessonInfo li9 = MonoEX.Singleton<SData_LessonData>.Single.Get(num16, num17);
                        if (li9 != null)
                        {
                            if (li.ID == li9.ID)
                            {
                                SkipLessonInfo.Single.SetSkipInfo(li9, ELMSkip_Lvl.SubID, num16, num17);
                                return ELMSkip_Lvl.SubID;
                            }
                            SkipLessonInfo.Single.SetSkipInfo(li9, ELMSkip_Lvl.BigID, num16, num17);
                            return ELMSkip_Lvl.BigID;
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.NotHasHero)
                {
                    if (!LessonCondition.Single.HasHero(int.Parse(li.skips[i].skipDesc)))
                    {
                        int num18 = -1;
                        int num19 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num18, out num19);

                        LessonInfo li10 = MonoEX.Singleton<SData_LessonData>.Single.Get(num18, num19);
                        if (li10 != null)
                        {
                            if (li.ID == li10.ID)
                            {
                                SkipLessonInfo.Single.SetSkipInfo(li10, ELMSkip_Lvl.SubID, num18, num19);
                                return ELMSkip_Lvl.SubID;
                            }
                            SkipLessonInfo.Single.SetSkipInfo(li10, ELMSkip_Lvl.BigID, num18, num19);
                            return ELMSkip_Lvl.BigID;
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.GKPass)
                {
                    // GKPass rule: when the step also carries a LevelSuccess rule, passing the
                    // stage is not enough, and li's own big ID must already be finished too.
                    LM_Skip lmSkip = li.GetLM_Skip(ELMSkip_Type.LevelSuccess);
                    if (lmSkip != null)
                    {
                        if (LessonCondition.Single.IsGKPass(int.Parse(li.skips[i].skipDesc)) && GetIDIsFinish(li.ID))
                        {

                            int num20 = -1;
                            int num21 = -1;
                            li.GetSkipID(li.skips[i].skipType, out num20, out num21);

                            LessonInfo li11 = MonoEX.Singleton<SData_LessonData>.Single.Get(num20, num21);
                            SkipLessonInfo.Single.SetSkipInfo(li11, ELMSkip_Lvl.BigID, num20, num21);
                            return ELMSkip_Lvl.BigID;
                        }
                    }
                    else if (LessonCondition.Single.IsGKPass(int.Parse(li.skips[i].skipDesc)))
                    {
                        int num20 = -1;
                        int num21 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num20, out num21);

                        LessonInfo li11 = MonoEX.Singleton<SData_LessonData>.Single.Get(num20, num21);
                        SkipLessonInfo.Single.SetSkipInfo(li11, ELMSkip_Lvl.BigID, num20, num21);
                        return ELMSkip_Lvl.BigID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.ShouCiReward)
                {
                    if (!LessonCondition.Single.HasShouCiReward(li.skips[i].skipDesc))
                    {
                        int num22 = -1;
                        int num23 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num22, out num23);

                        LessonInfo li12 = MonoEX.Singleton<SData_LessonData>.Single.Get(num22, num23);
                        if (num22 == li.ID)
                        {
                            SkipLessonInfo.Single.SetSkipInfo(li12, ELMSkip_Lvl.SubID, num22, num23);
                            return ELMSkip_Lvl.SubID;
                        }
                        SkipLessonInfo.Single.SetSkipInfo(li12, ELMSkip_Lvl.BigID, num22, num23);
                        return ELMSkip_Lvl.BigID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.LongPressSkill)
                {
                    // LongPressSkill only acts with description "1". It fires after
                    // AddBtnBoolDelegate recorded a release (IsLongPressUp 2) on the button named
                    // by this step's Operation3rd.
                    if (li.skips[i].skipDesc == "1")
                    {
                        if (LessonCondition.Single.IsLongPressUp == 2 && LessonCondition.Single.LongPressBtnName == li.Operation3rd)
                        {

                            int num24 = -1;
                            int num25 = -1;
                            li.GetSkipID(ELMSkip_Type.LongPressSkill, out num24, out num25);

                            LessonInfo li13 = MonoEX.Singleton<SData_LessonData>.Single.Get(num24, num25);
                            SkipLessonInfo.Single.SetSkipInfo(li13, ELMSkip_Lvl.SubID, num24, num25);
                            return ELMSkip_Lvl.SubID;
                        }
                        continue;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.LevelSuccess)
                {
                    // LevelSuccess rule: the step must be stage-triggered (EventTrigger1 2) for
                    // the stage just played, the character level must have risen since
                    // SetGuanQiaID or SetGKWin snapshotted oldCharLvl, and CurScene must report
                    // -1. The target is stored as StartBigSubID, but the caller is told SubID.
                    if ((li.EventTrigger1 == 2) && (int.Parse(li.EventTrigger2) == LessonCondition.Single.guanQiaID) && (LessonCondition.Single.oldCharLvl < LessonCondition.Single.charLvl) && (CityMapManager.Single.CurScene() == -1))
                    {
                        int num26 = -1;
                        int num27 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num26, out num27);

                        LessonInfo li14 = MonoEX.Singleton<SData_LessonData>.Single.Get(num26, num27);
                        SkipLessonInfo.Single.SetSkipInfo(li14, ELMSkip_Lvl.StartBigSubID, num26, num27);
                        return ELMSkip_Lvl.SubID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.RandomEvt)
                {
                    // RandomEvt rule fires while the random event in the description is absent.
                    // Example: a target big ID of 9 for a step in lesson 8 gives BigID, and a
                    // target in lesson 8 gives SubID.
                    if (!LessonCondition.Single.HasRandomEvt(li.skips[i].skipDesc))
                    {
                        int num28 = -1;
                        int num29 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num28, out num29);

                        LessonInfo li15 = MonoEX.Singleton<SData_LessonData>.Single.Get(num28, num29);
                        if (li.ID != num28)
                        {
                            SkipLessonInfo.Single.SetSkipInfo(li15, ELMSkip_Lvl.BigID, num28, num29);
                            return ELMSkip_Lvl.BigID;
                        }
                        SkipLessonInfo.Single.SetSkipInfo(li15, ELMSkip_Lvl.SubID, num28, num29);
                        return ELMSkip_Lvl.SubID;
                    }

                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.OnFightEnd)
                {
                    // FightIsEnd is set by OnFightEnd and cleared when the fight window opens, so
                    // this rule only fires after the current fight has ended.
                    if (LessonCondition.Single.FightIsEnd)
                    {
                        int num30 = -1;
                        int num31 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num30, out num31);

                        LessonInfo li16 = MonoEX.Singleton<SData_LessonData>.Single.Get(num30, num31);
                        SkipLessonInfo.Single.SetSkipInfo(li16, ELMSkip_Lvl.BigID, num30, num31);
                        return ELMSkip_Lvl.BigID;
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.FightSpeed)
                {
                    // FightSpeed rule: fires while the time scale is above the description.
                    // Example: "1" fires at double speed (timeScale 2).
                    if (Time.timeScale > float.Parse(li.skips[i].skipDesc))
                    {
                        int num32 = -1;
                        int num33 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num32, out num33);

                        LessonInfo li17 = MonoEX.Singleton<SData_LessonData>.Single.Get(num32, num33);
                        if (li17 != null)
                        {
                            if (li.ID == li17.ID)
                            {
                                SkipLessonInfo.Single.SetSkipInfo(li17, ELMSkip_Lvl.SubID, num32, num33);
                                return ELMSkip_Lvl.SubID;
                            }
                            SkipLessonInfo.Single.SetSkipInfo(li17, ELMSkip_Lvl.BigID, num32, num33);
                            return ELMSkip_Lvl.BigID;
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.HeroMaxNum)
                {
                    // HeroMaxNum fires only when the hero count is strictly above the description,
                    // so "3" with exactly 3 heroes does not fire.
                    if (LessonCondition.Single.HasHeroNum() > int.Parse(li.skips[i].skipDesc))
                    {

                        int num34 = -1;
                        int num35 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num34, out num35);

                        LessonInfo li18 = MonoEX.Singleton<SData_LessonData>.Single.Get(num34, num35);
                        if (li18 != null)
                        {
                            if (li.ID == li18.ID)
                            {
                                SkipLessonInfo.Single.SetSkipInfo(li18, ELMSkip_Lvl.SubID, num34, num35);
                                return ELMSkip_Lvl.SubID;
                            }
                            SkipLessonInfo.Single.SetSkipInfo(li18, ELMSkip_Lvl.BigID, num34, num35);
                            return ELMSkip_Lvl.BigID;
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.CharLvl)
                {
                    // CharLvl rule: fires once the level reaches the description, for example
                    // charLvl 10 against "10".
                    if (LessonCondition.Single.charLvl >= int.Parse(li.skips[i].skipDesc))
                    {
                        int num36 = -1;
                        int num37 = -1;
                        li.GetSkipID(li.skips[i].skipType, out num36, out num37);

                        LessonInfo li19 = MonoEX.Singleton<SData_LessonData>.Single.Get(num36, num37);
                        if (li19 != null)
                        {
                            if (li.ID == li19.ID)
                            {
                                SkipLessonInfo.Single.SetSkipInfo(li19, ELMSkip_Lvl.SubID, num36, num37);
                                return ELMSkip_Lvl.SubID;
                            }
                            SkipLessonInfo.Single.SetSkipInfo(li19, ELMSkip_Lvl.BigID, num36, num37);
                            return ELMSkip_Lvl.BigID;
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.BtnNotActive)
                {
                    // BtnNotActive only applies to button steps (Operation 1). It fires when the
                    // target widget exists but is hidden in the hierarchy; a missing window or
                    // widget leaves the rule unfired.
                    if (li.Operation == 1)
                    {
                        Wnd wnd = WndManage.Single._GetWnd(li.Operation2nd);
                        if (wnd != null)
                        {
                            GameObject target = wnd.FindWidget(li.Operation3rd);
                            if ((target != null) && (!target.activeInHierarchy))
                            {

                                int num38 = -1;
                                int num39 = -1;
                                li.GetSkipID(li.skips[i].skipType, out num38, out num39);

                                LessonInfo li20 = MonoEX.Singleton<SData_LessonData>.Single.Get(num38, num39);
                                if (li20 != null)
                                {
                                    if (li.ID == li20.ID)
                                    {
                                        SkipLessonInfo.Single.SetSkipInfo(li20, ELMSkip_Lvl.SubID, num38, num39);
                                        return ELMSkip_Lvl.SubID;
                                    }
                                    SkipLessonInfo.Single.SetSkipInfo(li20, ELMSkip_Lvl.BigID, num38, num39);
                                    return ELMSkip_Lvl.BigID;
                                }

                            }
                        }

                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.LuaSkipType)
                {
                    // LuaSkipType rule: the decision is made by OnCalcSkipInfo subscribers, and
                    // GetSkipInfo then picks the level from the target's big ID.
                    OnCalcSkipInfo(li);
                    if (LuaLessonSkipInfo.Single.IsSkip)
                    {
                        ELMSkip_Lvl lvl = GetSkipInfo(li, ELMSkip_Type.LuaSkipType);
                        if (lvl != ELMSkip_Lvl.None)
                        {
                            return lvl;
                        }
                    }
                    continue;
                }
                else if (li.skips[i].skipType == ELMSkip_Type.Test)
                {
                    // Test rule: fires unconditionally, storing StartBigSubID and returning SubID.
                    int num38 = -1;
                    int num39 = -1;
                    li.GetSkipID(li.skips[i].skipType, out num38, out num39);

                    LessonInfo li20 = MonoEX.Singleton<SData_LessonData>.Single.Get(num38, num39);
                    SkipLessonInfo.Single.SetSkipInfo(li20, ELMSkip_Lvl.StartBigSubID, num38, num39);
                    return ELMSkip_Lvl.SubID;
                }
            }
        }
        // No rule fired. A jump left in SkipLessonInfo by an earlier call still counts as a skip
        // here.
        if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.None)
        {
            return ELMSkip_Lvl.None;
        }
        LessonInfo li21 = MonoEX.Singleton<SData_LessonData>.Single.Get(SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
        // A pending target that needs a window which is not shown yet (IsNeedWait) holds the skip
        // back, so isSkip reports None until that window appears.
        if ((li21 != null) && IsNeedWait(li21))
        {
            return ELMSkip_Lvl.None;
        }
        // If the pending target carries a LevelSuccess rule and the level just rose outside a
        // scene, the jump is redirected to that rule's own target, stored as StartBigSubID.
        LM_Skip li22 = (li21 == null) ? null : li21.GetLM_Skip(ELMSkip_Type.LevelSuccess);
        if ((li22 != null) && (LessonCondition.Single.oldCharLvl < LessonCondition.Single.charLvl) && (CityMapManager.Single.CurScene() == -1))
        {
            int num38 = -1;
            int num39 = -1;

            li21.GetSkipID(ELMSkip_Type.LevelSuccess, out num38, out num39);

            LessonInfo li20 = MonoEX.Singleton<SData_LessonData>.Single.Get(num38, num39);
            SkipLessonInfo.Single.SetSkipInfo(li20, ELMSkip_Lvl.StartBigSubID, num38, num39);
            return ELMSkip_Lvl.SubID;
        }
        return ELMSkip_Lvl.SubID;
    }

    /// <summary>
    /// Shared tail for rules whose level depends on the target. Example: for li in lesson 5, a
    /// target (5,4) gives SubID and a target (6,1) gives BigID. A missing target records nothing
    /// and returns None.
    /// </summary>
    private ELMSkip_Lvl GetSkipInfo(LessonInfo li, ELMSkip_Type type)
    {
        int id = -1;
        int subId = -1;
        li.GetSkipID(type, out id, out subId);
        LessonInfo li2 = MonoEX.Singleton<SData_LessonData>.Single.Get(id, subId);
        if (li2 != null)
        {
            if (li.ID == li2.ID)
            {
                SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.SubID, id, subId);
                return ELMSkip_Lvl.SubID;
            }
            SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.BigID, id, subId);
            return ELMSkip_Lvl.BigID;
        }
        return ELMSkip_Lvl.None;
    }

	/// <summary>
	/// Stores the player identity, then sets the state back to None so RequestLMData waits for a
	/// fresh server reply before building lessons.
	/// </summary>
	public void SetPlayID(uint id, string ply) {
		LessonCondition.Single.sid = id;
		LessonCondition.Single.ply = ply;
        m_isConState = ELM_Connect_State.None;
		ReadLesson ();
	}

	/// <summary>
	/// Snapshots the character level on stage entry so the LevelSuccess checks can later tell
	/// whether the stage raised it.
	/// </summary>
	public void SetGuanQiaID(int id, int state , int type) {
		LessonCondition.Single.guanQiaID = id;
		LessonCondition.Single.GK_State = (ELMGK_State)state;
        LessonCondition.Single.GK_Type = type;
        LessonCondition.Single.oldCharLvl = LessonCondition.Single.charLvl;
	}

	/// <summary>
	/// Starts every unfinished lesson whose CharLvl trigger threshold is at or below lvl. Only the
	/// first one becomes the Pre step when nothing is current. Each later StartLesson supersedes
	/// the runners before it, so the last match ends up running.
	/// </summary>
	public void SetCharLVl(int lvl) {
		int type = (int)ELMEvt_Type.ELMET_CharLvl;
		int count = MonoEX.Singleton<SData_LessonData>.Single.GetLessonCountByEvt(type);
		for (int i = 0; i < count; i++) {
			LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.GetLessonByEvt(type, i);
			if (li != null) {
				if (!GetIDIsFinish(li.ID)) {
					if (int.Parse(li.EventTrigger2) <= lvl) {
						if (LessonCondition.Single.curLi == null) {
							LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
						}
						StartLesson(li.ID, li.SubID);
					}
				}
			}
		}
	}

	/// <summary>
	/// The arguments are not read. A current step with Operation 10 is finished as soon as this is
	/// called.
	/// </summary>
	public void SendNKBaoXiang(int id, int type) {
		if (LessonCondition.Single.curLi != null && LessonCondition.Single.curLi.Operation == 10) {
			LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
		}
	}

	public void ShowBuyHero(bool isShow) {
		LessonCondition.Single.isShowBuyHero = isShow;
	}

	public void SetWuJu(bool isHave) {
		LessonCondition.Single.isHaveWuJu = isHave;
	}

	/// <summary>
	/// Takes the new formation as a comma list of hero IDs per slot. Operation 2 steps finish when
	/// slots wan1 and wan2 swapped contents; Operation 8 steps finish when enough slots are filled.
	/// </summary>
	public void SetCurBuZhen(string buzhenStr) {
		List<string> lsTemp = MemoryManage.Create<List<string>>(new List<string>());
		ParseString.ParseToken(buzhenStr, ",", lsTemp);
		
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.Operation == 2) {
				int wan1 = -1;
				int wan2 = -1;
				LessonCondition.Single.curLi.GetWJHuHuan(out wan1, out wan2);
				// Both slot indexes must exist in the new list and the old one before anything is
				// indexed.
				if (lsTemp.Count > wan1 && lsTemp.Count > wan2 && LessonCondition.Single.buzhenList.Count > wan1 && LessonCondition.Single.buzhenList.Count > wan2) {
					if (wan1 >= 0 && wan2 >= 0 && lsTemp[wan1] != string.Empty && lsTemp[wan2] != string.Empty) {
						// At least one slot must hold a hero, so swapping two empty slots does not
						// count. Example: old [5,0], new "0,5" with wan1 0 and wan2 1 counts as a
						// swap.
						if (LessonCondition.Single.buzhenList[wan1] != 0 || LessonCondition.Single.buzhenList[wan2] != 0) {
							if (int.Parse(lsTemp[wan1]) == LessonCondition.Single.buzhenList[wan2]
							    && int.Parse(lsTemp[wan2]) == LessonCondition.Single.buzhenList[wan1]) {
								LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
							}
						}
					}
				}
			}
		}
		
		// The stored formation is replaced only after the swap test, because that test compares
		// the new list against the old one.
		LessonCondition.Single.buzhenList.Clear();
		for (int i = 0; i < lsTemp.Count; i++) {
			if (lsTemp[i] != string.Empty) {
				LessonCondition.Single.buzhenList.Add(int.Parse(lsTemp[i]));
			}
		}

		// Operation 8: Operation2nd is the minimum number of occupied slots. Example: "2" with
		// [3,0,7] gives two occupied slots and finishes the step.
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.Operation == 8) {
				int heroNum = 0;
				for (int i = 0; i < LessonCondition.Single.buzhenList.Count; i++) {
					if (LessonCondition.Single.buzhenList[i] > 0) {
						heroNum ++;
					}
				}
				if (int.Parse(LessonCondition.Single.curLi.Operation2nd) <= heroNum) {
					LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
				}
			}
		}
	}

	/// <summary>
	/// Finishes an Operation 12 step when cloudID matches the number after the last "cloud" in its
	/// Operation3rd.
	/// </summary>
	public void SetCurOpenCloud(int cloudID) {
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.Operation == 12) {
				string destr = LessonCondition.Single.curLi.Operation3rd;
				// Example: Operation3rd "map/cloud12" gives dex 4, and the substring after the
				// five letters of "cloud" is "12".
				int dex = destr.LastIndexOf("cloud");
				if (dex != -1) {
					string cstr = destr.Substring(dex + 5, destr.Length - (dex + 5));
					Debug.Log("<color=#ff00ff>cloudstr " + cstr + "</color>");
					if ((cstr != string.Empty) && (cloudID == int.Parse(cstr))) {
						LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
					}
				}
			}
		}
	}

	/// <summary>
	/// Finishes an Operation 11 step when jineng matches the number after jinengStr in its
	/// Operation3rd. Example: "panel/skill3" with jinengStr "skill" and jineng 3.
	/// </summary>
	public void SetLongPress(int jineng, string jinengStr) {
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.Operation == 11) {
				string destr = LessonCondition.Single.curLi.Operation3rd;
				int dex = destr.IndexOf(jinengStr);
				if (dex != -1) {
					string cstr = destr.Substring(dex + jinengStr.Length, destr.Length - dex - jinengStr.Length);
					if ((cstr != string.Empty) && (jineng == int.Parse(cstr))) {
						LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
					}
				}
			}
		}
	}
	
	public void SetCurLessonFinish() {
		if (LessonCondition.Single.curLi != null) {
			LessonCondition.Single.SetState (LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
		}
	}

	/// <summary>
	/// Proxy for the shared current step. It reads null and ignores writes when
	/// LessonCondition.Single does not exist.
	/// </summary>
	public LessonInfo CurLInfo {
		get {
			if (LessonCondition.Single != null) {
				return LessonCondition.Single.curLi;
			}
			return null;
		}
		set {
			if (LessonCondition.Single != null) {
				LessonCondition.Single.curLi = value;
			}
		}
	}

	/// <summary>
	/// True only when li is the current step and it has reached Finish. A step that is not current
	/// always reads false.
	/// </summary>
	public bool CurLInfoIsFinish(LessonInfo li) {
		if (LessonCondition.Single != null) {
			if (LessonCondition.Single.curLi == li) {
				if (LessonCondition.Single.state == ELM_State.ELMS_Finish) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Queues a runner for big ID BigID, starting at sub step step. It does nothing while closed,
	/// logs and returns for an unknown big ID, and ignores a big ID that already has a runner.
	/// </summary>
	public void StartLesson(int BigID, int step) {
		if (IsClose) {
			return;
		}
		List<LessonInfo> lis = MonoEX.Singleton<SData_LessonData>.Single.Get(BigID);
		if (lis == null) {
			Debug.Log("<color=#ff0000>StartLesson is err ID:" + BigID + " step:" + step + "</color>");
			return;
		}

		// Sub IDs start at 1, so 0 and -1 (as passed by SetStartLesson) both start the first sub
		// step.
		if (step == -1 || step == 0) {
			step = 1;
		}
		Debug.Log("<color=#ff0000>start lesson: " + BigID + "</color>");
		if (m_runningLessons.Find(l => BigID == l.ID) != null) {
			return;
		}
		// Setup order matters: init, AddStep, Start, then Run(step) prepares the runner before
		// Update first calls its Update and MoveNext.
		Lesson_ID lessonid = MemoryManage.Create<Lesson_ID> (new Lesson_ID ());
		lessonid.init ((short)BigID);
		lessonid.AddStep ();
		lessonid.Start ();
		lessonid.Run (step);
		m_runningLessons.Add (lessonid);

		// The newest runner supersedes the others. Marking every older one Step -1 makes Update
		// drop the head next frame and call its End. Example: with [A] running, starting B leaves
		// [A(-1), B], and B becomes head after one frame.
		if (m_runningLessons.Count > 1) {
			for(int i =0; i < m_runningLessons.Count - 1; i++) {
				m_runningLessons[i].Step = -1;
			}
		}
	}

	/// <summary>
	/// Ends only the first runner whose Type matches lesson, removing it before calling End, as
	/// Update does.
	/// </summary>
	public void CloseLesson(LessonType lesson) {
		Lesson_ID less = null;
		for (int i = 0; i < m_runningLessons.Count; i++) {
			if (m_runningLessons[i].Type == lesson) {
				less = m_runningLessons[i];
				break;
			}
		}
		if (less != null) {
			m_runningLessons.Remove (less);
			less.End ();
		}
	}
    
    public void LesssonStart(object param)
    {
        if(evt_LessonStart!=null)
        {
            evt_LessonStart.Call(param);
        }
    }
	#region lesson finish
	/// <summary>
	/// Ids of zero or below never count as finished. Example: id 3 tests bit 2, which has value 4.
	/// </summary>
	public bool GetIDIsFinish(int id) {
		if (id > 0) {
			byte dex = (byte)(id-1);
			if ((m_FinishID & ((long)1 << dex)) != 0) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// With isCheck, the bit is set only when CheckIDFinish approves. Example: a mask of 0 becomes
	/// 4 after SetIDFinish(3), while id 0 or below leaves it unchanged.
	/// </summary>
	public void SetIDFinish(int id, bool isCheck = true) {
		if (isCheck) {
			if (!CheckIDFinish(id)) {
				return; 
			}
		}
		
		if (id > 0) {
			int dex = id-1;
			m_FinishID |= ((long)1 << dex);
		}

	}

	public long GetFinishInfo() {
		return m_FinishID;
	}

	/// <summary>
	/// Resets progress in memory only; nothing is saved until SaveLesson.
	/// </summary>
	public void ClearAllData() {
		m_FinishID = 0;
		m_CurID = 0;
	}

	/// <summary>
	/// Sub IDs must stay below 1000 or they spill into the big ID. Example: 12003 splits into big
	/// 12 (12003/1000) and sub 3 (12003%1000).
	/// </summary>
	private static readonly int DIVIDE = 1000;
	public int GetSubID() {
		return (int)(m_CurID % DIVIDE);
	}

	public void SetCurID(int bigID, int subID) {
		m_CurID = (bigID * DIVIDE + subID);
	}
	public int GetCurBigID() {
		int bid = (int)(m_CurID / DIVIDE);
		return bid;
	}

	/// <summary>
	/// Returns the first big ID whose bit is clear. Example: mask binary 0111 stops at bit 3 and
	/// returns 4; an empty mask returns 1.
	/// </summary>
	public int CalcBigID() {
		int bid = 0;
		for (; (m_FinishID & ((long)1 << bid)) != 0 && bid < 65; bid++) {
		}
		bid ++;
		return bid;
	}

	/// <summary>
	/// Returns one above the highest set bit. Example: binary 0101 gives 3. An empty mask also
	/// returns 1, the same as when only id 1 is finished.
	/// </summary>
	public int CalcMaxBigID() {
		int bid = 0;
		for (int i = 0; i < 64; i++) {
			if ((m_FinishID & ((long)1 << i)) != 0) {
				bid = i;
			}
		}
		return bid + 1;
	}

	public int LessonDataMaxID() {
		return MonoEX.Singleton<SData_LessonData>.Single.MaxID;
	}

	/// <summary>
	/// Gate for SetIDFinish. An id with no entry, a null entry or finish type None may be marked; a
	/// GKPass entry with a stage in finishDesc may be marked only once that stage is passed.
	/// </summary>
	private bool CheckIDFinish(int id) {
		if (LessonFinish.dict.ContainsKey(id)) {
			LessonFinish lf = LessonFinish.dict[id];
			if (lf == null) {
				return true;
			}
			if (lf.finishType == ELMIDFinish.None) {
				return true;
			}
			if (lf.finishType == ELMIDFinish.GKPass) {
				if (lf.finishDesc != string.Empty) {
					if (LessonCondition.Single.IsGKPass(int.Parse(lf.finishDesc))) {
						return true; 
					} else {
						return false;
					}
				}
			}
		}
		return true;
	}
	#endregion

	#region add condition
	/// <summary>
	/// Prerequisite string "big|sub". A length of 0 or 1, or "-1", means no prerequisite. Otherwise
	/// it is met when that big ID is finished or is the current big ID; the sub part is parsed but
	/// not compared.
	/// </summary>
	public bool CheckLastZYID(string lastZYStr) {
		bool bo = false;
		if (lastZYStr.Length == 1 || lastZYStr.Length == 0 || lastZYStr == "-1") {
			return true;
		}
		if (lastZYStr.Length > 2) {
			List<string> tempLis = MemoryManage.Create<List<string>>(new List<string>());
			ParseToken(lastZYStr, "|", tempLis);
			if (tempLis.Count == 2) {
				int bid = int.Parse(tempLis[0]);
				int sid = int.Parse(tempLis[1]);
				if (GetIDIsFinish(bid)) {
					bo = true;
				} else {
					if (GetCurBigID() == bid) {
						bo = true;
					}
				}
			} else {
				CLog.LogError("CheckLastZYID is err " + lastZYStr);
			}
		}
		return bo;
	}

	/// <summary>
	/// Every extra condition on li must hold, and the first failure stops the scan. A null li or an
	/// empty list passes. GuanQia needs the current stage, CharLv a minimum level, MapID the
	/// current scene, and WndShow and WndHide a window's visibility.
	/// </summary>
	public bool CheckAddCondition(LessonInfo li) {
		bool bo = true;
		int guanKaID = -1;
		if (li != null) {
			if (li.aConList.Count > 0) {
				for (int n = 0; n < li.aConList.Count; n++) {
					if (li.aConList[n].type == ELMACon_Type.GuanQia) {
						guanKaID = int.Parse(li.aConList[n].desc2);
						if (guanKaID != LessonCondition.Single.guanQiaID) {
							bo = false;
							break;
						}
					}
					else if (li.aConList[n].type == ELMACon_Type.CharLv) {
						guanKaID = int.Parse(li.aConList[n].desc2);
						if (LessonCondition.Single.charLvl < guanKaID) {
							bo = false;
							break;
						}
					}
					else if (li.aConList[n].type == ELMACon_Type.MapID) {
						guanKaID = int.Parse(li.aConList[n].desc2);
						if (CityMapManager.Single.CurScene() != guanKaID) {
							bo = false;
							break;
						}
					}
					else if (li.aConList[n].type == ELMACon_Type.WndShow) {
						if (WndManage.Single._GetWnd(li.aConList[n].desc2) == null || !WndManage.Single.IsShow(li.aConList[n].desc2)) {
							bo = false;
							break;
						}
					}
					else if (li.aConList[n].type == ELMACon_Type.WndHide) {
						// A window that does not exist counts as hidden, so WndHide passes for it.
						if (WndManage.Single._GetWnd(li.aConList[n].desc2) != null) {
							if (WndManage.Single.IsShow(li.aConList[n].desc2)) {
								bo = false;
								break;
							}
						}
					}
					else if (li.aConList[n].type == ELMACon_Type.PowerFx) {
						// PowerFx passes only when the fight window is shown, exists, and has the
						// child named in desc2 active in the hierarchy.
						if (WndManage.Single.IsShow(fightWndName)) {
							Wnd wnd = WndManage.Single._GetWnd(fightWndName);
							if (wnd != null) {
								GameObject gze = LuaGameObject.FindChild(wnd.GetGameObject(), li.aConList[n].desc2);
								if (gze == null || !gze.activeInHierarchy) {
									bo = false;
									break;
								}
							} else {
								bo = false;
								break;
							}
						} else {
							bo = false;
							break;
						}
					}
				}
			}
		}
		return bo;
	}

	/// <summary>
	/// Checks the main or the sub trigger of li. A trigger id of 0 or below, or an unlisted type,
	/// passes. Button, GuanQia, Skill and Camera checks always return true, so only CharLvl,
	/// OpenWnd, LastFinish and SpecialIDFinish can reject.
	/// </summary>
	public bool CheckEvtTrigger(LessonInfo li, bool isSub) {
		bool rightEvtTrigger = false;
		if (li == null) {
			return false;
		}
		short evtID = 0;
		string evt2 = string.Empty;
		string evt3 = string.Empty;
		if (isSub) {
			evtID = li.SubEventTrigger1;
			evt2 = li.SubEventTrigger2;
			evt3 = li.SubEventTrigger3;
		} else {
			evtID = li.EventTrigger1;
			evt2 = li.EventTrigger2;
			evt3 = li.EventTrigger3;
		}

		if (evtID <= 0) {
			return true;
		}
		switch(evtID) {
		case (short)ELMEvt_Type.ELMET_Button:
			rightEvtTrigger = CheckBtnClick(li, evtID, evt2, evt3);
			break;
		case (short)ELMEvt_Type.ELMET_GuanQia:
			rightEvtTrigger = CheckGuanQiaWin(li, evtID, evt2,evt3);
			break;
		case (short)ELMEvt_Type.ELMET_Skill:
			rightEvtTrigger = CheckCanUseSkill(li, evtID, evt2,evt3);
			break;
		case (short)ELMEvt_Type.ELMET_Camera:
			rightEvtTrigger = CheckCameraUnLock(li, evtID, evt2,evt3);
			break;
		case (short)ELMEvt_Type.ELMET_CharLvl:
			rightEvtTrigger = CheckCharLvl(li, evtID, evt2,evt3);
			break;
		case (short)ELMEvt_Type.ELMET_OpenWnd:
			rightEvtTrigger = CheckEnterWnd(li, evtID, evt2,evt3);
			break;
		case (short)ELMEvt_Type.ELMET_LastFinish:
			rightEvtTrigger = CheckLastIDFinish(li, evtID, evt2, evt3);
			break;
		case (short)ELMEvt_Type.ELMET_SpecialIDFinish:
			rightEvtTrigger = CheckSpecialIDFinish(li, evtID, evt2, evt3);
			break;
		default:
			rightEvtTrigger = true;
			break;
		}
		return rightEvtTrigger;

	}

	public bool CheckBtnClick(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		return true;	
	}

	public bool CheckGuanQiaWin(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		return true;
	}

	public bool CheckCanUseSkill(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		return true;
	}
	
	public bool CheckCameraUnLock(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		return true;
	}

	/// <summary>
	/// Tri2 is parsed as the required level, so a non-numeric value throws rather than failing the
	/// check.
	/// </summary>
	public bool CheckCharLvl(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		int lvl = int.Parse(Tri2);
		if (LessonCondition.Single.charLvl >= lvl) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Tests only that the window exists in WndManage, not that it is shown.
	/// </summary>
	public bool CheckEnterWnd(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		if (WndManage.Single._GetWnd(Tri2) != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tri2 is "big|sub": passes when that big ID is finished, or when it is current and progress
	/// is past sub. Example: "5|2" passes with lesson 5 finished, or with the current position at
	/// (5,3), but not at (5,2). Two characters or fewer pass outright.
	/// </summary>
	public bool CheckLastIDFinish(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		bool bo = false;
		if (Tri2.Length <= 2) {
			return true;
		}
		if (Tri2.Length > 2) {
			List<string> tempLis = MemoryManage.Create<List<string>>(new List<string>());
			ParseToken(Tri2, "|", tempLis);
			if (tempLis.Count == 2) {
				int bid = int.Parse(tempLis[0]);
				int sid = int.Parse(tempLis[1]);
				if (GetIDIsFinish(bid)) {
					bo = true;
				} else {
					if (GetCurBigID() == bid) {
						if (GetSubID() > sid) {
							bo = true;
						}
					}
				}
			} else {
				CLog.LogError("CheckLastIDFinish is err " + Tri2);
			}
		}
		return bo;
	}

	/// <summary>
	/// Same rule as CheckLastIDFinish, except the short-circuit pass is limited to strings of
	/// length 0 or 1.
	/// </summary>
	public bool CheckSpecialIDFinish(LessonInfo li, short Tri1, string Tri2, string Tri3) {
		bool bo = false;
		if (Tri2.Length == 1 || Tri2.Length == 0) {
			return true;
		}
		if (Tri2.Length > 2) {
			List<string> tempLis = MemoryManage.Create<List<string>>(new List<string>());
			ParseToken(Tri2, "|", tempLis);
			if (tempLis.Count == 2) {
				int bid = int.Parse(tempLis[0]);
				int sid = int.Parse(tempLis[1]);
				if (GetIDIsFinish(bid)) {
					bo = true;
				} else {
					if (GetCurBigID() == bid) {
						if (GetSubID() > sid) {
							bo = true;
						}
					}
				}
			} else {
				CLog.LogError("CheckLastIDFinish is err " + Tri2);
			}
		}
		return bo;
	}
	/// <summary>
	/// Splits src at the first separator into exactly two parts, or gives an empty list if the
	/// separator is absent. Example: "a|b|c" gives "a" and "b|c". The skip uses dex+1, so
	/// separators are one character.
	/// </summary>
	public static void ParseToken(string src, string sperator, List<string> desc) {
		if (desc == null) {
			desc = MemoryManage.Create<List<string>>(new List<string>());
		}
		// desc is cleared first, so callers can reuse one list and a failed split leaves it empty,
		// which the Count == 2 checks rely on.
		desc.Clear();
		int dex = src.IndexOf(sperator);
		if (dex != -1) {
			string temp = string.Empty;
			temp = src.Substring(0, dex);
			src = src.Substring(dex + 1, src.Length - dex -1);
			desc.Add(temp);
			desc.Add(src);
		}
	}
	/// <summary>
	/// A step whose LevelSuccess rule names a window must wait until that window is shown. An empty
	/// name, or no such rule, means no wait. With no WndManage the step keeps waiting.
	/// </summary>
	public bool IsNeedWait(LessonInfo li) {
		if (li == null) {
			return false;
		}
		LM_Skip lm = li.GetLM_Skip (ELMSkip_Type.LevelSuccess);
		if (lm != null) {
			if (lm.skipDesc != string.Empty) {
				if (WndManage.Single != null) {
					if (WndManage.Single.IsShow(lm.skipDesc)) {
						return false; 
					}
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Handles the close of a story scene. A current OpenJuQing step is settled against its first
	/// DuiHua performance, and that step's desc3 must equal jqid to finish it. Otherwise the step
	/// bound to this story decides: current step, notify; finished, nothing; different big ID, jump
	/// there; same big ID, record a later sub step or notify.
	/// </summary>
	public void JuQingClose(string jqid, int type) {
		if (LessonCondition.Single != null) {
			if (LessonCondition.Single.curLi != null) {
				// The return after the first DuiHua entry means a current OpenJuQing step never
				// reaches the lookup below, whether or not jqid matched.
				if (LessonCondition.Single.curLi.perList.Count > 0) {
					if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.OpenJuQing) {
						for (int i = 0; i < LessonCondition.Single.curLi.perList.Count; i++) {
							if (LessonCondition.Single.curLi.perList[i].type == ELMPer_Type.DuiHua) {
								if (LessonCondition.Single.curLi.perList[i].desc3 == jqid) {
									LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
								}
								return;
							}
						}
					}
				}
			}
		}
		LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.FindbyJuQingID(jqid, type);
		if (li != null) {
			int bid = GetCurBigID();
			int sid = GetSubID();
			// The step is the exact current position, so the event is offered to it through the
			// normal trigger matching.
			if (li.ID == bid && li.SubID == sid) {
				NotifyLessonBegin(ELMEvt_Type.ELMET_JuQingClose, jqid, type.ToString());
			}
			else if (GetIDIsFinish(li.ID)) {
					
			}
			else if (bid < li.ID && CheckAddCondition(li)) {
				if (LessonCondition.Single.curLi == null) {
					LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
				}
				SkipBigID(bid, li.ID, li.SubID);
			}
			else if (bid == li.ID) {
				// Same big ID: a later sub step triggered by this close is recorded for isSkip to
				// pick up. Any other case notifies instead. Example: at sub 2, a step at sub 4 is
				// recorded.
				if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_JuQingClose && li.SubID - sid > 0) {
					SkipLessonInfo.Single.SetSkipInfo(li, ELMSkip_Lvl.StartBigSubID, li.ID, li.SubID);
				} else {
					NotifyLessonBegin(ELMEvt_Type.ELMET_JuQingClose, jqid, type.ToString());
				}
			}
			else {
				// Reached when the step's big ID is below the current one and not finished.
				// SkipBigID marks the current big ID finished and moves back to the story's step.
				if (LessonCondition.Single.curLi == null) {
					LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
				}
				SkipBigID(bid, li.ID, li.SubID);
			}
		}
	}
	
	public void BattleCharge() {

	}

	/// <summary>
	/// Only meaningful during a battle, which means GK_State is not None. The stage ID is the event
	/// argument.
	/// </summary>
	public void OnStartCharge()
    {
		if (LessonCondition.Single.GK_State != ELMGK_State.ELMGK_None) {
			NotifyLessonBegin(ELMEvt_Type.ELMET_BattleCharge, LessonCondition.Single.guanQiaID.ToString(), string.Empty);
		}
	}

    /// <summary>
    /// Ends the current step and jumps to its OnFightEnd target when a fight ends. With performance
    /// 0 this applies only to lesson 1, while its fight window instance is still alive. Otherwise
    /// all stages must be complete and the rule's description must equal the stage ID.
    /// </summary>
    public void OnFightEnd(FightResult result)
    {
        if (LessonCondition.Single.performance == 0)
        {
            LessonCondition.Single.FightIsEnd = true;
            if (wnd_fight.Single != null && wnd_fight.Single.Instance != null)
            {
                if (LessonCondition.Single.curLi != null && LessonCondition.Single.curLi.ID == 1)
                {
                    for (int i = 0; i < LessonCondition.Single.curLi.skips.Count; i++)
                    {
                        if (LessonCondition.Single.curLi.skips[i].skipType == ELMSkip_Type.OnFightEnd)
                        {
                            LessonInfo li = LessonCondition.Single.curLi;
                            // LessonEnd runs before the jump so the finished step's performance
                            // effects, such as paused battle or collider changes, are undone
                            // before the next lesson starts.
                            LessonEnd(li);
                            int curbid = -1;
                            int cursid = -1;
                            li.GetSkipID(li.skips[i].skipType, out curbid, out cursid);
                            SkipBigID(li.ID, curbid, cursid);
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            if (result.IsAllStageComplate)
            {
                LessonCondition.Single.FightIsEnd = true;
                if (LessonCondition.Single.curLi != null)
                {
                    for (int i = 0; i < LessonCondition.Single.curLi.skips.Count; i++)
                    {
                        if (LessonCondition.Single.curLi.skips[i].skipType == ELMSkip_Type.OnFightEnd && LessonCondition.Single.curLi.skips[i].skipDesc == LessonCondition.Single.guanQiaID.ToString())
                        {
                            LessonInfo li = LessonCondition.Single.curLi;
                            LessonEnd(li);
                            int curbid = -1;
                            int cursid = -1;
                            li.GetSkipID(li.skips[i].skipType, out curbid, out cursid);
                            SkipBigID(li.ID, curbid, cursid);
                            return;
                        }
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Records a stage result. On a win, the step bound to the stage is placed the same way as in
	/// JuQingClose. On a loss in certain early stages that are not yet passed, the whole tutorial
	/// is closed through SendCloseToSerTongji.
	/// </summary>
	public void SetGKWin(int jqid, int win, int WinNext, int type) {
		// The level is snapshotted here, before any later level-up, so LevelSuccess checks can
		// compare against it after the win screen.
		LessonCondition.Single.oldCharLvl = LessonCondition.Single.charLvl;
		CLog.Log(" <color=#FF0000>SetGKWin LessonCondition.Single.oldCharLvl " + LessonCondition.Single.oldCharLvl + "</color>");
		if (LessonCondition.Single != null) {
			LessonCondition.Single.guanQiaID = jqid;
			LessonCondition.Single.win = win;
			if (win == 1) {
				LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.FindbyGKID(jqid, type);
				if (li != null) {
					int bid = GetCurBigID();
					int sid = GetSubID();
					if (li.ID == bid && li.SubID == sid) {
						NotifyLessonBegin(ELMEvt_Type.ELMET_GuanQia, jqid.ToString(), string.Empty);
					}
					else if (GetIDIsFinish(li.ID)) {
						
					}
					else if (bid < li.ID) {
						if (LessonCondition.Single.curLi == null) {
							LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
						}
						SkipBigID(bid, li.ID, li.SubID);
					}
					else if (bid == li.ID) {
						// Same big ID, later sub step: a stage trigger records it when it is at
						// least one step ahead, a LastFinish trigger only when two or more ahead.
						// Example: at sub 2, a LastFinish step at sub 4 is recorded, while one at
						// sub 3 is notified instead.
						if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_GuanQia && li.SubID - sid > 0) {
							SkipLessonInfo.Single.SetSkipInfo(li, ELMSkip_Lvl.StartBigSubID, li.ID, li.SubID);
						}
						else if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_LastFinish && li.SubID - sid > 1) {
							SkipLessonInfo.Single.SetSkipInfo(li, ELMSkip_Lvl.StartBigSubID, li.ID, li.SubID);
						}
						else
						{
							NotifyLessonBegin(ELMEvt_Type.ELMET_GuanQia, jqid.ToString(), string.Empty);
						}
					}
					else {
						if (LessonCondition.Single.curLi == null) {
							LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
						}
						SkipBigID(bid, li.ID, li.SubID);
					}
				}
			} else {
				// Loss branch: only stages up to this bound, excluding the listed one, and only if
				// never passed, stop the tutorial.
				if (jqid <= 10109 && jqid != 10001 ) {
					if (!LessonCondition.Single.IsGKPass(jqid)) {
						SendCloseToSerTongji();
					}
				}
			}
		}
	}

	/// <summary>
	/// Entering battle only moves a None state to NoPer and keeps any state SetGuanQiaID already
	/// set. Leaving always resets to None.
	/// </summary>
	public void SetIsBattle(bool isTrue) {
		if (isTrue) {
			LessonCondition.Single.GK_State = (LessonCondition.Single.GK_State == ELMGK_State.ELMGK_None) ? ELMGK_State.ELMGK_NoPer : LessonCondition.Single.GK_State;
		} else {
			LessonCondition.Single.GK_State = ELMGK_State.ELMGK_None;
		}
	}

	public void SetCurWnd(string curWndName) {
		if (curWndName == null) {
			return;
		}
		LessonCondition.Single.curWnd = curWndName;
	}

	/// <summary>
	/// Finishes a DragJlbWJ step once its card ID appears in locPaiZu. IndexOf is a substring test,
	/// so id 3 also matches text containing 13.
	/// </summary>
	public void SetLocPaiZu(string locPaiZu) {
		if (LessonCondition.Single != null) {
			LessonCondition.Single.locPaiZu = locPaiZu;

			if (LessonCondition.Single.curLi != null) {
				if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.DragJlbWJ) {
					int id = LessonCondition.Single.curLi.GetDragWJKaZu();
					if (locPaiZu.IndexOf(id.ToString()) != -1) {
						LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
					}
				}
			}
		}
	}

	/// <summary>
	/// Operation2nd must parse as the dialogue ID; a non-numeric value throws here.
	/// </summary>
	public void SetDuiHuaFinish(int duiHuiID) {
		if (LessonCondition.Single != null) {
			if (LessonCondition.Single.curLi != null) {
				if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.OpenJuQing) {
					int id = int.Parse(LessonCondition.Single.curLi.Operation2nd);
					if (id == duiHuiID) {
						LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
					}
				}
			}
		}
	}

	public void SetCreateCharFinish() {
		if (LessonCondition.Single != null) {
			if (LessonCondition.Single.curLi != null) {
				if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.DragCreateChar) {
					LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
				}
			}
		}
	}
	
	/// <summary>
	/// Refills the surviving-hero lists for both sides from comma lists. OnHeroDie trims these as
	/// heroes fall.
	/// </summary>
	public void SetReMainHero(string Lherostr, string Rherostr) {
		LessonCondition.Single.attackList.Clear();
		LessonCondition.Single.defendList.Clear();
		ParseString.ParseToken(Lherostr, ",", LessonCondition.Single.attackList);
		ParseString.ParseToken(Rherostr, ",", LessonCondition.Single.defendList);
	}
	#endregion

	/// <summary>
	/// Closing stops everything and resets step state. Reopening clears coroutines and reloads
	/// progress from the server through ReadLesson.
	/// </summary>
	public void SetClose(bool b) {
		if (b) {
			m_isConState = ELM_Connect_State.Stop_AllLesson;
			StopAllLesson();
		} else {
			m_isConState = ELM_Connect_State.None;
			ReStartLesson();
		}
	}
	#region init lesson
	/**
	 * 初始化起始引导
	 * */
	public void SetStartLesson(int index) {
		// Example: index 4 marks ids 1 to 3 finished (each subject to CheckIDFinish), sets the
		// position to (4,0), and InitLesson then starts lesson 4 at sub step 1, because
		// StartLesson turns sub 0 into 1.
		ClearAllData();
		for (int i = 1; i < index; ++i) {
			SetIDFinish(i);
		}
		m_isConState = ELM_Connect_State.LoginGet;
		SetCurID(index, 0);
		InitLesson();
	}

	/**
	 * 初始化引导
	 * */
	public void InitLesson() {
        UnityEngine.Debug.Log("<color=#ff0000>InitLesson" + MonoEX.Singleton<SData_LessonData>.Single.Data.Count + "</color>");
		// Cleared first so repeated calls (ReadLesson, SetStartLesson) do not duplicate bindings.
		btnEvts.Clear ();
		foreach (KeyValuePair<int, List< LessonInfo>> kv in MonoEX.Singleton<SData_LessonData>.Single.Data) {
			if (!GetIDIsFinish(kv.Key)) {
				for (int i = 0; i < kv.Value.Count; i++) {
					if (kv.Value[i].EventTrigger1 == (int)ELMEvt_Type.ELMET_Button) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].EventTrigger2;
						be.evt3 = kv.Value[i].EventTrigger3;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_Main;
						btnEvts.Add(be);
					}
					// Sub-trigger bindings are tagged ELMBC_Sub, which SendBtnEvt treats as a
					// no-op.
					if (kv.Value[i].SubEventTrigger1 == (int)ELMEvt_Type.ELMET_Button) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].EventTrigger2;
						be.evt3 = kv.Value[i].EventTrigger3;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_Sub;
						btnEvts.Add(be);
					}
					if (kv.Value[i].Operation == (int)ELMOp_Type.ClickBtn) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_OP;
						btnEvts.Add(be);
					}
					if (kv.Value[i].Operation == (int)ELMOp_Type.ClickLongPress) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_OPBtnPress;
						btnEvts.Add(be);
					}
					// The scene-object types are mutually exclusive, while the button types above
					// can stack with them on the same step.
					if (kv.Value[i].Operation == (int)ELMOp_Type.ClickBuilding) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_OPBuild;
						btnEvts.Add(be);
					} else if (kv.Value[i].Operation == (int)ELMOp_Type.ClickGK) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_OPGK;
						btnEvts.Add(be);
					} else if(kv.Value[i].Operation == (int)ELMOp_Type.ClickPortal) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_OPPortal;
						btnEvts.Add(be);
					}else if(kv.Value[i].Operation == (int)ELMOp_Type.Click3DObj) {
						LMButtonEvt be = MemoryManage.Create<LMButtonEvt>(new LMButtonEvt());
						be.evt2 = kv.Value[i].Operation2nd;
						be.evt3 = kv.Value[i].Operation3rd;
						be.bigID = kv.Key;
						be.subID = kv.Value[i].SubID;
						be.clickType = ELMBC_Type.ELMBC_3DObj;
						btnEvts.Add(be);
					}
				}
			}
		}
		// No saved position: start at the first unfinished big ID. Example: mask binary 11 gives
		// (3,1).
		if(m_CurID == 0) {
			int temp = CalcBigID();
			SetCurID(temp, 1);
		}
		LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.Get(GetCurBigID(), GetSubID());
		if (li != null) {
			int tmpGetSubID = -1; 
			// HuifuZhiyinID is a "big|sub" resume target for a saved position. Three characters is
			// the shortest form that ParseToken can split into two numbers.
			if (li.HuifuZhiyinID.Length >= 3) {
				List<string> TmpList = MemoryManage.Create<List<string>>(new List<string>());
				ParseToken(li.HuifuZhiyinID, "|", TmpList);
				// Resume overrides: MaxGK uses the alternate target while the best stage is below
				// m_huiFuGK, and GKPass uses it once m_huiFuGK is passed.
				if (li.huiFuType != ELMHuiFu_Type.None) {
					if (li.huiFuType == ELMHuiFu_Type.MaxGK) {
						int gk = LessonCondition.Single.GKMax;
						if (li.m_huiFuGK != -1 && gk < li.m_huiFuGK) {
							TmpList.Clear();
							ParseToken(li.m_huiFuTemp, "|", TmpList);
						}
					} else if (li.huiFuType == ELMHuiFu_Type.GKPass) {
						if (li.m_huiFuGK != -1 && LessonCondition.Single.IsGKPass(li.m_huiFuGK)) {
							TmpList.Clear();
							ParseToken(li.m_huiFuTemp, "|", TmpList);
						}
					}
				}
				if (TmpList != null && TmpList.Count == 2) {
					int bid = int.Parse(TmpList[0]);
					int sid = int.Parse(TmpList[1]);
					// Same big ID: only the sub step moves. A different big ID moves the position
					// there and marks every lower big ID finished, each still subject to
					// CheckIDFinish.
					if (bid == GetCurBigID()) {
						tmpGetSubID = sid;
					} else {
						SetCurID (bid, sid);
                        for(int i = 1; i < bid; i ++){
                            SetIDFinish(i, true);
                        }
					}
				}
			}
			if (tmpGetSubID != -1) {
				SetCurID(GetCurBigID(), tmpGetSubID);
			}
		}
        UnityEngine.Debug.Log("<color=#ff0000>StartLesson " + GetCurBigID() + "=======" + GetSubID() + "</color>");
		// The runner starts at the resolved position even when no step exists there; StartLesson
		// then just logs if the whole big ID is unknown.
		StartLesson(GetCurBigID(), GetSubID());
	}

	#endregion

	#region attach fun
	/**
	 * 刷新按钮
	 * */
	public void RefreshBtnEvt() {
		for (int i = 0; i < btnEvts.Count; i++) {
			if (GetIDIsFinish (btnEvts [i].bigID)) {
				btnEvts [i] = null;
				btnEvts.RemoveAt (i);
				i--;
			}
		}
	}

	/// <summary>
	/// Replays the open callback for two windows that may already be open, so their buttons get
	/// bound when progress arrives after they were shown.
	/// </summary>
	public void UpdateBtnEvt() {
		if (WndManage.Single._GetWnd("ui_tuiguan") != null) {
			Debug.Log("ui_tuigaun   UpdateBtnEvt");
			WndOpenCallBack("ui_tuiguan");
		}
		if (WndManage.Single._GetWnd("ui_main") != null) {
			Debug.Log("ui_main   UpdateBtnEvt");
			WndOpenCallBack("ui_main");
		}
	}

	private void OnCameraUserTouch()
    {
        
	}
	/// <summary>
	/// Offers a Camera event to the current position, then type 2 finishes a CameraTouch step and
	/// type 1 finishes a ClickMagnifier step.
	/// </summary>
	private void OnCameraUserTouchLesson(int type)
    {
        NotifyLessonBegin(ELMEvt_Type.ELMET_Camera, type.ToString(), string.Empty);
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.CameraTouch && type == 2) {
					LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
			} else if (LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.ClickMagnifier && type == 1) {
					LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
			}
		}
	}
	/// <summary>
	/// A manual skill cast offers a Skill event, with the hero ID as the compared argument and the
	/// count as the third.
	/// </summary>
	private void OnShoudongActive(ArmyFlag flag, int heroID, int count)
    {
        Debug.Log("<color=#ff0000>=======OnShoudongActive===" + flag + "===========" + heroID + "==" + count + "</color>");
        NotifyLessonBegin(ELMEvt_Type.ELMET_Skill, heroID.ToString(), count.ToString());
	}
	private void OnFirstTouchScene()
    {
        NotifyLessonBegin(ELMEvt_Type.ELMET_Camera, string.Empty, string.Empty);
	}
	/// <summary>
	/// Removes the fallen hero from its side's list, then checks whether a LeftHero step at the
	/// current position now sees exactly its expected survivors. If not, and performance is 0, it
	/// scans HeroDie-triggered lessons for a side and hero match.
	/// </summary>
	private void OnHeroDie(int hero, ArmyFlag flag)
    {
		Debug.Log("<color=#ff0000>=======OnHeroDie==============" + hero + "===" + flag + "</color>");
		string strHero = hero.ToString();
		bool isSkip = false;
		if (flag == ArmyFlag.Attacker) {
			for (int i = 0; i < LessonCondition.Single.attackList.Count; i++) {
				if (LessonCondition.Single.attackList[i] == strHero) {
					LessonCondition.Single.attackList.Remove(strHero);
					break;
				}
			}
		} else {
			for (int i = 0; i < LessonCondition.Single.defendList.Count; i++) {
				if (LessonCondition.Single.defendList[i] == strHero) {
					LessonCondition.Single.defendList.Remove(strHero);
					break;
				}
			}
		}
		LessonInfo nextLi = GetNextLesson();
		if (nextLi != null) {
			if (nextLi.EventTrigger1 == (int)ELMEvt_Type.ELMET_LeftHero) {
				List<string> strList = MemoryManage.Create<List<string>>(new List<string>());
				// EventTrigger3 lists the expected survivors separated by ';'; EventTrigger2 "L"
				// reads the attacker list and "R" the defender list.
				ParseString.ParseToken(nextLi.EventTrigger3, ";", strList);
				if (nextLi.EventTrigger2 == "L" && LessonCondition.Single.attackList.Count == strList.Count) {
					bool isSame = false;
					for (int i = 0; i < strList.Count; i++) {
						isSame = false;
						for (int j = 0; j < LessonCondition.Single.attackList.Count; j++) {
							if (LessonCondition.Single.attackList[j] == strList[i]) {
								isSame = true;
								break;
							}
						}
						if (!isSame) {
							break;
						}
					}
					// isSame is true only if every expected hero was found and the counts match.
					// Example: "101;102" matches ["102","101"]. An empty expected list never
					// matches, because isSame stays false.
					if (isSame) {
						LessonCondition.Single.SetState(nextLi, ELM_State.ELMS_Pre);
						isSkip = true;
					}
				} else if (nextLi.EventTrigger2 == "R" && LessonCondition.Single.defendList.Count == strList.Count) {
					bool isSamer = false;
					for (int i = 0; i < strList.Count; i++) {
						isSamer = false;
						for (int j = 0; j < LessonCondition.Single.defendList.Count; j++) {
							if (LessonCondition.Single.defendList[j] == strList[i]) {
								isSamer = true;
								break;
							}
						}
						if (!isSamer) {
							break;
						}
					}
					if (isSamer) {
						LessonCondition.Single.SetState(nextLi, ELM_State.ELMS_Pre);
						isSkip = true;
					}
				}
			}
		}
		if (LessonCondition.Single != null && LessonCondition.Single.performance == 0 && !isSkip) {
			int type = (int)ELMEvt_Type.ELMET_HeroDie;
			int count = MonoEX.Singleton<SData_LessonData>.Single.GetLessonCountByEvt(type);
			LessonInfo nextLi1 = null;
			for (int i = 0; i < count; i++) {
				LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.GetLessonByEvt(type, i);
				if (li != null) {
					if (!GetIDIsFinish(li.ID)) {
						// A match at the current position becomes Pre immediately. Otherwise the
						// first match found is kept in nextLi1 and set to Pre.
						if (li.EventTrigger2 == "L" && flag == ArmyFlag.Attacker && strHero == li.EventTrigger3) {
							if (nextLi == li) {
								LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
								break;
							} 
							if (nextLi1 == null) {
								nextLi1 = li;
							}
						} else if (li.EventTrigger2 == "R" && flag == ArmyFlag.Defender && strHero == li.EventTrigger3) {
							if (nextLi == li) {
								LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
								break;
							} 
							if (nextLi1 == null) {
								nextLi1 = li;
							}
						}
					}
				}
				if (nextLi1 != null) {
					LessonCondition.Single.SetState(nextLi1, ELM_State.ELMS_Pre);
				}
			}
		}
	}

	/// <summary>
	/// Returns the step at the current position rather than the one after it.
	/// </summary>
	private LessonInfo GetNextLesson() {
		int bid = GetCurBigID();
		int sid = GetSubID();
		LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.Get(bid, sid);
		return li;
	}

	private void GetFightParameter() {
		
	}
	
	/// <summary>
	/// Runs on every window open. It updates loading and fight flags, attaches handlers for
	/// bindings whose evt2 names this window (polling in a coroutine when the widget is not built
	/// yet), and hooks the touch window's close widgets.
	/// </summary>
	private void WndOpenCallBack(object param)
    {
		string wndName = (string)param;
		if (wndName == "ui_prefight") {
			isLoading = true;
		} 
		// FightIsEnd is reset as each fight window opens, so the OnFightEnd skip rule only sees
		// the fight that is running now.
		if (wndName == fightWndName) {
			LessonCondition.Single.curWnd = wndName;
			LessonCondition.Single.FightIsEnd = false;
			// With performance 0 the three charge buttons start disabled, and the charge flag is
			// written as "0" to user data.
			if (LessonCondition.Single.performance == 0 && wnd_fight.Single != null && wnd_fight.Single.Instance != null) {
				wnd_fight.Single.AllChargeBtnEnable = false;
				wnd_fight.Single.HeroChargeBtnEnable = false;
				wnd_fight.Single.SBChargeBtnEnable = false;
                UserDatas.SetUserData("ACharge", "0");
			}
		}
		Wnd wnd = WndManage.Single._GetWnd(wndName);
		// Building, stage, portal and 3D-object bindings are scene clicks handled by
		// OnClickBuilding and OnColliderBuilding, not UI widgets.
		for (int i =0; i <  btnEvts.Count; i++) {
			if (btnEvts[i].clickType == ELMBC_Type.ELMBC_OPBuild
			    || btnEvts[i].clickType == ELMBC_Type.ELMBC_OPGK
			    || btnEvts[i].clickType == ELMBC_Type.ELMBC_OPPortal
			    || btnEvts[i].clickType == ELMBC_Type.ELMBC_3DObj) {
				continue;
			}
			// Long-press bindings use onPress so both press and release are seen. Other bindings
			// use onClick. Each kind is checked against its own registry to avoid double binding.
			if (btnEvts[i].clickType == ELMBC_Type.ELMBC_OPBtnPress) {
				if (wndName == btnEvts[i].evt2) {
					if (!CheckBtnBoolDelegate(btnEvts[i].evt2, btnEvts[i])) {
						GameObject go = wnd.FindWidgetSeq(btnEvts[i].evt3);
						if (go != null) {
							AddBtnBoolDelegate(wndName, go, btnEvts[i]);
						} else {
							// One polling coroutine per window and widget path, so repeated opens
							// do not stack pollers.
							if (!IsHasCoroutine(wndName, btnEvts[i].evt3)) {
								Coroutine co = StartCoroutine(coBindEvt(wnd, btnEvts[i].evt3, btnEvts[i]));
								AddWndCoroutine(wndName, btnEvts[i].evt3, co);
							}
						}
					}
				}
			} else {
				if (wndName == btnEvts[i].evt2) {
					if (!CheckBtnDelegate (btnEvts [i].evt2, btnEvts [i])) {
						GameObject go = wnd.FindWidgetSeq(btnEvts[i].evt3);
						if (go != null) {
							AddBtnDelegate(wndName, go, btnEvts [i]);
						} else {
							if (!IsHasCoroutine(wndName, btnEvts[i].evt3)) {
								Coroutine co = StartCoroutine(coBindEvt(wnd, btnEvts [i].evt3, btnEvts [i]));
								AddWndCoroutine(wndName, btnEvts[i].evt3, co);
							}
						}
					}
				}
			}
		}
		if (wndName == TouchWndName) {
			Wnd wnd1 = WndManage.Single._GetWnd(wndName);
			if (wnd1 != null) {
				for (int i = 0; i < CloseBtnName.Length; i++) {
					GameObject go = wnd1.FindWidget(CloseBtnName[i]);
					if (go != null) {
						// A handler is added each time the touch window opens. Clicking a close
						// widget finishes a ClickMask step by setting the state directly.
						UIEventListener.Get(go.gameObject, true).onClick += delegate(GameObject _go) {
							if (LessonCondition.Single != null && LessonCondition.Single.curLi != null && LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.ClickMask) {
								LessonCondition.Single.state = ELM_State.ELMS_Finish;
							}
						};
					}
				}
			}
		}
	}

	/// <summary>
	/// Binds the UI handlers for one step, using the window named by each binding instead of the
	/// window just opened. This covers a step that becomes current while its window is already
	/// open.
	/// </summary>
	public void CheckBtnEvt(LessonInfo li) {
		if (li == null) {
			return;
		}
		for (int i = 0; i < btnEvts.Count; i++) {
			if (li.ID == btnEvts[i].bigID && li.SubID == btnEvts[i].subID) {
				if (btnEvts[i].clickType == ELMBC_Type.ELMBC_OPBuild
				    || btnEvts[i].clickType == ELMBC_Type.ELMBC_OPGK
				    || btnEvts[i].clickType == ELMBC_Type.ELMBC_OPPortal
				    || btnEvts[i].clickType == ELMBC_Type.ELMBC_3DObj) {
					continue;
				}
				if (btnEvts[i].clickType == ELMBC_Type.ELMBC_OPBtnPress) {
					Wnd wnd = WndManage.Single._GetWnd(btnEvts[i].evt2);
					if (wnd != null) {
						if (!CheckBtnBoolDelegate(btnEvts[i].evt2, btnEvts[i])) {
							GameObject go = wnd.FindWidgetSeq(btnEvts[i].evt3);
							if (go != null) {
								AddBtnBoolDelegate(btnEvts[i].evt2, go, btnEvts[i]);
							} else {
								if (!IsHasCoroutine(btnEvts[i].evt2, btnEvts[i].evt3)) {
									Coroutine co = StartCoroutine(coBindEvt(wnd, btnEvts[i].evt3, btnEvts[i]));
									AddWndCoroutine(btnEvts[i].evt2, btnEvts[i].evt3, co);
								}
							}
						} else {
							CLog.LogWarning("CheckBtnEvt wnd is null  li id sub " + li.ID + " " + li.SubID + " ");
						}
					}
				} else {
					if (!CheckBtnDelegate(btnEvts[i].evt2, btnEvts[i])) {
						Wnd wnd = WndManage.Single._GetWnd(btnEvts[i].evt2);
						if (wnd != null) {
							GameObject go = wnd.FindWidgetSeq(btnEvts[i].evt3);
							if (go != null) {
								AddBtnDelegate(btnEvts[i].evt2, go, btnEvts[i]);
							} else {
								if (!IsHasCoroutine(btnEvts[i].evt2, btnEvts[i].evt3)) {
									Coroutine co = StartCoroutine(coBindEvt(wnd, btnEvts[i].evt3, btnEvts[i]));
									AddWndCoroutine(btnEvts[i].evt2, btnEvts[i].evt3, co);
								}
							}
						} else {
							CLog.LogWarning("CheckBtnEvt wnd is null  li id sub " + li.ID + " " + li.SubID + " ");
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Polls every 0.1 real seconds for a widget that may be built after its window opens, then
	/// binds it. Bindings for another big ID are abandoned unless they are main-trigger bindings.
	/// </summary>
	private IEnumerator coBindEvt(Wnd wnd, string btnStr, LMButtonEvt evt) {
		GameObject gow = null;
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi.ID != evt.bigID && evt.clickType != ELMBC_Type.ELMBC_Main) {
				CLog.LogWarning("coBindEvt is Stop " + LessonCondition.Single.curLi.ID + " " + evt.bigID + " " + evt.subID);
				yield break;
			}
		}
		// Stops when the window closes or becomes invalid; WndCloseCallBack also stops these
		// coroutines through DelWndCoroutine.
		while (wnd != null && wnd.Valid) {
			gow = wnd.FindWidgetSeq(btnStr);
			if (gow != null) {
				break;
			}
			yield return MemoryManage.Create<WaitForSecondsRealtime>(new WaitForSecondsRealtime(0.1f));
		}

		if (gow != null) {
			if (evt.clickType == ELMBC_Type.ELMBC_OPBtnPress) {
				AddBtnBoolDelegate(wnd.Name, gow, evt);
			} else {
				AddBtnDelegate(wnd.Name, gow, evt);
			}

		}
		yield return null;
	}
	/// <summary>
	/// UI click handlers per window name. Entries are unhooked and dropped when that window closes,
	/// so a reopened window binds fresh widgets.
	/// </summary>
	Dictionary<string, List<LMDelegate>> m_evtDict = MemoryManage.Create<Dictionary<string, List<LMDelegate>>> (new Dictionary<string, List<LMDelegate>>());
	/// <summary>
	/// The delegate captures evt so a click reaches SendBtnEvt with its binding. The same binding
	/// object is never hooked twice per window.
	/// </summary>
	private void AddBtnDelegate(string wndName, GameObject got, LMButtonEvt evt) {
		UIEventListener.VoidDelegate dele = delegate(GameObject go) {
			SendBtnEvt(evt);
		};
		if (m_evtDict.ContainsKey(wndName)) {
			for (int i = 0; i < m_evtDict[wndName].Count; i++) {
				if (m_evtDict[wndName][i].bEvt == evt) {
					return ;
				}
			}
		}
		UIEventListener.Get(got, true).onClick += dele;
		LMDelegate lmds = MemoryManage.Create<LMDelegate>(new LMDelegate(got, dele, evt.evt3, evt));
		List<LMDelegate> lds = null;
		if (m_evtDict.ContainsKey(wndName)) {
			lds = m_evtDict [wndName];
			lds.Add (lmds);
		} else {
			lds = MemoryManage.Create<List<LMDelegate>> (new List<LMDelegate>());
			lds.Add (lmds);
			m_evtDict.Add (wndName, lds);
		}
	}
	/// <summary>
	/// Matches by binding reference, not by widget path, so two bindings on one widget can both be
	/// hooked.
	/// </summary>
	private bool CheckBtnDelegate(string wndName, LMButtonEvt evt) {
		List<LMDelegate> lds = null;
		if (m_evtDict.ContainsKey(wndName)) {
			lds = m_evtDict [wndName];
			for (int i = 0; i < lds.Count; i++) {
				if (lds [i].bEvt == evt) {
					return true;
				}
			}
		} else {
			return false;
		}
		return false;
	}
	Dictionary<string, List<LMBoolDelegate>> m_evtBoolDict = MemoryManage.Create<Dictionary<string, List<LMBoolDelegate>>> (new Dictionary<string, List<LMBoolDelegate>>());
	/// <summary>
	/// Press handler for long-press steps: records a press as IsLongPressUp 1 and a release as 2,
	/// with the button name, when the step has a LongPressSkill rule. SendBtnEvt fires on both
	/// press and release. Callers check CheckBtnBoolDelegate first, because this method does not
	/// check for duplicates.
	/// </summary>
	private void AddBtnBoolDelegate(string wndName, GameObject got, LMButtonEvt evt) {
		UIEventListener.BoolDelegate dele = delegate(GameObject go, bool isPressed) {
			LessonInfo li1 = MonoEX.Singleton<SData_LessonData>.Single.Get(evt.bigID, evt.subID);
			if (li1 != null) {
				LM_Skip lsp = li1.GetLM_Skip(ELMSkip_Type.LongPressSkill);
				if ((lsp != null) && (isPressed == false)) {
					LessonCondition.Single.IsLongPressUp = 2;
					LessonCondition.Single.LongPressBtnName = li1.Operation3rd;
				} else if ((lsp != null) && (isPressed == true)) {
					LessonCondition.Single.IsLongPressUp = 1;
					LessonCondition.Single.LongPressBtnName = li1.Operation3rd;
				}
			}
			SendBtnEvt(evt);
		};
		UIEventListener.Get (got, true).onPress += dele;
		LMBoolDelegate lmds = MemoryManage.Create<LMBoolDelegate>(new LMBoolDelegate(got, dele, evt.evt3, evt));
		List<LMBoolDelegate> lds = null;
		if (m_evtBoolDict.ContainsKey(wndName)) {
			lds = m_evtBoolDict[wndName];
			lds.Add(lmds);
		} else {
			lds = MemoryManage.Create<List<LMBoolDelegate>>(new List<LMBoolDelegate>());
			lds.Add(lmds);
			m_evtBoolDict.Add(wndName, lds);
		}
	}
	
	private bool CheckBtnBoolDelegate(string wndName, LMButtonEvt evt) {
		List<LMBoolDelegate> lds = null;
		if (m_evtBoolDict.ContainsKey(wndName)) {
			lds = m_evtBoolDict[wndName];
			for (int i = 0; i < lds.Count; i++) {
				if (lds [i].bEvt == evt) {
					return true;
				}
			}
		}else {
			return false;
		}
		return false;
	}

	/// <summary>
	/// Converts a dragged hero to its column index, then fires the fight-window binding whose
	/// widget path contains "hero" plus that index, only for the current step. Example: column 2
	/// matches a path containing "hero2".
	/// </summary>
	private void OnDragEnds(int heroid, bool isDrag) {
		if (wnd_fight.Single != null && wnd_fight.Single.LeftHeroPanel != null) {
			int hero_id = wnd_fight.Single.LeftHeroPanel.ColumnIndexOf(heroid);
			if (hero_id == -1) {
				return;
			}
			List<LMDelegate> ld = null;
			if (m_evtDict.ContainsKey(fightWndName)) {
				ld = m_evtDict[fightWndName];
				for (int i = 0; i < ld.Count; i++) {
					if (ld[i].btnPath.IndexOf("hero" + hero_id.ToString()) != -1) {
						if (LessonCondition.Single.curLi != null && LessonCondition.Single.curLi.ID == ld[i].bEvt.bigID && LessonCondition.Single.curLi.SubID == ld[i].bEvt.subID) {
							SendBtnEvt(ld[i].bEvt);
						}
					}
				}
			}

		}
	}

    /// <summary>
    /// On window close: ui_success finishes a ClickBtn step naming it, every handler hooked on this
    /// window's widgets is removed, and pending bind coroutines are stopped. Handlers must go here,
    /// or a reopened window would fire them twice.
    /// </summary>
    private void WndCloseCallBack(object param)
    {
        string wndName = (string)param;
		if (wndName == "ui_prefight") {
			isLoading = false;
		}
		if (wndName == "ui_success") {
			if (LessonCondition.Single.curLi != null && LessonCondition.Single.curLi.Operation == (int)ELMOp_Type.ClickBtn) {
				if (LessonCondition.Single.curLi.Operation2nd == wndName) {
					LessonCondition.Single.SetState(LessonCondition.Single.curLi, ELM_State.ELMS_Finish);
				}
			}
		}
		if (m_evtDict.ContainsKey(wndName)) {
			List<LMDelegate> lds = m_evtDict [wndName];
			for (int i = 0; i < lds.Count; i++) {
				if (lds [i].go != null) {
					UIEventListener.Get (lds [i].go, false).onClick -= lds [i].dele;
				}
			}
			lds.Clear ();
			m_evtDict.Remove (wndName);
		}

		if (m_evtBoolDict.ContainsKey(wndName)) {
			List<LMBoolDelegate> lds = m_evtBoolDict[wndName];
			for (int i = 0; i < lds.Count; i++) {
				if (lds[i].go != null) {
					UIEventListener.Get (lds[i].go, false).onPress -= lds[i].dele;
				}
			}
			lds.Clear();
			m_evtBoolDict.Remove(wndName);
		}
		DelWndCoroutine(wndName);
    }
    
    private void FightShowCallBack(object param)
    {
		
	}
	#endregion
	#region attach fun 2
	/// <summary>
	/// Pending bind coroutines by window name, each tagged with its widget path so duplicates can
	/// be detected and all stopped on close.
	/// </summary>
	private Dictionary<string, List<LMCoroutine> > m_wndCoroutine = MemoryManage.Create<Dictionary<string, List<LMCoroutine> >> (new Dictionary<string, List<LMCoroutine>>());
	private bool IsHasCoroutine(string wndName, string pathName) {
		if (m_wndCoroutine != null && m_wndCoroutine.ContainsKey(wndName)) {
			List<LMCoroutine> corou = m_wndCoroutine[wndName];
			if (corou != null) {
				for (int i = 0; i < corou.Count; i++) {
					if (corou[i].m_name == pathName) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Adds a coroutine record unless the same path is already tracked for the window. The null
	/// branch rebuilds the dictionary if it was lost.
	/// </summary>
	private void AddWndCoroutine(string wndName, string pathName, Coroutine cor) {
		if (m_wndCoroutine == null) {
			m_wndCoroutine = MemoryManage.Create<Dictionary<string, List<LMCoroutine>>>(new Dictionary<string, List<LMCoroutine>>());
			List<LMCoroutine> corou = MemoryManage.Create<List<LMCoroutine>>(new List<LMCoroutine>());
			LMCoroutine lmc = MemoryManage.Create<LMCoroutine>(new LMCoroutine(pathName, cor));
			corou.Add(lmc);
			m_wndCoroutine.Add(wndName, corou);
		} else if (m_wndCoroutine.ContainsKey(wndName)) {
			List<LMCoroutine> corou = m_wndCoroutine[wndName];
			if (corou != null) {
				bool isHas = false;
				for (int i = 0; i < corou.Count; i++) {
					if (corou[i] != null && corou[i].m_name == pathName) {
						isHas = true;
						break;
					}
				}
				if (!isHas) {
					LMCoroutine lmc = MemoryManage.Create<LMCoroutine>(new LMCoroutine(pathName, cor));
					corou.Add(lmc);
				}
			}
		} else {
			List<LMCoroutine> corou = MemoryManage.Create<List<LMCoroutine>>(new List<LMCoroutine>());
			LMCoroutine lmc = MemoryManage.Create<LMCoroutine>(new LMCoroutine(pathName, cor));
			corou.Add(lmc);
			m_wndCoroutine.Add(wndName, corou);
		}
	}

	/// <summary>
	/// Stops every tracked coroutine of the window, disposes its record, and forgets the window.
	/// </summary>
	private void DelWndCoroutine(string wndName) {
		if (m_wndCoroutine != null && m_wndCoroutine.ContainsKey(wndName)) {
			List<LMCoroutine> corou = m_wndCoroutine[wndName];
			if (corou != null) {
				for (int i = 0; i < corou.Count; i++) {
					if (corou[i] != null && corou[i].m_Coroutine != null) {
						StopCoroutine(corou[i].m_Coroutine);
						corou[i].Dispose();
					}
				}
				corou.Clear();
			}
			corou = null;
			m_wndCoroutine.Remove(wndName);
		}
	}
	#endregion
    private void OnCityMapLoadFinish(int mapID)
    {
	
	}
	#region 交互点触发
    /// <summary>
    /// Scene click on a model. A building binding matching the object name is sent through
    /// SendBtnEvt. Stage, portal and 3D-object matches only hide the hint arrow of the current
    /// step; collider contact completes those in OnColliderBuilding.
    /// </summary>
    private void OnClickBuilding(object _obj)
    {
        if (_obj == null)
        {
            return;
        }
		GameObject gem = _obj as GameObject;
		if (gem == null) {
			return;
		}
		for (int i =0; i <  btnEvts.Count; i++) {
			if (btnEvts[i].clickType == ELMBC_Type.ELMBC_OPBuild) {
                if(gem.name == btnEvts[i].evt2)
                {
                    SendBtnEvt(btnEvts[i]);
                }
			}else if(btnEvts[i].clickType == ELMBC_Type.ELMBC_OPGK) {
                // A stage object is matched through its IdentityCard and its grandparent's name.
                // For random events, the third ';'-separated field of Detail is compared, for
                // example "a;b;gk7" gives "gk7". For other identities, the whole Detail is
                // compared.
                if(gem.transform.parent != null && gem.transform.parent.parent != null)
                {
                    IdentityCard ict = gem.GetComponent<IdentityCard>();
                    if(ict != null)
                    {
                        if(ict.identity == IdentityType.RandomEvent)
                        {
                            List<string> lst = MemoryManage.Create<List<string>>(new List<string>());
                            ParseString.ParseToken(ict.Detail, ";", lst);
                            if(lst.Count >= 3)
                            {
                                if(lst[2] == btnEvts[i].evt2 && gem.transform.parent.parent.name == btnEvts[i].evt3)
                                {
                                    CloseHint(btnEvts[i].bigID, btnEvts[i].subID);
                                }
                            }
                        }else if(ict.Detail == btnEvts[i].evt2 && gem.transform.parent.parent.name == btnEvts[i].evt3)
                        {
                            CloseHint(btnEvts[i].bigID, btnEvts[i].subID);
                        }
                    }
                }
			}else if(btnEvts[i].clickType == ELMBC_Type.ELMBC_OPPortal) {
                if(gem.name == btnEvts[i].evt2)
                {
                    CloseHint(btnEvts[i].bigID, btnEvts[i].subID);
                }
            }
            else if (btnEvts[i].clickType == ELMBC_Type.ELMBC_3DObj)
            {
                if (gem.name == btnEvts[i].evt3)
                {
                    CloseHint(btnEvts[i].bigID, btnEvts[i].subID);
                }
            }
        }
    }
    /// <summary>
    /// Collider contact with a scene object sends the stage, portal and 3D-object bindings, matched
    /// the same way as OnClickBuilding. Buildings are left to the click path.
    /// </summary>
    private void OnColliderBuilding(object _obj)
    {
        if (_obj == null)
        {
            return;
        }
		GameObject gem = _obj as GameObject;
		if (gem == null) {
			return;
		}
		for (int i =0; i <  btnEvts.Count; i++) {
			if(btnEvts[i].clickType == ELMBC_Type.ELMBC_OPGK) {
                if(gem.transform.parent != null && gem.transform.parent.parent != null)
                {
                    IdentityCard ict = gem.GetComponent<IdentityCard>();
                    if(ict != null)
                    {
                        if(ict.identity == IdentityType.RandomEvent)
                        {
                            List<string> lst = MemoryManage.Create<List<string>>(new List<string>());
                            ParseString.ParseToken(ict.Detail, ";", lst);
                            if(lst.Count >= 3)
                            {
                                if(lst[2] == btnEvts[i].evt2 && gem.transform.parent.parent.name == btnEvts[i].evt3)
                                {
                                    SendBtnEvt(btnEvts[i]);
                                }
                            }
                        }else if(ict.Detail == btnEvts[i].evt2 && gem.transform.parent.parent.name == btnEvts[i].evt3)
                        {
                            SendBtnEvt(btnEvts[i]);
                        }
                    }
                }
			}else if(btnEvts[i].clickType == ELMBC_Type.ELMBC_OPPortal) {
                if(gem.name == btnEvts[i].evt2)
                {
                    SendBtnEvt(btnEvts[i]);
                }
            }
            else if (btnEvts[i].clickType == ELMBC_Type.ELMBC_3DObj)
            {
                if (gem.name == btnEvts[i].evt3)
                {
                    SendBtnEvt(btnEvts[i]);
                }
            }
        }
    }
	#endregion
    #region evt

	/// <summary>
	/// Entry point for all game events. Does nothing while closed, and packs the arguments in the
	/// order OnLessonEvtBegin unpacks them.
	/// </summary>
	private void NotifyLessonBegin(ELMEvt_Type type, string evt2, string evt3) {
		if (IsClose) {
			return;
		}
		OnLessonEvtBegin(MemoryManage.Create<object[]>(new object[]{type, evt2, evt3}));
	}
	/// <summary>
	/// Offers an event to the current position first. If that step does not match, scans the first
	/// sub step of every unfinished big lesson for a matching main or sub trigger and starts the
	/// lowest big ID among the matches.
	/// </summary>
	private void OnLessonEvtBegin(object[] args) {
		ELMEvt_Type type = ELMEvt_Type.ELMET_None;
		string evt2 = string.Empty;
		string evt3 = string.Empty;
		if (args != null && args.Length == 3) {
			type = (ELMEvt_Type)args[0];
			evt2 = (string)args[1];
			evt3 = (string)args[2];
		} else {
			Debug.LogError ("OnLessonEvtBegin  is err");
			return;
		}
        // Only the exact current position is tried here, with its conditions and prerequisite
        // checked inside CheckEvtCanDo.
        LessonInfo li = CheckEvtCanDo(type, evt2, evt3);

		// A matching current step only becomes Pre when no step is active; no runner is started
		// for it here.
		if (li != null) {
			if (LessonCondition.Single.curLi == null) {
				LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
			}
		} else {
			foreach (KeyValuePair<int, List< LessonInfo>> kv in MonoEX.Singleton<SData_LessonData>.Single.Data) {
				if (!GetIDIsFinish(kv.Key)) {
					for (int j = 0; j < kv.Value.Count; j++) {
						// Only sub step 1 can open a lesson from an event; later sub steps are
						// reached through runners and skips.
						if (kv.Value[j].SubID != 1) {
							continue;
						}
						if (!CheckLastZYID(kv.Value[j].LastZhiyinID)) {
							continue;
						}
						if (!CheckAddCondition(kv.Value[j])) {
							continue;
						}
						// The first step of the current big ID is not reopened once progress is
						// past it, unless the step is marked IsHuiFu.
						if (GetCurBigID() == kv.Value[j].ID) {
							if (GetSubID() > kv.Value[j].SubID && kv.Value[j].IsHuiFu == 0) {
								continue;
							}
						}
						if (kv.Value[j].EventTrigger1 == (short)type) {
							if (EventCompare(type, evt2, evt3, kv.Value[j] ,false)) {
								if (CheckEvtTrigger(kv.Value[j], true)) {
									if (li == null) {
										li = kv.Value[j];
									}
									// Keeps the smallest big ID among matches. Example: candidates
									// from lessons 7 and 4 leave lesson 4. The sub comparison
									// rarely applies, since only sub 1 entries reach here.
									if (li.ID > kv.Key) {
										li = kv.Value[j];
									} else if (li.ID == kv.Key && li.SubID > kv.Value[j].SubID) {
										li = kv.Value[j];
									}
								}
							}
						} else if (kv.Value[j].SubEventTrigger1 == (short)type) {
							// The sub-trigger branch compares the sub trigger fields (isSub
							// true) and then checks the main trigger (false). This is the reverse
							// of the main branch.
							if (EventCompare(type, evt2, evt3, kv.Value[j] , true)) {
								if (CheckEvtTrigger(kv.Value[j], false)) {
									if (li == null) {
										li = kv.Value[j];
									}
									if (li.ID > kv.Key) {
										li = kv.Value[j];
									} else if (li.ID == kv.Key && li.SubID > kv.Value[j].SubID) {
										li = kv.Value[j];
									}
								}
							}
						}
					}
				}
			}
			// The chosen lesson becomes Pre if nothing is active, and a runner starts for it,
			// superseding any running ones.
			if (li != null) {
				if (LessonCondition.Single.curLi == null) {
					LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
				}
				StartLesson(li.ID, li.SubID);
			}
		}
	}
	
	public void JuQingStart() {
		NotifyLessonBegin(ELMEvt_Type.ELMET_StartJuQing, string.Empty, string.Empty);
	}

	/// <summary>
	/// Announces the finish first, so listeners still see this step, then undoes its performance
	/// effects with LessonEnd.
	/// </summary>
	public void OnLessonEvtEnd(LessonInfo li){
		LMEvent.PostLessonFinish(li);

        LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.LessonFinish, li));
        LMEvent.PostLessonEvent(fun);
        LessonEnd(li);
        RemoveLessonState(li);

	}

    
    /// <summary>
    /// Handles a bound widget or scene object being used. Operation bindings finish the step only
    /// when it is the current one. Trigger bindings are checked against prerequisite, finished
    /// state and add conditions, then notify, record a later sub step, or jump.
    /// </summary>
    public void SendBtnEvt(LMButtonEvt evt) {
		LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.Get(evt.bigID, evt.subID);
		if (li == null) {
			CLog.LogError("SendBtnEvt is err" + " bigID == " + evt.bigID + " subID==" + evt.subID);
			return;
		}
		// All operation kinds are handled alike: the press completes the step only if it is
		// current, and never starts or moves one.
		if (evt.clickType == ELMBC_Type.ELMBC_OP 
		    || evt.clickType == ELMBC_Type.ELMBC_AnyOp 
		    || evt.clickType == ELMBC_Type.ELMBC_OPBtnPress
		    || evt.clickType == ELMBC_Type.ELMBC_OPBuild
		    || evt.clickType == ELMBC_Type.ELMBC_OPGK
		    || evt.clickType == ELMBC_Type.ELMBC_OPPortal
		    || evt.clickType == ELMBC_Type.ELMBC_3DObj) {
			if (LessonCondition.Single.curLi == li) {
				LessonCondition.Single.state = ELM_State.ELMS_Finish;
			}
			return;
		}
		if (li != null) {//依赖条件
			if (CheckLastZYID(li.LastZhiyinID)) {
				// Sub-trigger bindings pass the prerequisite check but take no further action.
				bool flag = evt.clickType == ELMBC_Type.ELMBC_Sub ? true: false;
				if (!flag) {
					if (GetIDIsFinish(li.ID)) {//该引导以完成
						return;
					}
					if (!CheckAddCondition(li)) {
						return;
					}
					int bid = GetCurBigID();
					int sid = GetSubID();
					// Current position: the press is offered as a Button event with the step's own
					// trigger fields, so the comparison in CheckEvtCanDo succeeds by construction.
					if (li.ID == bid && li.SubID == sid) {//当前引导
						NotifyLessonBegin(ELMEvt_Type.ELMET_Button, li.EventTrigger2, li.EventTrigger3);
					}
					else if (bid == li.ID) {
						// Same big ID, later sub step: recorded for isSkip. An earlier sub step or
						// a non-Button trigger is ignored.
						if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_Button && li.SubID - sid > 0) {
							SkipLessonInfo.Single.SetSkipInfo(li, ELMSkip_Lvl.StartBigSubID, li.ID, li.SubID);
						}
					}
					else {
						// Different big ID: SkipBigID marks the current big ID finished and starts
						// the button's lesson.
						if (LessonCondition.Single.curLi == null) {
							LessonCondition.Single.SetState(li, ELM_State.ELMS_Pre);
						}
						SkipBigID(bid, li.ID, li.SubID);
					}
				}
			}
		}
	}

	//引导分支
	public void SendSubEvt(LMButtonEvt evt) {
		LessonInfo li = MonoEX.Singleton<SData_LessonData>.Single.Get(evt.bigID, evt.subID);
		if (li != null) {
			if (CheckLastZYID(li.LastZhiyinID)) {
				if (CheckLastZYID(li.LastZhiyinID)) {
				}
			}
		}
	}
	
	/// <summary>
	/// Fight-window steps wait for the window in coShowWnd before the gesture is placed. Other
	/// steps post an OpenShowShi event for listeners to handle. The return value is null in both
	/// cases.
	/// </summary>
	public GameObject ShowGestureWnd(LessonInfo li) {
		if (li != null && li.Operation2nd == fightWndName) {
			StartCoroutine(coShowWnd(li));
		} else {
			LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.OpenShowShi, li));
            LMEvent.PostLessonEvent(fun);
		}
		return null;
	}
	/// <summary>
	/// Posts an OpenTips event and returns null; placement is left to listeners.
	/// </summary>
	public GameObject ShowTipsWnd(LessonInfo li) {
		LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.OpenTips, li));
        LMEvent.PostLessonEvent(fun);
		return null;
	}

	/// <summary>
	/// Order matters: the fight window must exist before OpenShowShi is posted, and the touch
	/// window must exist before gesture, mask and mask background are set.
	/// </summary>
	private IEnumerator coShowWnd(LessonInfo li) {
		if (li == null) {
			yield break;
		}
		while (WndManage.Single._GetWnd(fightWndName) == null) {
			yield return null;
		}
		LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.OpenShowShi, li));
        LMEvent.PostLessonEvent(fun);
		while(WndManage.Single._GetWnd(TouchWndName) == null) {
			yield return null;
		}
	
		SetLessonShowShi(li);
		SetLessonMask(li);
		SetLessonMaskBg(li);
		// The tip needs its own window and one extra frame after it appears before SetLessonTips
		// positions it.
		if (li.TipsType != string.Empty && li.TipsType != "-1") {
			while(WndManage.Single._GetWnd(TipWndName) == null) {
				yield return null;
			}
			yield return null;
			SetLessonTips(li);
		}
		yield return null;
	}

	/// <summary>
	/// Positions the tip bubble next to the step's button for ClickBtn and ClickLongPress steps.
	/// The 3D-camera follower is disabled and the screen-space follower anchored to the button with
	/// offset (TipsX, TipsY).
	/// </summary>
	private void SetLessonTips(LessonInfo li) {
		if (li == null) {
			return;
		}
		if (li.TipsType != string.Empty && li.TipsType != "-1") {
			Wnd wnd = WndManage.Single._GetWnd(li.Operation2nd);
			if (wnd != null) {
				GameObject gog = wnd.FindWidgetSeq(li.Operation3rd);
				if (li.Operation == (int)ELMOp_Type.ClickBtn || li.Operation == (int)ELMOp_Type.ClickLongPress) {
					if (gog != null) {
						Wnd wnditips = WndManage.Single._GetWnd(TipWndName);
						if (wnditips == null) {
							return;
						}
						GameObject gollTips = wnditips.FindWidget("BG");
						if (gollTips == null) {
							return;
						}

						string desc2 = li.GetPropInfo(ELMProp_Type.TipsIMG);
						GameObject go = wnditips.FindWidget("BG/Text/img");
						UISprite spr = (go == null) ? null : go.GetComponent<UISprite>();
						if (spr != null) {
							// A missing TipsIMG property ("-1" or empty) falls back to a fixed
							// sprite name.
							if (desc2 == "-1" || desc2 == string.Empty) {
								spr.spriteName = "img1028";
							} else {
								spr.spriteName = desc2;
							}
						}
						UISysScaleFixed fo = gollTips.GetComponent<UISysScaleFixed>();
						UI3DCameraFixed uo = gollTips.GetComponent<UI3DCameraFixed>();
						if (uo != null) {
							uo.enabled = false;
						}
						if (fo != null) {
							fo.enabled = true;
							fo.Init(gog.transform, new Vector3(li.TipsX, li.TipsY, 0), null);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows only the gesture widget named by ShoushiType, hiding every other child of the touch
	/// window. For button steps, the gesture follows the target button at offset (ShoushiX,
	/// ShoushiY).
	/// </summary>
	private void SetLessonShowShi(LessonInfo li) {
		Wnd wnd = WndManage.Single._GetWnd(TouchWndName);
		GameObject content = wnd.GetGameObject();
		GameObject shoushiGo = wnd.FindWidgetSeq(li.ShoushiType);
		if (shoushiGo == null) {
			return;
		}
		Transform shouShi = shoushiGo.transform;
		GameObject clickGo = null;

		if (shouShi != null) {
			for (int i = 0; i < content.transform.childCount;i ++) {
				content.transform.GetChild(i).gameObject.SetActive(false);
			}
			if (shoushiGo != null) {
				shoushiGo.SetActive(true);
				UISysScaleFixed luui = shoushiGo.GetComponent<UISysScaleFixed>();
				if (luui != null) {
					if (li.Operation == (int)ELMOp_Type.ClickBtn || li.Operation == (int)ELMOp_Type.ClickLongPress) {
						luui.enabled = true;
						UI3DCameraFixed uuu = shoushiGo.GetComponent<UI3DCameraFixed>();
						uuu.enabled = false;
						Wnd wn = WndManage.Single._GetWnd(li.Operation2nd);
						if (wn != null) {
							clickGo = wn.FindWidgetSeq(li.Operation3rd);
							if (clickGo != null) {
								luui.Init(clickGo.transform, MemoryManage.Create<Vector3>(new Vector3(li.ShoushiX, li.ShoushiY, 0)), null);
								string[] maskpath = null;
								int maskCount = li.GetPerDListCount(ELMPer_Type.Mask, out maskpath);
								// Without a Mask performance, MaskGuide moves the target button
								// onto the guide panel at its current local position, after
								// activating it and its collider.
								if (maskCount == 0) {
									MaskGuide mk = content.GetComponent<MaskGuide>();
									if (mk != null) {
										clickGo.SetActive(true);
										BoxCollider bx = clickGo.GetComponent<BoxCollider>();
										if (bx != null) {
											bx.enabled = true;
										}
										mk.MoveButtonToPanel(clickGo, MemoryManage.Create<Vector3>(new Vector3(clickGo.transform.localPosition.x , clickGo.transform.localPosition.y , clickGo.transform.localPosition.z)), true, true);
									}
								}
							} else {
								Debug.LogError(" wnd not found name is Operation2nd" + li.ID + " " + li.SubID + " " + li.Operation2nd);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns on the close widgets and configures the LessonMask. Mask desc2 "2" or "4" means
	/// maskpath is [window, widget] to cut out. Any other value means four integers in the order
	/// left, bottom, right, up.
	/// </summary>
	private void SetLessonMask(LessonInfo li) {
		Wnd wnd = WndManage.Single._GetWnd(TouchWndName);
		GameObject content = wnd.GetGameObject();
		if (content == null) {
			CLog.LogError(" TouchWndName is null or ShoushiType is null");
			return;
		}
		string[] maskpath = null;
		int maskCount = li.GetPerDListCount(ELMPer_Type.Mask, out maskpath);
		if (maskCount != 0 && maskpath != null) {
			GameObject closeGo = wnd.FindWidget(CloseBtnName[1]);
			GameObject closeBg = wnd.FindWidget(CloseBtnName[2]);
			closeBg.SetActive(true);
				closeGo.SetActive(true);
				LessonMask mask = closeGo.GetComponent<LessonMask>();
				if (mask != null) {
					string desc2 = li.GetPerDesc2(ELMPer_Type.Mask);
					if (desc2 == "2" || desc2 == "4") {
						string maskUIName = maskpath[0];
						string maskUIWGName = maskpath[1];
						Wnd maskwnd = WndManage.Single._GetWnd(maskUIName);
						if (maskwnd != null) {
							GameObject mkGame = maskwnd.FindWidgetSeq(maskUIWGName);
							mask.SetTarget(mkGame);
						}
					} else {
						int left = int.Parse(maskpath[0]);
						int bottom = int.Parse(maskpath[1]);
						int right = int.Parse(maskpath[2]);
						int up = int.Parse(maskpath[3]);
						mask.SetRect(left, bottom, right, up);
					}
					// MaskRenderer "0" hides the mask material; "1" or any other value shows it.
					if (li.GetPropInfo(ELMProp_Type.MaskRenderer) == "0") {
						mask.SetShowMat(false);
					} else if (li.GetPropInfo(ELMProp_Type.MaskRenderer) == "1") {
						mask.SetShowMat(true);
					} else {
						mask.SetShowMat(true);
					}
				}
		}
	}

	/// <summary>
	/// Later rules override earlier ones: the background shows when ShoushiType is not "-1", hides
	/// when the step has a mask, and the MaskBG property ("0" or "1") has the final say.
	/// </summary>
	private void SetLessonMaskBg(LessonInfo li) {
		if (li == null) {
			return;
		}
		Wnd wnd = WndManage.Single._GetWnd(TouchWndName);
		if (wnd == null) {
			CLog.LogError("TouchWndName is null " + li.ID + " " + li.SubID);
			return;
		}
		GameObject closeBgGo = wnd.FindWidgetSeq(m_maskBg);
		if (closeBgGo != null) {
			if (li.ShoushiType != "-1") {
				closeBgGo.SetActive(true);
			}
			string[] maskpath = null;
			int maskCount = li.GetPerDListCount(ELMPer_Type.Mask, out maskpath);
			if (maskCount != 0) {
				closeBgGo.SetActive(false);
			}
			if (li.GetPropInfo(ELMProp_Type.MaskBG) == "0") {
				closeBgGo.SetActive(false);
			} else if (li.GetPropInfo(ELMProp_Type.MaskBG) == "1") {
				closeBgGo.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides the hint arrow only if the clicked binding belongs to the current step.
	/// </summary>
	private void CloseHint(int bigId,int subID) {
        LessonInfo li =   MonoEX.Singleton<SData_LessonData>.Single.Get(bigId, subID);
        if (li != null && li == LessonCondition.Single.curLi)
        {
            Wnd wnd = WndManage.Single._GetWnd(TouchWndName);
            
            if (wnd != null) {
                GameObject go = wnd.FindWidgetSeq("touch01/img/hint");
                if (go != null) {
                    go.SetActive(false);
                }
            }
        }
	}
    /// <summary>
    /// Restarts the step timer and moves the step to Begin before its performances play. The
    /// coroutine handle is kept so LessonEnd can stop it.
    /// </summary>
    public void LessonBegin(LessonInfo li)
    {
        LessonCondition.Single.m_duringTime = 0f;
        LessonCondition.Single.SetState(li, ELM_State.ELMS_Begin);
        this.m_beginCor = base.StartCoroutine(this.coLessonBegin(li));
    }

    /// <summary>
    /// Plays the step's performance list in order, dispatching each entry to local code or to a
    /// posted LessonEvtFun.
    /// </summary>
    public IEnumerator coLessonBegin(LessonInfo li)
    {
        float durTime = 0f;
        if (li != null)
        {
            Debug.Log("coLessonBegin <color=#ff0000>" + li.ID + " " + li.SubID + " li.perList.Count" + li.perList.Count + "</color>");
            bool isAddPaizu = false;
            int num2 = 0;
            while (num2 < li.perList.Count)
            {
                Debug.Log("coLessonBegin<color=#ff0000>" + li.ID + " " + li.SubID + " li.perList[i].type" + num2 + " " + li.perList[num2].type + "</color>");
                // A delay waits its full length only if it is larger than the time already waited.
                // Example: delays 1 and 1 wait once (second: 1-1=0); delays 1 and 3 wait 1 then 3,
                // a total of 4.
                if ((li.perList[num2].delayTime > 0f) && ((li.perList[num2].delayTime - durTime) > 0f))
                {
                    yield return MemoryManage.Create<WaitForSecondsRealtime>(new WaitForSecondsRealtime(li.perList[num2].delayTime));
                    durTime += li.perList[num2].delayTime;
                }
                if (li.perList[num2].type == ELMPer_Type.FocusCam)
                {
                    // FocusCam: desc2 "L" picks the left side, and the first perDList value (a
                    // byte) and desc3 locate the unit for the camera to focus on.
                    bool lOrR = li.perList[num2].desc2 == "L";
                    string[] perDList = null;
                    li.GetPerDListCount(ELMPer_Type.FocusCam, out perDList);
                    if ((perDList != null) && (perDList.Length > 0))
                    {
                        int cid = MonoEX.SingletonAuto<DP_Battlefield>.Single.FindCID(lOrR, byte.Parse(perDList[0]), int.Parse(li.perList[num2].desc3));
                        MonoEX.SingletonAuto<DP_Battlefield>.Single.CameraFocusCID(lOrR, cid);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.StopFight)
                {
                    // Pauses the battle; LessonEnd resumes it for StopFight entries.
                    MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(false);
                }
                else if (li.perList[num2].type == ELMPer_Type.DuiHua)
                {
                    LMEvent.PostBeginDuiHua(li);
                }
                else if (li.perList[num2].type == ELMPer_Type.EnterState)
                {
                    LMEvent.PostEnterState(li);
                }
                else if (li.perList[num2].type == ELMPer_Type.ClickBtn)
                {
                    LessonEvtFun fun3 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.ClickBtn, li));
                    LMEvent.PostLessonEvent(fun3);
                }
                else if (li.perList[num2].type == ELMPer_Type.SetMeshQue)
                {
                    LessonEvtFun fun4 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.SetMeshQue, li));
                    LMEvent.PostLessonEvent(fun4);
                }
                else if (li.perList[num2].type == ELMPer_Type.AddPaiZu)
                {
                    // AddPaiZu is posted at most once per step, even if listed several times.
                    if (!isAddPaizu)
                    {
                        isAddPaizu = true;
                        LessonEvtFun fun7 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.AddPaiZu, li));
                        LMEvent.PostLessonEvent(fun7);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.HuanZhen)
                {
                    LessonEvtFun fun8 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.HuanZhen, li));
                    LMEvent.PostLessonEvent(fun8);
                }
                else if (li.perList[num2].type == ELMPer_Type.LockPZDrag)
                {
                    LessonEvtFun fun9 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.LockPZDrag, li));
                    LMEvent.PostLessonEvent(fun9);
                }
                else if (li.perList[num2].type == ELMPer_Type.LockHeroListDrag)
                {
                    LessonEvtFun fun10 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.LockHeroListDrag, li));
                    LMEvent.PostLessonEvent(fun10);
                }
                else if (li.perList[num2].type == ELMPer_Type.GuanQia)
                {
                    LessonEvtFun fun11 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.GuanQia, li));
                    LMEvent.PostLessonEvent(fun11);
                }
                else if (li.perList[num2].type == ELMPer_Type.OpenWnd)
                {
                    LessonEvtFun fun12 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.OpenWnd, li));
                    LMEvent.PostLessonEvent(fun12);
                }
                else if (li.perList[num2].type == ELMPer_Type.BackState)
                {
                    LessonEvtFun fun13 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.BackState, li));
                    LMEvent.PostLessonEvent(fun13);
                }
                else if (li.perList[num2].type == ELMPer_Type.LockSkillDrag)
                {
                    LessonEvtFun fun14 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.LockSkillDrag, li));
                    LMEvent.PostLessonEvent(fun14);
                }
                else if (li.perList[num2].type == ELMPer_Type.ZhuChengCamera)
                {
                    LessonEvtFun fun16 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.ZhuChengCamera, li));
                    LMEvent.PostLessonEvent(fun16);
                }
                else if (li.perList[num2].type == ELMPer_Type.FightCameraDefault)
                {
                    this.FightCameraDefaultFun(li);
                }
                else if (li.perList[num2].type == ELMPer_Type.CptEnable)
                {
                    // Fight-window targets are handled here; others are posted for listeners to
                    // handle. The same split applies to SetActiveObj, PlayAnimation and
                    // SetSpecialObj.
                    if (li.GetPerDesc2(ELMPer_Type.CptEnable) == this.fightWndName)
                    {
                        this.CptEnableFun(li, true);
                    }
                    else
                    {
                        LessonEvtFun fun17 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.CptEnable, li));
                        LMEvent.PostLessonEvent(fun17);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.SetActiveObj)
                {
                    if (li.GetPerDesc2(ELMPer_Type.SetActiveObj) == this.fightWndName)
                    {
                        this.SetActiveObjFun(li);
                    }
                    else
                    {
                        LessonEvtFun fun18 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.SetActiveObj, li));
                        LMEvent.PostLessonEvent(fun18);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.PlayAnimation)
                {
                    if (li.GetPerDesc2(ELMPer_Type.PlayAnimation) == this.fightWndName)
                    {
                        this.PlayAnimationFun(li);
                    }
                    else
                    {
                        LessonEvtFun fun19 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.PlayAnimation, li));
                        LMEvent.PostLessonEvent(fun19);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.AllChargeBtnEnable)
                {
                    // desc2 "0" disables the charge button and any other value enables it,
                    // provided the fight window exists.
                    if (wnd_fight.Single != null)
                    {
                        wnd_fight.Single.AllChargeBtnEnable = li.perList[num2].desc2 != "0";
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.HeroChargeBtn)
                {
                    if (wnd_fight.Single != null)
                    {
                        wnd_fight.Single.HeroChargeBtnEnable = li.perList[num2].desc2 != "0";
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.SBChargeBtn)
                {
                    if (wnd_fight.Single != null)
                    {
                        wnd_fight.Single.SBChargeBtnEnable = li.perList[num2].desc2 != "0";
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.BattleRetreat)
                {
                    wnd_fight.Single.Retreat();
                    GamePointMarkEvent.AddParam("Type", "4").Send();
                }
                else if (li.perList[num2].type == ELMPer_Type.DirChoiceEnable)
                {
                    if ((wnd_fight.Single != null) && (wnd_fight.Single.Instance != null))
                    {
                        Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
                        // Hero slots 1 to 5 each get their skill direction selector switched by
                        // desc2.
                        for (int j = 1; j < 6; j++)
                        {
                            GameObject obj3 = wnd.FindWidget(string.Format("hero{0}/content", j)).gameObject;
                            GameObject gameObject = obj3.transform.Find("skill_widget/skill_select").gameObject;
                            UISkillDirectionChoice choice = gameObject.GetComponent<UISkillDirectionChoice>();
                            if (choice != null)
                            {
                                choice.DirChoiceEnable = li.perList[num2].desc2 != "0";
                            }
                        }
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.SetSpecialObj)
                {
                    if (li.GetPerDesc2(ELMPer_Type.SetSpecialObj) == this.fightWndName)
                    {
                        this.SetSpecialObjFun(li);
                    }
                    else
                    {
                        LessonEvtFun fun20 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.SetSpecialObj, li));
                        LMEvent.PostLessonEvent(fun20);
                    }
                }
                else if (li.perList[num2].type == ELMPer_Type.Other)
                {
                    LessonEvtFun fun21 = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.Other, li));
                    LMEvent.PostLessonEvent(fun21);
                }
                num2++;
            }
            yield return null;
        }
        yield return null;

    }

    public void StartFight()
    {
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Play();
    }

    /// <summary>
    /// "0" disables all three charge buttons, any other value enables them. wnd_fight.Single must
    /// exist.
    /// </summary>
    public void XXXXXXX(string desc)
    {
        wnd_fight.Single.SBChargeBtnEnable = desc == "0" ? false: true;
        wnd_fight.Single.AllChargeBtnEnable = desc == "0" ? false : true;
        wnd_fight.Single.HeroChargeBtnEnable = desc == "0" ? false : true;
    }

    /// <summary>
    /// Undoes a step's performance effects: clears step state, stops its performance coroutine,
    /// resumes battles paused by StopFight, reverses CptEnable, and clears special-object hooks.
    /// </summary>
    public void LessonEnd(LessonInfo li)
    {
        LessonCondition.Single.clear();
        if (this.m_beginCor != null)
        {
            base.StopCoroutine(this.m_beginCor);
        }
        this.m_beginCor = null;
        if (li != null)
        {
            for (int i = 0; i < li.perList.Count; i++)
            {
                if (li.perList[i].type == ELMPer_Type.StopFight)
                {
                    MonoEX.SingletonAuto<DP_Battlefield>.Single.Play();
                }
                if (li.perList[i].type == ELMPer_Type.CptEnable)
                {
                    if (li.GetPerDesc2(ELMPer_Type.CptEnable) == this.fightWndName)
                    {
                        this.CptEnableFun(li, false);
                    }
                    else
                    {
                        LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.CptEnable, li));
                        LMEvent.PostLessonEvent(fun);
                    }
                    continue;
                }
                if (li.perList[i].type == ELMPer_Type.SetSpecialObj)
                {
                    UICamera.SpecialObj = null;
                    UICamera.FunName = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Expects perDList ["BoxCollider", flag]. Begin sets the collider on when the flag is not "0";
    /// end sets it to the opposite. Example: flag "1" enables it during the step and disables it
    /// afterwards.
    /// </summary>
    private void CptEnableFun(LessonInfo li, bool isBegin)
    {
        if (li != null)
        {
            string perDesc3 = li.GetPerDesc3(ELMPer_Type.CptEnable);
            Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
            if (wnd != null)
            {
                GameObject obj2 = wnd.FindWidgetSeq(perDesc3);
                if (obj2 != null)
                {
                    string[] perDList = null;
                    if (li.GetPerDListCount(ELMPer_Type.CptEnable, out perDList) > 1)
                    {
                        if (perDList[0] == "BoxCollider")
                        {
                            BoxCollider col = obj2.GetComponent<BoxCollider>();
                            if (col != null)
                            {
                                if (isBegin)
                                {
                                    col.enabled = perDList[1] != "0";
                                }
                                else
                                {
                                    col.enabled = perDList[1] == "0";
                                }
                            }
                        }
                        else
                        {
                            CLog.LogError("CptEnableFun  is not BoxCollider " + li.ID + " " + li.SubID);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// perDList must hold at least two entries; the first decides active ("0" means inactive,
    /// anything else active).
    /// </summary>
    private void SetActiveObjFun(LessonInfo li)
    {
        if (li != null)
        {
            string perDesc3 = li.GetPerDesc3(ELMPer_Type.SetActiveObj);
            Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
            if (wnd != null)
            {
                GameObject go = wnd.FindWidgetSeq(perDesc3);
                if (go != null)
                {
                    string[] perDList = null;
                    if (li.GetPerDListCount(ELMPer_Type.SetActiveObj, out perDList) > 1)
                    {
                        go.SetActive(perDList[0] == "0" ? false : true);
                    }
                }
                else
                {
                    CLog.LogError(" SetActiveObj path is null" + perDesc3 + " " + li.ID + " " + li.SubID);
                }
            }
        }
    }

    /// <summary>
    /// Routes the UI camera's special handling to the widget, with the first listed function name.
    /// A missing widget or list clears the hook.
    /// </summary>
    private void SetSpecialObjFun(LessonInfo li)
    {
        if (li != null)
        {
            string perDesc3 = li.GetPerDesc3(ELMPer_Type.SetSpecialObj);
            Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
            if (wnd != null)
            {
                GameObject go = wnd.FindWidget(perDesc3);
                if (go != null)
                {
                    List<string> typePerListInfo = li.GetTypePerListInfo(ELMPer_Type.SetSpecialObj, 0);
                    if ((typePerListInfo != null) && (typePerListInfo.Count > 0))
                    {
                        UICamera.SpecialObj = go;
                        UICamera.FunName = typePerListInfo[0];
                    }
                    else
                    {
                        UICamera.SpecialObj = null;
                        UICamera.FunName = string.Empty;
                    }
                }
                else
                {
                    UICamera.SpecialObj = null;
                    UICamera.FunName = string.Empty;
                }
            }
        }
    }

    private void PlayAnimationFun(LessonInfo li)
    {
        if (li != null)
        {
            string perDesc3 = li.GetPerDesc3(ELMPer_Type.PlayAnimation);
            Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
            if (wnd != null)
            {
                GameObject go = wnd.FindWidgetSeq(perDesc3);
                if (go != null)
                {
                    CLog.LogError(" SetActiveObj path is null" + perDesc3 + " " + li.ID + " " + li.SubID);
                }
            }
        }
    }

    /// <summary>
    /// Simulates OnClick on up to two fight-window widgets named by desc2 and desc3.
    /// </summary>
    private void FightCameraDefaultFun(LessonInfo li)
    {
        if (li != null)
        {
            string desc = li.GetPerDesc2(ELMPer_Type.FightCameraDefault);
            string str2 = li.GetPerDesc3(ELMPer_Type.FightCameraDefault);
            Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
            GameObject go = wnd.FindWidgetSeq(desc);
            if (go != null)
            {
                this.NotifyBtnClick(go, "OnClick");
            }
            GameObject obj3 = wnd.FindWidgetSeq(str2);
            if (obj3 != null)
            {
                this.NotifyBtnClick(obj3, "OnClick");
            }
        }
    }

    /// <summary>
    /// Sends the named message through the UI camera; a null object or empty name sends nothing.
    /// </summary>
    public void NotifyBtnClick(GameObject go, string funcName)
    {
        if ((go != null) && (funcName != string.Empty))
        {
            UICamera.Notify(go, funcName, null);
        }
    }

    /// <summary>
    /// Called while a step runs, to decide whether it is complete. The current step finishes on the
    /// Finish state or on operation-specific checks (formation, swap, timer, fight-window button
    /// gone). Any step can also finish through IsSkipAndFinish or the loop callback.
    /// </summary>
    public bool CheckIsFinish(LessonInfo li)
    {
        if ((LessonCondition.Single.curLi == li) && (LessonCondition.Single.state == ELM_State.ELMS_Finish))
        {
            return true;
        }
        // Operation 4: the card ID must be positive and present in the card group.
        if ((LessonCondition.Single.curLi == li) && (LessonCondition.Single.curLi.Operation == 4))
        {
            int dragWJKaZu = li.GetDragWJKaZu();
            if ((dragWJKaZu > 0) && LessonCondition.Single.checkPaiZu(dragWJKaZu))
            {
                return true;
            }
        }
        else if ((LessonCondition.Single.curLi == li) && (LessonCondition.Single.curLi.Operation == 2))
        {
            if (LessonCondition.Single.checkWJHuHuan(li))
            {
                return true;
            }
        }
        else if ((LessonCondition.Single.curLi == li) && (LessonCondition.Single.curLi.Operation == 0x15))
        {
            // Timed step: Operation2nd is seconds. Example: "3.5" completes once 3.5 unscaled
            // seconds have passed since LessonBegin. The timer then stops at -1.
            if (LessonCondition.Single.m_duringTime > float.Parse(li.Operation2nd))
            {
                LessonCondition.Single.m_duringTime = -1f;
                return true;
            }
        }
        else if (((LessonCondition.Single.curLi == li) && (LessonCondition.Single.curLi.Operation == 1)) && (LessonCondition.Single.curLi.Operation2nd == this.fightWndName))
        {
            if ((LessonCondition.Single.curLi.Operation == 1) || (LessonCondition.Single.curLi.EventTrigger1 == 14))
            {
                // A five-second grace after m_checkFinishTime before a missing or hidden
                // fight-window button counts as done.
                if ((Time.time - LessonCondition.Single.m_checkFinishTime) > 5f)
                {
                    Wnd wnd = WndManage.Single._GetWnd(this.fightWndName);
                    if (wnd != null)
                    {
                        GameObject go = wnd.FindWidgetSeq(LessonCondition.Single.curLi.Operation3rd);
                        if ((go == null) || !go.activeInHierarchy)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        ELMSkip_Lvl none = this.IsSkipAndFinish(li);
        if (none != ELMSkip_Lvl.None)
        {
            return true;
        }
        if (this.CheckLessonLoop(li))
        {
            return true;
        }
        return false;
    }

    #region check loop
    /// <summary>
    /// Both flags are reset before asking OnCalcFinishInfo subscribers, so stale answers from an
    /// earlier step are not reused.
    /// </summary>
    private bool CheckLessonLoop(LessonInfo li) {
		LuaLessonFinishInfo.Single.IsFinish = false;
		LuaLessonFinishInfo.Single.IsLoop = false;
		if (li == null) {
			return false;
		}
		OnCalcFinishInfo (li);
		if (LuaLessonFinishInfo.Single.IsFinish) {
			return true;
		}
		if (LuaLessonFinishInfo.Single.IsLoop) {
			return true;
		}
		return false;
	}
	#endregion
    /// <summary>
    /// Rechecks a smaller set of skip rules while a step is running (ShouCiReward, RandomEvt,
    /// FightSpeed) and honours any pending SkipLessonInfo jump. It also auto-skips a
    /// BtnEnableAutoFinish button step whose button cannot be shown after the grace time.
    /// </summary>
    public ELMSkip_Lvl IsSkipAndFinish(LessonInfo li)
    {
        if (li == null)
        {
            return ELMSkip_Lvl.None;
        }
        for (int i = 0; i < li.skips.Count; i++)
        {
            if (li.skips[i].skipType == ELMSkip_Type.ShouCiReward)
            {
                if (!LessonCondition.Single.HasShouCiReward(li.skips[i].skipDesc))
                {
                    ELMSkip_Lvl lvl = this.GetSkipInfo(li, ELMSkip_Type.ShouCiReward);
                    if (lvl != ELMSkip_Lvl.None)
                    {
                        return lvl;
                    }
                }
            }
            else if (li.skips[i].skipType == ELMSkip_Type.RandomEvt)
            {
                if (!LessonCondition.Single.HasRandomEvt(li.skips[i].skipDesc))
                {
                    int b = -1;
                    int sid = -1;
                    li.GetSkipID(li.skips[i].skipType, out b, out sid);
                    LessonInfo info = MonoEX.Singleton<SData_LessonData>.Single.Get(b, sid);
                    if (li.ID != b)
                    {
                        SkipLessonInfo.Single.SetSkipInfo(info, ELMSkip_Lvl.BigID, b, sid);
                        return ELMSkip_Lvl.BigID;
                    }
                    SkipLessonInfo.Single.SetSkipInfo(info, ELMSkip_Lvl.SubID, b, sid);
                    return ELMSkip_Lvl.SubID;
                }
            }
            else if ((li.skips[i].skipType == ELMSkip_Type.FightSpeed) && (Time.timeScale > float.Parse(li.skips[i].skipDesc)))
            {
                int num3 = -1;
                int num4 = -1;
                li.GetSkipID(li.skips[i].skipType, out num3, out num4);
                LessonInfo li2 = MonoEX.Singleton<SData_LessonData>.Single.Get(num3, num4);
                if (li2 != null)
                {
                    if (li.ID == li2.ID)
                    {
                        SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.SubID, num3, num4);
                        return ELMSkip_Lvl.SubID;
                    }
                    SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.BigID, num3, num4);
                    return ELMSkip_Lvl.BigID;
                }
            }
        }
        // A pending jump is reported as SubID regardless of its stored level.
        if (SkipLessonInfo.Single.skipLvl != ELMSkip_Lvl.None)
        {
            if ((li != SkipLessonInfo.Single.skipLi) && (SkipLessonInfo.Single.skipLi.EventTrigger1 == 2))
            {
                CLog.LogError("checkIsFinish SkipLessonInfo.Single.skipLvl  guanka is error ");
            }
            return ELMSkip_Lvl.SubID;
        }
        // Auto-finish applies only to button steps outside the fight window with property
        // BtnEnableAutoFinish "1", after the five-second grace.
        if (((li.GetPropInfo(ELMProp_Type.BtnEnableAutoFinish) == "1") && (li.Operation2nd != this.fightWndName)) && ((li.Operation == 1) && ((Time.time - LessonCondition.Single.m_checkFinishTime) > 5f)))
        {
            Wnd wnd = WndManage.Single._GetWnd(li.Operation2nd);
            if (((wnd != null) && (wnd.GetGameObject() != null)) && wnd.GetGameObject().activeInHierarchy)
            {
                GameObject go = wnd.FindWidget(li.Operation3rd);
                // A button missing from its window may already have been moved onto the guide
                // panel, so MaskGuide's GuideButton is tried next.
                if (go == null)
                {
                    Wnd wnd2 = WndManage.Single._GetWnd(this.TouchWndName);
                    if (wnd2 != null)
                    {
                        GameObject obj3 = wnd2.GetGameObject();
                        if (obj3 != null)
                        {
                            MaskGuide component = obj3.GetComponent<MaskGuide>();
                            if (component != null)
                            {
                                go = component.GuideButton;
                            }
                        }
                    }
                }
                if (go == null)
                {
                    CLog.Log(string.Concat(new object[] { "BtnEnableAutoFinish go == null lesson finish ", li.ID, " ", li.SubID }));
                    ELMSkip_Lvl lvl2 = this.SetLessonSkip(li);
                    if (lvl2 != ELMSkip_Lvl.None)
                    {
                        return lvl2;
                    }
                }
                else
                {
                    // Reactivating is attempted first. If the button stays hidden in the
                    // hierarchy, an ancestor is inactive and the step is skipped.
                    go.SetActive(true);
                    if (!go.activeInHierarchy)
                    {
                        CLog.Log(string.Concat(new object[] { "BtnEnableAutoFinish !go.activeInHierarchy lesson finish ", li.ID, " ", li.SubID }));
                        ELMSkip_Lvl lvl3 = this.SetLessonSkip(li);
                        if (lvl3 != ELMSkip_Lvl.None)
                        {
                            return lvl3;
                        }
                    }
                    BoxCollider component = go.GetComponent<BoxCollider>();
                    if (component != null)
                    {
                        component.enabled = true;
                    }
                }
            }
            else
            {
                // Window missing or hidden: the step is skipped as well.
                ELMSkip_Lvl lvl4 = this.SetLessonSkip(li);
                if (lvl4 != ELMSkip_Lvl.None)
                {
                    return lvl4;
                }
            }
        }
        return ELMSkip_Lvl.None;
    }

    /// <summary>
    /// Jumps past a step that cannot be completed. Below LuaSkipBigID the jump goes to
    /// (LuaSkipBigID, LuaSkipSubID) and marks every lower ID finished. Otherwise it goes to the
    /// next big ID at sub 1 and marks this one finished. Marks bypass CheckIDFinish. Example: li.ID
    /// 25 gives (26,1); li.ID 5 gives (21,1).
    /// </summary>
    private ELMSkip_Lvl SetLessonSkip(LessonInfo li)
    {
        if (li == null)
        {
            return ELMSkip_Lvl.None;
        }
        int bid = -1;
        int sid = -1;
        if (li.ID < this.LuaSkipBigID)
        {
            bid = this.LuaSkipBigID;
            sid = this.LuaSkipSubID;
            for (int i = 0; i < this.LuaSkipBigID; i++)
            {
                this.SetIDFinish(i, false);
            }
        }
        else
        {
            bid = li.ID + 1;
            sid = 1;
            this.SetIDFinish(li.ID, false);
        }
        LessonInfo li2 = MonoEX.Singleton<SData_LessonData>.Single.Get(bid, sid);
        // The target's big ID always differs from li.ID on both paths, so a found target yields
        // BigID; a missing target yields None.
        if (li2 != null)
        {
            if (li.ID == li2.ID)
            {
                SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.SubID, bid, sid);
                return ELMSkip_Lvl.SubID;
            }
            SkipLessonInfo.Single.SetSkipInfo(li2, ELMSkip_Lvl.BigID, bid, sid);
            return ELMSkip_Lvl.BigID;
        }
        return ELMSkip_Lvl.None;
    }

    /// <summary>
    /// Returns the current step if it accepts the event, otherwise null. Its add conditions and
    /// prerequisite must hold. Then the main trigger is tried, and the sub trigger only if the main
    /// did not match. A trigger that matches but fails CheckEvtTrigger leads to null.
    /// </summary>
    private LessonInfo CheckEvtCanDo(ELMEvt_Type type, string evt2, string evt3)
    {
        int curBigID = this.GetCurBigID();
        int subID = this.GetSubID();
        LessonInfo info = MonoEX.Singleton<SData_LessonData>.Single.Get(curBigID, subID);
        if (info == null)
        {
            return null;
        }
        if (!this.CheckAddCondition(info))
        {
            return null;
        }
        if (!this.CheckLastZYID(info.LastZhiyinID))
        {
            Debug.LogError("CheckEvtCanDo CheckLastZYID  is not finish  bid ==" + curBigID + " sid == " + subID);
            return null;
        }
        bool flag = false;
        if (info.EventTrigger1 == ((short)type))
        {
            switch (type)
            {
                case ELMEvt_Type.ELMET_None:
                    flag = true;
                    break;

                // Camera and StartJuQing events match regardless of arguments.
                case ELMEvt_Type.ELMET_Camera:
				case ELMEvt_Type.ELMET_StartJuQing:
                    flag = true;
                    break;

                case ELMEvt_Type.ELMET_Button:
                    if ((info.EventTrigger2 == evt2) && (info.EventTrigger3 == evt3))
                    {
                        flag = true;
                    }
                    break;

                case ELMEvt_Type.ELMET_GuanQia:
                case ELMEvt_Type.ELMET_Skill:
                case ELMEvt_Type.ELMET_CharLvl:
                case ELMEvt_Type.ELMET_OpenWnd:
                    if (info.EventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
                case ELMEvt_Type.ELMET_LastFinish:
                    if (info.EventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
                case ELMEvt_Type.ELMET_SpecialIDFinish:
                    if (info.EventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
                // LeftHero never matches here; OnHeroDie sets those steps to Pre directly.
                case ELMEvt_Type.ELMET_LeftHero:
                    break;
                case ELMEvt_Type.ELMET_BattleCharge:
				{
					if (info.EventTrigger2 == evt2)
					{
						flag = true;
					}
					break;
				}
                case ELMEvt_Type.ELMET_JuQingClose:
					if (info.EventTrigger2 == evt2 && info.EventTrigger3 == evt3)
					{
						flag = true;
					}
					break;
                default:
                    Debug.LogError("CheckEvtCanDo EventTrigger1  is err  bid ==" + curBigID + " sid == " + subID);
                    break;
            }
            if(flag)
            {
                if(this.CheckEvtTrigger(info, true))
                {
                    return info;
                }
            }
        }
        // The sub-trigger switch has no StartJuQing, BattleCharge or LeftHero case, so those
        // events can only match a main trigger.
        if (!flag && (info.SubEventTrigger1 == ((short)type)))
        {
            switch (type)
            {
                case ELMEvt_Type.ELMET_None:
                    flag = true;
                    break;

                case ELMEvt_Type.ELMET_Camera:
                    flag = true;
                    break;

                case ELMEvt_Type.ELMET_Button:
                    if ((info.SubEventTrigger2 == evt2) && (info.SubEventTrigger3 == evt3))
                    {
                        flag = true;
                    }
                    break;

                case ELMEvt_Type.ELMET_GuanQia:
                case ELMEvt_Type.ELMET_Skill:
                case ELMEvt_Type.ELMET_CharLvl:
                case ELMEvt_Type.ELMET_OpenWnd:
                    if (info.SubEventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
                case ELMEvt_Type.ELMET_LastFinish:
                    if (info.SubEventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
                case ELMEvt_Type.ELMET_SpecialIDFinish:
                    if (info.SubEventTrigger2 == evt2)
                    {
                        flag = true;
                    }
                    break;
				case ELMEvt_Type.ELMET_JuQingClose:
					if (info.SubEventTrigger2 == evt2 && info.EventTrigger3 == evt3)
					{
						flag = true;
					}
					break;
                default:
                    break;
            }
            if (flag)
            {
                if (this.CheckEvtTrigger(info, false))
                {
                    return info;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Argument matching used by the scan in OnLessonEvtBegin. Button needs both arguments to
    /// match, most types need only the second, and None and Camera need nothing. StartJuQing,
    /// BattleCharge, JuQingClose and LeftHero return false, so those events can only start the
    /// current step.
    /// </summary>
    private bool EventCompare(ELMEvt_Type type, string evt2, string evt3, LessonInfo li, bool isSub)
    {
        bool result = false;
        string lmEvt2 = string.Empty;
        string lmEvt3 = string.Empty;
        if (isSub)
        {
            lmEvt2 = li.SubEventTrigger2;
            lmEvt3 = li.SubEventTrigger3;
        }
        else
        {
            lmEvt2 = li.EventTrigger2;
            lmEvt3 = li.EventTrigger3;
        }

        switch (type)
        {
            case ELMEvt_Type.ELMET_None:
                result = true;
                break;
            case ELMEvt_Type.ELMET_Camera:
                result = true;
                break;
            case ELMEvt_Type.ELMET_Button:
                if (lmEvt2 == evt2 && lmEvt3 == evt3)
                {
                    result = true;
                }
                break;
            case ELMEvt_Type.ELMET_GuanQia:
            case ELMEvt_Type.ELMET_Skill:
            case ELMEvt_Type.ELMET_CharLvl:
            case ELMEvt_Type.ELMET_OpenWnd:
            case ELMEvt_Type.ELMET_LastFinish:
            case ELMEvt_Type.ELMET_SpecialIDFinish:
                if (lmEvt2 == evt2)
                {
                    result = true;
                }
                break;
            default:
                break;

        }        

        return result;
    }

	/// <summary>
	/// Classifies step li for the runner. Skips come first, then a LevelSuccess wait (Failed), then
	/// a current step in Pre (OK), then trigger-specific readiness. IsHuiFu steps with their
	/// conditions met are OK.
	/// </summary>
	public ELMSkip CheckLessonState(LessonInfo li) {
		ELMSkip_Lvl el = isSkip(li);
		if (el == ELMSkip_Lvl.BigID) {
			return ELMSkip.ELMS_SkipBig;
		} else if (el == ELMSkip_Lvl.SubID) {
			return ELMSkip.ELMS_SkipSub;
		}
		if (IsNeedWait(li)) {
			return ELMSkip.ELMS_Failed;
		}
		if (LessonCondition.Single.curLi != null) {
			if (LessonCondition.Single.curLi == li) {
				if (LessonCondition.Single.state == ELM_State.ELMS_Pre) {
					return ELMSkip.ELMS_OK;
				}
			}
		}
		// Readiness by trigger: LastFinish needs CheckLastIDFinish, OpenWnd a shown window, and
		// BuyHero the flag from ShowBuyHero. CilckGK defers entirely to GKBaoXiang.
		if (CheckAddCondition(li)) {
			if (CheckLastZYID(li.LastZhiyinID)) {
				if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_LastFinish) {
					if (CheckLastIDFinish(li, li.EventTrigger1, li.EventTrigger2, li.EventTrigger3)) {
						return ELMSkip.ELMS_OK;
					}
				} else if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_OpenWnd) {
					if (WndManage.Single.IsShow(li.EventTrigger2)) {
						return ELMSkip.ELMS_OK;
					}
				} else if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_CilckGK) {
					return LessonCondition.Single.GKBaoXiang(li.EventTrigger2, li.EventTrigger3);
				} else if (li.EventTrigger1 == (int)ELMEvt_Type.ELMET_BuyHero) {
					if (LessonCondition.Single.isShowBuyHero) {
						return ELMSkip.ELMS_OK;
					}
				}
				if (li.IsHuiFu == 1) {
					return ELMSkip.ELMS_OK;
				}
			}
		}
		return ELMSkip.ELMS_Failed;
	}
    #endregion
    #region curLessonInfo relate
    /// <summary>
    /// SetIDFinish runs with its check, so a gated ID may stay unfinished while the position still
    /// moves. Saving happens before the new runner starts.
    /// </summary>
    public void SkipBigID(int ID, int nextBID, int subID) {
		SetIDFinish(ID);
		CLog.Log("<color=#ff0000> SkipBigID ID " + ID + " nextBID " + nextBID + "subID " + subID + " </color>");
		SetCurID(nextBID, subID);
		SaveLesson();
		StartLesson(nextBID, subID);
	}


	/// <summary>
	/// Moves and saves the position without starting a runner; the running Lesson_ID is expected to
	/// continue with it.
	/// </summary>
	public void SkipSubID(int nextID, int nextsID) {
		CLog.Log("<color=#ff0000> SkipSubID nextID " + nextID + "nextsID " + nextsID + " </color>");
		SetCurID(nextID, nextsID);
		SaveLesson();
	}

	public void RemoveLessonState(LessonInfo li) {
		
	}

	/// <summary>
	/// True when the pointer is over UI that the active step does not allow clicking.
	/// </summary>
	public bool IsOverUI(GameObject _gameobj = null, bool _isNavMesh = false) {
		bool result = false;
		if(UICamera.Raycast(Input.mousePosition)) {
			if(!Single.CheckLessonClick(_gameobj, _isNavMesh)) {
				result = true;
			}
		}
		return result;
	}
	#endregion

	public bool CheckLoading() {
		return WndManage.Single.IsShow("ui_prefight");
	}


	#region save and read
	/// <summary>
	/// Writes both progress numbers to local cookies, prunes bindings of finished lessons, then
	/// sends them to the server.
	/// </summary>
	public void SaveLesson()
    {
        Cookies.SetString("LessonBID", m_FinishID.ToString());
		Cookies.SetString("LessonCID", m_CurID.ToString());
		RefreshBtnEvt();
		SaveLMData();
	}


	/// <summary>
	/// Clears the special-object hook and starts the server fetch. InitLesson runs only after the
	/// reply, from RequestLMData.
	/// </summary>
	public void ReadLesson() {
		UICamera.SpecialObj = null;
		UICamera.FunName = string.Empty;
		StartCoroutine(RequestLMData());
	}
	
	private IEnumerator RequestLMData() {
		QK_JsonValue_Map map = MemoryManage.Create<QK_JsonValue_Map>(new QK_JsonValue_Map());
		map.addStrValue("n", "Gguide");
		GameNetService.SendRequest(0, map, WaitRequest);
		// Waits until WaitRequest succeeds. A failed reply leaves the state None and the request
		// is sent again, so this loop keeps yielding until then.
		while (m_isConState == ELM_Connect_State.None) {
			yield return null;
		}
		// Performance 1 keeps the server progress and marks lesson 1 finished. Otherwise progress
		// restarts at (1,1) and a point-mark event of type "3" is sent.
		if (LessonCondition.Single.performance == 1) {
			SetIDFinish(1);
		} else {
			ClearAllData();
			SetCurID(1, 1);
			GamePointMarkEvent.AddParam("Type","3").Send();
		}
		// Bindings are rebuilt, pruned and then attached to windows that are already open.
		InitLesson();
		RefreshBtnEvt();
		UpdateBtnEvt();
		yield return null;
	}
	
	/// <summary>
	/// A reply with "r" equal to "0" carries the finished mask in "GJD" and the packed position in
	/// "GCurr". Setting LoginGet releases the wait loop in RequestLMData.
	/// </summary>
	private void WaitRequest(QK_JsonValue_Map map) {
        if(map.StrValue("r") == "0")
        {
            m_FinishID = long.Parse(map.StrValue("GJD"));
            m_CurID = long.Parse(map.StrValue("GCurr"));
			m_isConState = ELM_Connect_State.LoginGet;
			Debug.Log("<color=#00FF00>=coRequestLMData===result==success" + m_FinishID + " " + m_CurID + "</color>");
		} else if (m_isConState == ELM_Connect_State.None) {
			// Retries only while still waiting, so a failed reply after SetClose does not resend.
			QK_JsonValue_Map req = MemoryManage.Create<QK_JsonValue_Map>(new QK_JsonValue_Map());
			req.addStrValue("n", "Gguide");
			GameNetService.SendRequest(0, req, WaitRequest);
		}
	}
	#endregion
	
	public void SaveLMData() {
		// Cleared before sending so that a failed reply, handled in WaitSendBack, can set it again
		// and trigger a retry from Update.
		isSend = false;
		QK_JsonValue_Map map = MemoryManage.Create<QK_JsonValue_Map>(new QK_JsonValue_Map());
		map.addStrValue("n", "Sguide");
		map.addStrValue("GJD", m_FinishID.ToString());
		map.addStrValue("GCurr", m_CurID.ToString());
		Debug.Log("<color=#00FF00>==coSaveLMData=====begin " + m_FinishID + " " + m_CurID + "</color>");
		GameNetService.SendRequest(0, map, WaitSendBack);
	}
	
	private void WaitSendBack(QK_JsonValue_Map map) {
        if(map.StrValue("r") == "0")
        {
            long FinishID = long.Parse(map.StrValue("GJD"));
            long CurID = long.Parse(map.StrValue("GCurr"));
            // The server echoes what it stored. If progress changed meanwhile or the echo differs,
            // the save is resent.
            if (m_FinishID != FinishID || m_CurID != CurID)
            {
                isSend = true;
                Debug.LogWarning("<color=#FF0000>=coSaveLMData===m_FinishID != FinishID || m_CurID != CurID mf " + m_FinishID + " " + FinishID + " mc " + m_CurID + " " + CurID + "</color>");
            }
        }else
        {
            isSend = true;
        }
	}

	/// <summary>
	/// StopAllCoroutines also ends a pending RequestLMData wait and any bind pollers. The runners
	/// are marked -1 before the queue is cleared, and step state is reset last.
	/// </summary>
	void StopAllLesson() {
		StopAllCoroutines();
		LessonEvtFun fun = MemoryManage.Create<LessonEvtFun>(new LessonEvtFun(ELME_Type.Stop_All_Lesson, null));
        LMEvent.PostLessonEvent(fun);
		for (int i = 0; i < m_runningLessons.Count; i++) {
			m_runningLessons[i].Step = -1;
		}
		m_runningLessons.Clear();
		if (LessonCondition.Single != null) {
			LessonCondition.Single.InitData();
		}
	}
	
	/// <summary>
	/// Stops pending coroutines so a second fetch does not run alongside the first.
	/// </summary>
	void ReStartLesson() {
		StopAllCoroutines();
		ReadLesson();
	}

	/// <summary>
	/// Closes the tutorial for good: all big IDs up to MaxID are marked (each subject to
	/// CheckIDFinish) and the position moves past the last lesson. SetClose comes first so no
	/// lesson starts during the update.
	/// </summary>
	public void SendCloseToSer() {
		SetClose(true);
		int max = MonoEX.Singleton<SData_LessonData>.Single.MaxID;
		for (int i = 1; i <= max; i++) {
			SetIDFinish(i);
		}
		SetCurID(max + 1, 1);
		SaveLesson();
	}

	public void SendCloseToSerTongji() {
		SetClose(true);
		int max = MonoEX.Singleton<SData_LessonData>.Single.MaxID;
		// Keeps the current big ID but sets sub step 99, then marks every lesson and saves.
		SetCurID (GetCurBigID (), 99);
		for (int i = 1; i <= max; i++) {
			SetIDFinish(i);
		}
		SaveLesson();
	}
	
	/// <summary>
	/// Clears bindings and unhooks the fight hub and window callbacks that Start registered.
	/// </summary>
	private void OnDestroy() {
        btnEvts.Clear();
        lessonStateDict.Clear();
        MelneLor.FightEventHub.OnShoudongActive -= OnShoudongActive;
        MelneLor.FightEventHub.OnFirstTouchScene -= OnFirstTouchScene;
        if (m_wndOpenCallBack != null)
        {
            WndManage.Single.OnWndOpen.RemoveCallback(m_wndOpenCallBack);
            m_wndOpenCallBack = null;
        }
        if (m_wndCloseCallBack != null)
        {
            WndManage.Single.OnWndClose.RemoveCallback(m_wndCloseCallBack);
            m_wndCloseCallBack = null;
        }
        MelneLor.FightEventHub.OnHeroDie -= OnHeroDie;
	}

    #region IsHasLesson

	/// <summary>
	/// While a step is in Begin, returns true for any object except that step's click target, and
	/// false for the target itself. DragCreateChar steps return true for everything. With no
	/// current step, or while closed, it returns false.
	/// </summary>
	public bool CheckCanClick(GameObject _gameobject) {
		
		if (IsClose) {
			return false;
		}
		if (_gameobject == null) {
			return false;
		}
		LessonInfo li = CurLInfo;
		if (li != null) {
			bool result = false;
			if (LessonCondition.Single.state == ELM_State.ELMS_Begin) {
				result = true;
				if (li.Operation == (int)ELMOp_Type.ClickBuilding) {
					if (li.Operation2nd == _gameobject.name) {
						result = false;
					}
				} else if (li.Operation == (int)ELMOp_Type.Click3DObj) {
					if (li.Operation3rd == _gameobject.name) {
						result = false;
					}
				} else  if (li.Operation == (int)ELMOp_Type.ClickGK) {
                    if (_gameobject.transform.parent != null && _gameobject.transform.parent.parent != null)
                    {
                        IdentityCard ict = _gameobject.GetComponent<IdentityCard>();
                        if (ict != null)
                        {
                            if (ict.identity == IdentityType.RandomEvent)
                            {
                                List<string> lst = MemoryManage.Create<List<string>>(new List<string>());
                                ParseString.ParseToken(ict.Detail, ";", lst);
                                if (lst.Count >= 3)
                                {
                                    if (lst[2] == li.Operation2nd && _gameobject.transform.parent.parent.name == li.Operation3rd)
                                    {
                                        result = false;
                                    }
                                }
                            }
                            else if (ict.Detail == li.Operation2nd && _gameobject.transform.parent.parent.name == li.Operation3rd)
                            {
                                result = false;
                            }
                        }
                    }
                } else  if (li.Operation == (int)ELMOp_Type.ClickPortal) {
                    // Portal targets are matched on IdentityCard Detail and the parent's name,
                    // unlike stage targets, which use the grandparent's name.
                    if (_gameobject.transform.parent != null && _gameobject.transform.parent.parent != null)
                    {
                        IdentityCard ict = _gameobject.GetComponent<IdentityCard>();
                        if (ict != null && ict.Detail == li.Operation2nd && _gameobject.transform.parent.name == li.Operation3rd)
                        {
                            result = false;
                        }
                    }
                }
                else if (li.Operation == (int)ELMOp_Type.DragCreateChar) {
					result = true;
				}
			}
			return result;
		}
		return false;
	}

	/// <summary>
	/// Returns whether a click may go through. With no current step it returns false. Non-forced
	/// steps allow any object. Forced steps (IsQiangzhi 1) allow only the step's target while in
	/// Begin.
	/// </summary>
	public bool CheckLessonClick(GameObject _gameobject, bool isNavMesh) {
		if (IsClose) {
			return false;
		}
		LessonInfo li = CurLInfo;
		// Nav-mesh clicks without an object are allowed only when the hovered UI object lies under
		// the touch window.
		if (isNavMesh && _gameobject == null) {
			if (li != null && UICamera.hoveredObject != null) {
				// The loop stops before the root, so a hovered root object is never compared with
				// the touch window's name.
				for (GameObject go = UICamera.hoveredObject; go != null && go.transform.parent != null; go = go.transform.parent.gameObject) {
					if (go.name == TouchWndName) {
						return true;
					}
				}
				return false;
			}
		}
		if (li != null && _gameobject != null) {//依赖条件
			if (li.IsQiangzhi == 1) {
				bool isClick = false;
				if (LessonCondition.Single.state == ELM_State.ELMS_Begin) {
					if (li.Operation == (int)ELMOp_Type.ClickBuilding) {
						if (li.Operation2nd == _gameobject.name) {
							isClick = true;
						}
					} else if (li.Operation == (int)ELMOp_Type.Click3DObj) {
						if (li.Operation3rd == _gameobject.name) {
							isClick = true;
						}
					} else  if (li.Operation == (int)ELMOp_Type.ClickGK) {
                        if (_gameobject.transform.parent != null && _gameobject.transform.parent.parent != null)
                        {
                            IdentityCard ict = _gameobject.GetComponent<IdentityCard>();
                            if (ict != null)
                            {
                                if (ict.identity == IdentityType.RandomEvent)
                                {
                                    List<string> lst = MemoryManage.Create<List<string>>(new List<string>());
                                    ParseString.ParseToken(ict.Detail, ";", lst);
                                    if (lst.Count >= 3)
                                    {
                                        if (lst[2] == li.Operation2nd && _gameobject.transform.parent.parent.name == li.Operation3rd)
                                        {
                                            isClick = true;
                                        }
                                    }
                                }
                                else if (ict.Detail == li.Operation2nd && _gameobject.transform.parent.parent.name == li.Operation3rd)
                                {
                                    isClick = true;
                                }
                            }
                        }
                    } else  if (li.Operation == (int)ELMOp_Type.ClickPortal) {
                        if (_gameobject.transform.parent != null && _gameobject.transform.parent.parent != null)
                        {
                            IdentityCard ict = _gameobject.GetComponent<IdentityCard>();
                            if (ict != null && ict.Detail == li.Operation2nd && _gameobject.transform.parent.name == li.Operation3rd)
                            {
                                isClick = true;
                            }
                        }
                    } else if (li.Operation == (int)ELMOp_Type.DragCreateChar) {
						isClick = false;
					}
				}
				return isClick;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets the UI camera's special object and function directly, as SetSpecialObjFun does for
	/// lesson data.
	/// </summary>
	public void SetSpecialObj(GameObject obj, string funName) {
		UICamera.FunName = funName;
		UICamera.SpecialObj = obj;
	}

	/// <summary>
	/// True while a forced step (IsQiangzhi 1) is in Begin or During; false while closed or with no
	/// step.
	/// </summary>
	public bool CheckLessonState() {
		if (IsClose) {
			return false;
		}
		LessonInfo li = CurLInfo;
		if (li != null) {
			if (LessonCondition.Single.state == ELM_State.ELMS_Begin || LessonCondition.Single.state == ELM_State.ELMS_During) {
				if (li.IsQiangzhi == 1) {
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Finds, under SceneName/childName, the first direct child whose IdentityCard matches
    /// randomEvt: the third ';'-separated Detail field for random events, the whole Detail
    /// otherwise. Returns null when nothing matches.
    /// </summary>
    public GameObject GetRandomEvt(string SceneName, string randomEvt, string childName)
    {
        GameObject gol = GameObject.Find(SceneName);
        Transform trans = gol == null ? null : gol.transform.Find(childName);
        if (trans != null)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform itrans = trans.GetChild(i);
                IdentityCard ict = itrans == null ? null : trans.GetChild(i).GetComponentInChildren<IdentityCard>();
                if (ict != null)
                {
                    if (ict.identity == IdentityType.RandomEvent)
                    {
                        List<string> lst = MemoryManage.Create<List<string>>(new List<string>());
                        ParseString.ParseToken(ict.Detail, ";", lst);
                        if (lst.Count >= 3)
                        {
                            if (lst[2] == randomEvt)
                            {
                                return itrans.gameObject;
                            }
                        }
                    }
                    else if (ict.Detail == randomEvt)
                    {
                        return itrans.gameObject;
                    }
                }
            }

        }
        return null;
    }
    #endregion
    /// <summary>
    /// Pauses the battle through the same call as the StopFight performance.
    /// </summary>
    public static void TestAAA()
    {
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(false);
    }

    /// <summary>
    /// Resumes the battle through the same call that LessonEnd and StartFight use.
    /// </summary>
    public static void TestBBB()
    {
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Play();
    }
}
