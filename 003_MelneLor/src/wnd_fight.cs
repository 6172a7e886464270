using UnityEngine;

/// <summary>
/// The fight window: the two hero columns, the eagle-eye map, the below-panel templates that
/// CreateBelow clones, and what the fight's keys last told it (countdown, kill chain, added time,
/// kills, the AI's and the fight's end).
/// </summary>
public class wnd_fight : wnd_base
{
    public const string ResName = "ui_fight";

    public wnd_fight() : base(ResName)
    {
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
    public System.Collections.Generic.List<int[]> KilledHeroes = new System.Collections.Generic.List<int[]>();

    protected override void OnLostInstance()
    {
        LeftHeroPanel.Clear();
        RightHeroPanel.Clear();
    }

    public UICircularEagleEyeMap EagleEyeMap
    {
        get { return m_instance.FindWidget("EagleEyeMap").GetComponent<UICircularEagleEyeMap>(); }
    }

    public GameObject CreateBelow()
    {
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
    /// Which charge buttons the lesson leaves usable (all squares', the heroes', the soldiers'), and the
    /// player's retreat.
    /// </summary>
    public bool AllChargeBtnEnable = true;
    public bool HeroChargeBtnEnable = true;
    public bool SBChargeBtnEnable = true;
    public bool IsRetreat;

    public void Retreat()
    {
        IsRetreat = true;
    }
}
