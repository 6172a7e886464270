/*
 * Drives a tutorial lesson as nested Unity-style coroutines. Run wraps DoRun in the Runner
 * iterator, which does nothing until something enumerates it, and DoRun keeps invoking the first
 * registered step until Step goes negative. StepEg, registered by the parameterless AddStep, reads
 * the big ID (ID) and sub-step (Step), loads its LessonInfo, applies any pending jump recorded in
 * SkipLessonInfo, shows the step's windows and waits on QY2LessonManager until the step finishes.
 * It then chooses the next sub-step, saves progress, or marks this ID finished and starts the next
 * lesson. Step is the shared state between the two loops: -1 ends the run, and any other value
 * selects the table row that the next pass loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public abstract class Lesson
{
	public short m_id = 0;
	protected Lesson ()
	{
			
	}

    public abstract LessonType Type
    {
        get;
    }

    /// <summary>
    /// End destroys every non-null entry in this list and then empties it.
    /// </summary>
    protected List<GameObject> m_tempObjs = MemoryManage.Create<List<GameObject>>(new List<GameObject>());

    public static string LessonUI = string.Empty;


    /// <summary>
    /// Step factories in registration order; DoRun only ever calls the first one, so each pass
    /// re-runs it with the current Step value.
    /// </summary>
    protected List<System.Func<System.Collections.IEnumerator>> m_steps = MemoryManage.Create<List<System.Func<System.Collections.IEnumerator>>>(new List<System.Func<System.Collections.IEnumerator>>());

	public short ID
	{
		set
		{
            CLog.Log("<color=#00ff00>LessonManager ID </color>"+ value);
			m_id = value;
		}
		get
		{
			return m_id;
		}
	}

	/// <summary>
	/// Only sets ID; the parameterless AddStep reads the lesson table by ID, so init has to come
	/// before it.
	/// </summary>
	public void init(short id)
	{
		ID = id;
	}

	public void Run(int initStep)
	{
		// Only builds the iterator; no step starts until Runner is enumerated, and calling Run
		// again replaces the previous Runner.
		Runner = DoRun(initStep);
	}

    private IEnumerator DoRun(int initStep)
	{
        while (QY2LessonManager.Single.IsClose)
            yield return null;

        Step = initStep;

        // Steps returns a copy, so steps added after this point are not seen by this run.
        var steps = Steps;
        // A negative initial step aborts; 0 passes this check, but StepEg then waits until Step
        // reaches 1.
        if (Step < 0)
        {
            CLog.LogError("Lesson DoRun is err initStep:"+ initStep+" steps.Length:"+ steps.Length);
            yield break;
        }

        // Always index 0: StepEg reads Step itself, so the same delegate serves every sub-step.
        var step = steps[0];
        while (step != null)
        {
            var e = step();
            CLog.Log("run lesson: " + this.GetType().ToString() + "ID " + ID + " step: " + Step.ToString());
            // Each MoveNext of the step costs one frame; values the step yields are ignored, not
            // run as nested waits.
            while (e.MoveNext())
                yield return null;

            yield return null;

            // A step sets Step to -1 when it has handed off to another lesson or found no data,
            // which ends the run.
            if (Step < 0)
                yield break;

            step = steps[0];
		}
	}

    public int Step
    {
        set
        {
            m_step = value;
        }
        get
        {
            return m_step;
        }
    }

    /// <summary>
    /// Starts at 1, the first sub-step row; DoRun overwrites it with initStep.
    /// </summary>
    int m_step = 1;

    public System.Collections.IEnumerator Runner
    {
        private set;
        get;
    }

    protected System.Func<System.Collections.IEnumerator>[] Steps
    {
        get
        {
            return m_steps.ToArray();
        }
    }

    public virtual void Start() { }
	public virtual void Update() { }
	public virtual void End() {         
        // DestroyImmediate removes the objects in the same frame; entries already destroyed
        // compare equal to null under Unity's overload and are skipped.
        for (var i = 0; i < m_tempObjs.Count; i++)
        {
            if (m_tempObjs[i] != null)
                GameObject.DestroyImmediate(m_tempObjs[i]);
        }
        m_tempObjs.Clear();
    }

    public void AddStep(System.Func<System.Collections.IEnumerator> step)
    {
        m_steps.Add(step);
    }

    public void AddStep()
    {
        // Registers one StepEg delegate per table row plus one. Example: 3 rows for this ID give 4
        // delegates.
        var list = MonoEX.Singleton<SData_LessonData>.Single.Get(ID);
        for (int i = 0; i < (1+list.Count); i++)
        {
            m_steps.Add(() => StepEg());
        }
    }
    private System.Collections.IEnumerator StepEg()
    {
        while (QY2LessonManager.Single.IsClose)
            yield return null;
        // Blocks while Step is 0 or negative, so a run started at step 0 waits until Step is set
        // to 1 or more.
        while (Step < 1)
            yield return null;

        // Drops any jump request left from the previous sub-step before isSkip is consulted.
        SkipLessonInfo.Single.Clear();

        LessonExecute isSkipSub = LessonExecute.LE_None;
        var li = MonoEX.Singleton<SData_LessonData>.Single.Get(ID, Step);
        // No table row for (ID, Step): log, set Step to -1 and end the run.
        if(li==null)
        {
            CLog.LogError("StepEg is err ID:" + ID + " Step:" + Step);
            Step = -1;
            yield break; 
        }
        // Pre-run skip check. BigID leaves this lesson, going to ID+1 sub 0 when no target is
        // recorded, otherwise to the recorded big and sub ID.
        var skipLvl = QY2LessonManager.Single.isSkip(li);
        if (skipLvl == ELMSkip_Lvl.BigID)
        {
            //大ID跳转
            if (SkipLessonInfo.Single.skipLi == null)
                QY2LessonManager.Single.SkipBigID(ID, ID + 1, 0);
            else
                QY2LessonManager.Single.SkipBigID(ID, SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
            Step = -1;
            yield break;
        }
        else if (skipLvl == ELMSkip_Lvl.SubID)
        {
            if (SkipLessonInfo.Single.skipLi == null)
            {
                QY2LessonManager.Single.SkipBigID(ID, ID + 1, 0);
                Step = -1;
                yield break;
            }
            else
            {
                // A recorded target inside this lesson just moves Step to the recorded sub ID and
                // reloads li; a target in another big ID leaves this lesson instead.
                if (ID == SkipLessonInfo.Single.skipBigID)
                {
                    if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.None || SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.SubID || SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.StartBigSubID)
                    {
                        Step = SkipLessonInfo.Single.skipSubID;
                        SkipLessonInfo.Single.Clear();
                        QY2LessonManager.Single.SkipSubID(ID, Step);
                        li = MonoEX.Singleton<SData_LessonData>.Single.Get(ID, Step);
                    }
                }
                else
                {
                    //subID跳转
                    QY2LessonManager.Single.SkipBigID(ID, SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
                    Step = -1;
                    yield break;
                }
            }
        }

        CLog.Log("<color=#00ff00>StepEg: ID:" + ID + "  Step: " + Step + " IDd:" + li.ID + "===" + li.SubID+" loopNum:"+li.loopNum() + "</color>");

        // Polls once per frame while the state check fails, then calls it again to read the
        // outcome.
        while (QY2LessonManager.Single.CheckLessonState(li)==ELMSkip.ELMS_Failed)
        {
            yield return null;
        }
        var skip = QY2LessonManager.Single.CheckLessonState(li);
        if (skip == ELMSkip.ELMS_SkipBig)
        {
            //大ID跳转
            if (SkipLessonInfo.Single.skipLi == null)
                QY2LessonManager.Single.SkipBigID(ID, ID + 1, 0);
            else
                QY2LessonManager.Single.SkipBigID(ID, SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
            Step = -1;
            yield break;
        }
        else if (skip == ELMSkip.ELMS_SkipSub)
        {
            // SkipSub outcomes by recorded level: None skips this sub-step (LE_Next),
            // StartBigSubID runs it using the recorded LessonInfo when there is one, BigID leaves
            // the lesson, SubID moves to the recorded sub ID without running this one.
            if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.None)
            {
                isSkipSub = LessonExecute.LE_Next;
            }
            else if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.StartBigSubID)
            {
                //subID跳转
                isSkipSub = LessonExecute.LE_None;
                if (SkipLessonInfo.Single.skipLi != null)
                {
                    li = SkipLessonInfo.Single.skipLi;
                    SkipLessonInfo.Single.Clear();
                }
            }
            else  if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.BigID)
            {

                //大ID跳转
                QY2LessonManager.Single.SkipBigID(ID, SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
                Step = -1;
                SkipLessonInfo.Single.Clear();
                yield break;
            }
            else if (SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.SubID)
            {
                //subID跳转
                isSkipSub = LessonExecute.LE_OtherSub;
            }
        
        }


        // Only LE_None runs the step: begin it, wait for its window, wire buttons, show gesture
        // and tips, then wait for completion.
        if (isSkipSub == LessonExecute.LE_None)
        {
            while (QY2LessonManager.Single.CheckLoading())
                yield return null;

            QY2LessonManager.Single.LessonBegin(li);
            CLog.Log("<color=#00FF00>LessonBegin ----------------"+li.ID + " "+li.SubID+ "</color>");

            //检测关卡 引导技能关卡  引导技能按钮
            if (li.Operation == 1 || li.Operation == 2 || li.Operation == 4 || li.Operation == 9 || li.Operation == 10)
            {
                while (WndManage.Single._GetWnd(li.Operation2nd) == null)
                    yield return null;
            }
            if (li.Operation == 8)
            {
                CLog.LogError("li.Operation == 8  when  is yield");
            }
            

         QY2LessonManager.Single.CheckBtnEvt(li);

         if(li.ShoushiType!=string.Empty)
         {
             QY2LessonManager.Single.ShowGestureWnd(li);
         }

         if (li.TipsType != string.Empty&&li.TipsType!="-1")
         {
             QY2LessonManager.Single.ShowTipsWnd(li);
         }

         //runTime each item begin
         LessonCondition.Single.m_checkFinishTime = Time.time;

            CLog.Log("<color=#00FF00> begin check   CheckIsFinish" + li.ID + " " + li.SubID + "</color>");
            while (!QY2LessonManager.Single.CheckIsFinish(li))
                yield return null;
            // A looping result repeats the same sub-step unless a jump below overrides it.
            if (LuaLessonFinishInfo.Single.IsLoop == true)
            {
                isSkipSub = LessonExecute.LE_Loop;
            }
            CLog.Log("<color=#00FF00> ===LessonFinish " + li.ID + "  " + li.SubID + "</color>");
            QY2LessonManager.Single.OnLessonEvtEnd(li);
            // A jump requested while the step ran: BigID leaves the lesson, StartBigSubID or SubID
            // moves to the recorded sub ID.
            if(SkipLessonInfo.Single != null)
            {
                if(SkipLessonInfo.Single.skipLvl != ELMSkip_Lvl.None)
                {
                    if(SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.BigID)
                    {
                        //大ID跳转
                        QY2LessonManager.Single.SkipBigID(ID, SkipLessonInfo.Single.skipBigID, SkipLessonInfo.Single.skipSubID);
                        Step = -1;
                        yield break;
                    }
                    else if(SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.StartBigSubID ||
                      SkipLessonInfo.Single.skipLvl == ELMSkip_Lvl.SubID)
                    {
                        //SubID跳转
                        isSkipSub = LessonExecute.LE_OtherSub;
                    }
                }
            }
        }

        // Default successor is the next sub ID.
        int nextStep = Step + 1;
        if (isSkipSub == LessonExecute.LE_Next || isSkipSub == LessonExecute.LE_None)
        {
            // NextZhiyinID holds "big|sub". Example: "5|3" in lesson 5 sets nextStep to 3; in
            // lesson 4 it marks 4 finished, saves, and starts lesson 5 at sub 3. Any other token
            // count is ignored.
            if(Step!=-1&&li.NextZhiyinID!=string.Empty&&li.NextZhiyinID.Length>2)
            {
                CLog.Log("<color=#00ff00>===li.NextZhiyinID " + li.NextZhiyinID+ "</color>");
                List<string> retList = MemoryManage.Create<List<string>>(new List<string>());
                QY2LessonManager.ParseToken(li.NextZhiyinID, "|", retList);
                if (retList.Count == 2)
                {
                    int bigID = int.Parse(retList[0]);
                    int subID = int.Parse(retList[1]);
                    if (bigID != ID)
                    {
                        SkipLessonInfo.Single.Clear();
                        QY2LessonManager.Single.SetIDFinish((int)ID, true);
                        QY2LessonManager.Single.SetCurID(bigID, subID);
                        QY2LessonManager.Single.SaveLesson();
                        Step = -1;
                        QY2LessonManager.Single.StartLesson(bigID, subID);
                        yield break;
                    }
                    else
                    {
                        nextStep = subID;
                        QY2LessonManager.Single.SetCurID(bigID, nextStep);
                    }
                }
            }
        }
        else if (isSkipSub == LessonExecute.LE_OtherSub)
        {
            nextStep = SkipLessonInfo.Single.skipSubID;
            QY2LessonManager.Single.SkipSubID(ID, nextStep);
        }
        else if (isSkipSub == LessonExecute.LE_Loop)
        {
            // Step stays unchanged, so DoRun's next pass reloads the same row; progress is not
            // saved.
            nextStep = Step;
        }
        else
        {
            CLog.LogError(" isSkipSub > 2" );
        }


        if (isSkipSub != LessonExecute.LE_Loop)
        {
            // If the table has a row for nextStep, advance and save; otherwise this ID is done.
            // Example: ID 3 at step 4 with no row (3,5) marks 3 finished and starts lesson 4 at
            // sub 1.
            if (Step != -1 && MonoEX.Singleton<SData_LessonData>.Single.Get(ID, nextStep) != null)
            {
                CLog.Log("<color=#00ff00>===li.nextStep is " + ID + " " + nextStep + "</color>");
                QY2LessonManager.Single.SetCurID(ID, nextStep);
                QY2LessonManager.Single.SaveLesson();
                Step = nextStep;
            }
            else
            {
                CLog.Log("<color=#00ff00>=== bigID is End " + ID + " " + nextStep + "</color>");
                QY2LessonManager.Single.SetIDFinish((int)ID, true);
                QY2LessonManager.Single.SetCurID((ID + 1), 1);
                QY2LessonManager.Single.SaveLesson();
                Step = -1;
                QY2LessonManager.Single.StartLesson(ID + 1, 1);
            }
        }

        // Clears jump state so the next pass starts fresh.
        SkipLessonInfo.Single.Clear();
        yield return null;
    }
}
