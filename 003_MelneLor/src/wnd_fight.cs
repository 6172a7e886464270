/*
 * Keeps the fight window's state and sends its buttons' orders on. The constructor registers
 * "ui_fight" with WndManage and sets Single. The fight-event methods only store what they are
 * given in public fields and touch no widget. The widget getters, CreateBelow, ShowCmdPanel,
 * PlayShowAnimation and OnCameraRotation look widgets up on the current instance, so they need
 * IsInitd to be true; OnCameraRotation alone checks this itself. The charge, stop and retreat
 * buttons become CommandEvents for DP_BattlefieldDraw, while pause and speed go straight to
 * DP_Battlefield.
 */
using UnityEngine;

/// <summary>
/// The fight window: the two hero columns, the eagle-eye map, the below-panel templates that
/// CreateBelow clones, and what the fight's keys last told it (countdown, kill chain, added time,
/// kills, the AI's and the fight's end).
/// </summary>
public class wnd_fight : wnd_base
{
    public const string ResName = "ui_fight";
    public const string DependPacks = "rom_share";

    /// <summary>
    /// Each construction overwrites Single, so Single refers to the wnd_fight made last.
    /// </summary>
    public wnd_fight() : base(ResName)
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 1000, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 1, 0, 0, 0);
        Single = this;
    }

    public static wnd_fight Single = null;

    public LeftHeroPanel LeftHeroPanel = new LeftHeroPanel();
    public RightHeroPanel RightHeroPanel = new RightHeroPanel();

    public float CountDown;
    public bool CountDownIsRed;
    public byte CurrStage;
    public byte TotalStage;
    public int LianzhanCount;
    public int KillSB;
    public float AddedFightTime;
    public bool IsFightAIEnd;
    public bool IsFightEnd;
    /// <summary>
    /// Each entry is a two-element array, the attacker's data ID then the killed hero's. The list
    /// grows with every kill until StageReset clears it.
    /// </summary>
    public System.Collections.Generic.List<int[]> KilledHeroes = new System.Collections.Generic.List<int[]>();

    /// <summary>
    /// Only the hero columns are cleared here; the counters, flags and KilledHeroes keep their
    /// values across a lost and reloaded instance.
    /// </summary>
    protected override void OnLostInstance()
    {
        LeftHeroPanel.Clear();
        RightHeroPanel.Clear();
    }

    public UICircularEagleEyeMap EagleEyeMap
    {
        // The widget is searched again on every get, and nothing is cached.
        get { return m_instance.FindWidget("EagleEyeMap").GetComponent<UICircularEagleEyeMap>(); }
    }

    public GameObject CreateBelow()
    {
        // The template itself is never shown. Each call clones it under the template's own parent,
        // so the clone sits beside it, and activates the clone whatever the template's state.
        GameObject pre = m_instance.FindWidget("below");
        GameObject o = GameObjectExtension.InstantiateFromPreobj(pre, pre.transform.parent.gameObject);
        o.SetActive(true);
        return o;
    }

    public void ShowFightCountDown(float t, bool isRed, byte currStage, byte totalStage)
    {
        CountDown = t;
        CountDownIsRed = isRed;
        CurrStage = currStage;
        TotalStage = totalStage;
    }

    public void OnLianzhanChanged(int count)
    {
        LianzhanCount = count;
    }

    /// <summary>
    /// KillSB keeps only the latest value, while AddedFightTime adds up: calls with 5 and then 3
    /// leave it at 8. StageReset resets neither.
    /// </summary>
    public void OnAddFightTime(short killSB, float addTime)
    {
        KillSB = killSB;
        AddedFightTime += addTime;
    }

    public void AddKillHero(int attackerDataID, int dataID)
    {
        KilledHeroes.Add(new int[] { attackerDataID, dataID });
    }

    public void OnFightAIEnd()
    {
        IsFightAIEnd = true;
    }

    public void OnFightEnd()
    {
        IsFightEnd = true;
    }

    /// <summary>
    /// Which charge buttons the lesson leaves usable (all squares', the heroes', the soldiers').
    /// </summary>
    public bool AllChargeBtnEnable = true;
    public bool HeroChargeBtnEnable = true;
    public bool SBChargeBtnEnable = true;

    /// <summary>
    /// True from the first loaded instance until WndManage reports that instance lost.
    /// </summary>
    public bool IsInitd
    {
        get { return m_instance != null; }
    }

    public bool isAutoFight;
    public bool isBoost;

    public GameObject SpeedCtrlBtn { get { return m_instance.FindWidget("SpeedCtrlBtn"); } }
    public GameObject AutoFightBtn { get { return m_instance.FindWidget("AutoFightBtn"); } }
    public GameObject PauseBtn { get { return m_instance.FindWidget("PauseBtn"); } }
    public GameObject SettingsBtn { get { return m_instance.FindWidget("SettingsBtn"); } }
    public GameObject AllChargeBtn { get { return m_instance.FindWidget("AllChargeBtn"); } }
    public GameObject AllStopBtn { get { return m_instance.FindWidget("AllStopBtn"); } }
    public GameObject HeroChargeBtn { get { return m_instance.FindWidget("HeroChargeBtn"); } }
    public GameObject HeroStopBtn { get { return m_instance.FindWidget("HeroStopBtn"); } }
    public GameObject SBChargeBtn { get { return m_instance.FindWidget("SBChargeBtn"); } }
    public GameObject SBStopBtn { get { return m_instance.FindWidget("SBStopBtn"); } }

    public void HideSelf(float duration)
    {
        Hide(duration);
    }

    /// <summary>
    /// A new stage: the hero columns and what the last stage showed start again.
    /// </summary>
    public void StageReset()
    {
        // CountDown, the stage numbers, LianzhanCount, KillSB and AddedFightTime are not reset
        // here; only the panels, the two end flags and the kill list are.
        LeftHeroPanel.Clear();
        RightHeroPanel.Clear();
        IsFightAIEnd = false;
        IsFightEnd = false;
        KilledHeroes.Clear();
    }

    public void ShowCmdPanel()
    {
        m_instance.FindWidget("CmdPanel").SetActive(true);
    }

    public void PlayShowAnimation()
    {
        m_instance.GetGameObject().PlayUITweens(0);
    }

    /// <summary>
    /// The eagle-eye map turns with the camera's Y rotation.
    /// </summary>
    public void OnCameraRotation(object param)
    {
        // This guard lets the method run as a callback before the window has loaded or after it is
        // gone; param is not read.
        if (m_instance == null) return;
        UICircularEagleEyeMap map = EagleEyeMap;
        // The map's Z angle copies the camera's yaw: with the camera at Y 90 the map turns to Z
        // 90.
        map.transform.localEulerAngles = new Vector3(0, 0, YQ2CameraCtrl.Single.transform.eulerAngles.y);
    }

    public void SetFightPause(bool isPause)
    {
        // No pause flag is kept here, so this window holds no record of whether the fight is
        // paused.
        MonoEX.SingletonAuto<DP_Battlefield>.Single.Pause(isPause);
    }

    /// <summary>
    /// The boost doubles the fight's speed.
    /// </summary>
    public void SetFightSpeed(bool isQuick)
    {
        isBoost = isQuick;
        // The boost flag is stored, and the speed passed on is 2 or 1.
        MonoEX.SingletonAuto<DP_Battlefield>.Single.SetSpeed(isQuick ? 2f : 1f);
    }

    public void SetAutoFight(bool isauto)
    {
        // This only stores the flag; nothing here acts on it.
        isAutoFight = isauto;
    }

    public void AllCharge() { Command(MelneLor.CommandEvent.CommandType.ReleaseAll); }
    public void AllStop() { Command(MelneLor.CommandEvent.CommandType.RestrictAll); }
    public void HeroCharge() { Command(MelneLor.CommandEvent.CommandType.ReleaseHero); }
    public void HeroStop() { Command(MelneLor.CommandEvent.CommandType.RestrictHero); }
    public void SBCharge() { Command(MelneLor.CommandEvent.CommandType.ReleaseSoldier); }
    public void SBStop() { Command(MelneLor.CommandEvent.CommandType.RestrictSoldier); }
    public void Retreat() { Command(MelneLor.CommandEvent.CommandType.Retreat); }

    /// <summary>
    /// The command buttons' orders go to the simulation with the next drawn frame.
    /// </summary>
    void Command(MelneLor.CommandEvent.CommandType type)
    {
        // A fresh event is made for each press, and only its Command is set.
        MelneLor.CommandEvent cmd = new MelneLor.CommandEvent();
        cmd.Command = type;
        MelneLor.DP_BattlefieldDraw.Single.PushAICmd(cmd, false);
    }
}
