using System;
using System.Collections.Generic;
using MelneLor;

/// <summary>
/// AI单位。
/// 武将: the hero that leads an army square (ArmySquare.Hero). It fights with its own skills and
/// attributes, carries the manual skill (Shoudong) and its cooldown, the energy gauge, and the
/// statistics that go into the fight result.
/// </summary>
public class AI_Hero : AI_FightUnit
{
    public readonly int Fid;
    public readonly int staticID;
    public bool IndentValue;
    public readonly HeroDataInfo Data;

    public float Lvmod = 1f;
    public float posXOffset;
    public float posZOffset;

    /// <summary>
    /// Actor that shows the hero; hit, move and die effects go through it.
    /// </summary>
    public UnitShape Shape;
    public HeroSpotlight SpotlightShape;

    public HeroPowerAttr PowerAttr;

    /// <summary>
    /// Skills that went off on falling below an HP rate; each goes off once.
    /// </summary>
    public SkillTriggerRecord triggerMinHP = PrivaLix.Create<SkillTriggerRecord>(new SkillTriggerRecord());

    public Skill ShoudongSkill;
    public Skill[] TexingSkill = new Skill[0];
    public bool ShoudongIsActived;
    public bool ShoudongIsCD;
    public bool ShoudongIsPower;
    public float ShoudongCDTime;
    public float ShoudongCDStartTime;
    public float ShoudongCDFullTime;
    public bool Yinchanging;
    public List<EffectTarget> ShoudongTargetList = PrivaLix.Create<List<EffectTarget>>(new List<EffectTarget>());
    public List<BoxTarget> ShoudongBoxList = PrivaLix.Create<List<BoxTarget>>(new List<BoxTarget>());
    public List<SkillRangeArea> ShoudongShapeHitList = PrivaLix.Create<List<SkillRangeArea>>(new List<SkillRangeArea>());

    public int HitCount;
    public int TotalHerohits;
    public int NursedCount;
    public int YiChuNursed;
    public int KillSoldiersCount;

    FightAttr m_Speed = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.Speed));
    FightAttr m_MaxHP = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.MaxQiXue));
    FightAttr m_Wugong = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.WuGong));
    FightAttr m_Nu = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.NuQi));
    FightAttr m_Wufang = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.WuFang));
    FightAttr m_Fagong = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.FaFang));
    FightAttr m_Fafang = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.FaFang));
    /// <summary>
    /// The hero's command (its table row): it raises its square's soldiers (ArmySquare.CalcAttributes). Its body, force
    /// and intellect come from the row too.
    /// </summary>
    RateAttr m_Tongshuai = PrivaLix.Create<RateAttr>(new RateAttr());
    RateAttr m_Tipo = PrivaLix.Create<RateAttr>(new RateAttr());
    RateAttr m_Wuli = PrivaLix.Create<RateAttr>(new RateAttr());
    RateAttr m_Zhili = PrivaLix.Create<RateAttr>(new RateAttr());
    RateAttr m_HPHuifu = PrivaLix.Create<RateAttr>(new RateAttr());
    RateAttr m_PWHuifu = PrivaLix.Create<RateAttr>(new RateAttr());

    Skill[] m_NormalSkills = new Skill[0];
    Skill[] m_BishaSkills = new Skill[0];
    Skill m_JinshenSkill;
    string[] m_SkillAtks = new string[0];
    EffectBuffManager m_Buffs;
    AI_FightUnit m_CachedEnemy;
    Dictionary<int, int> m_LianzhanRelease = PrivaLix.Create<Dictionary<int, int>>(new Dictionary<int, int>());
    bool m_HitFirst;
    List<Equip> m_StageEquips = PrivaLix.Create<List<Equip>>(new List<Equip>());

    /// <summary>
    /// Energy the hero takes off the other side (from equipment).
    /// </summary>
    public RateAttr _JianNengliang = PrivaLix.Create<RateAttr>(new RateAttr());
    public bool IsAoeing;
    public Skill NextRoundForceMeleeSH;

    /// <summary>
    /// The hero's table row is looked up by its static id; its skills are sorted by kind: general
    /// and unique skills are the ones it casts (unique ones are also its special attacks), trait and lasting passive ones
    /// go through the event router, and the manual one becomes ShoudongSkill.
    /// </summary>
    public AI_Hero(int fid, int staticHeroID, bool indent)
    {
        Fid = fid;
        staticID = staticHeroID;
        IndentValue = indent;
        Data = SData_Hero.Get(staticHeroID) as HeroDataInfo;
        m_Tongshuai.SetBaseV(Data.TongShuai);
        m_Tipo.SetBaseV(Data.Tipo);
        m_Wuli.SetBaseV(Data.Wuli);
        m_Zhili.SetBaseV(Data.Zhili);
        List<Skill> normal = new List<Skill>(), bisha = new List<Skill>(), texing = new List<Skill>();
        List<string> atks = new List<string>();
        int[] ids = Data.Skills ?? new int[0];
        for (int i = 0; i < ids.Length; i++)
        {
            Skill skill = MonoEX.Singleton<SData_Skill>.Single.Get(ids[i]);
            if (skill == null)
                continue;
            if (skill.IsShouDong)
                ShoudongSkill = skill;
            else if (skill.SkillType == SkillType.General || skill.SkillType == SkillType.Unique)
            {
                // Every skill the hero casts itself, in its row's order (the order of the square
                // info's skill levels); the unique ones are also its special attacks.
                normal.Add(skill);
                atks.Add(Data.SkillAtks != null && i < Data.SkillAtks.Length ? Data.SkillAtks[i].ToString() : null);
                if (skill.SkillType == SkillType.Unique)
                    bisha.Add(skill);
            }
            else if (skill.SkillType == SkillType.Texing || skill.SkillType == SkillType.BeiDongChiXu)
                texing.Add(skill);
            else if (skill.SkillType == SkillType.JiaQiang)
                m_JinshenSkill = skill;
        }
        m_NormalSkills = normal.ToArray();
        m_BishaSkills = bisha.ToArray();
        TexingSkill = texing.ToArray();
        m_SkillAtks = atks.ToArray();
    }

    /// <summary>
    /// Sums what the equipment adds to a hero and its soldiers (the A* attributes) into the given
    /// attributes. Nothing on the equipment adds speed, and the two unused slots and the current-HP
    /// recovery stay as given.
    /// </summary>
    public static void CalculateEquipAttr(Equip[] equips, AAttrLight hp, AAttrLight hpHuifu, AAttrLight wugong, AAttrLight wufang, AAttrLight nu, AAttrLight speed,
        AAttrLight fagong, AAttrLight fafang, AAttrLight pw, AAttrLight pwHuifu, AAttrLight unused1, AAttrLight unused2, AAttrLight aHP, AAttrLight aWugong,
        AAttrLight aWufang, AAttrLight aFagong, AAttrLight aFafang, AAttrLight tipo, AAttrLight wuli, AAttrLight zhili, AAttrLight tongshuai, AAttrLight currHPHuifu)
    {
        if (equips == null)
            return;
        foreach (Equip e in equips)
        {
            if (e == null)
                continue;
            hp.Merge(e.HeroHP, true);
            hpHuifu.Merge(e.HeroHPHuifu, true);
            wugong.Merge(e.HeroWugong, true);
            wufang.Merge(e.HeroWufang, true);
            nu.Merge(e.HeroNu, true);
            fagong.Merge(e.HeroFagong, true);
            fafang.Merge(e.HeroFafang, true);
            pw.Merge(e.HeroJiaNengliang, true);
            pwHuifu.Merge(e.HeroNenglianghuifu, true);
            aHP.Merge(e.ArmyHP, true);
            aWugong.Merge(e.ArmyWugong, true);
            aWufang.Merge(e.ArmyWufang, true);
            aFagong.Merge(e.ArmyFagong, true);
            aFafang.Merge(e.ArmyFafang, true);
            tipo.Merge(e.HeroTipo, true);
            wuli.Merge(e.HeroWuli, true);
            zhili.Merge(e.HeroZhili, true);
            tongshuai.Merge(e.HeroTongshuai, true);
        }
    }

    /// <summary>
    /// Sums what the hero's lasting passive skills, at their levels (by the place of the skill in the
    /// hero's row), add to the hero or to its soldiers into the given attributes
    /// (SkillLogic.ApplyPassiveSkillAttrs).
    /// </summary>
    public static void CalculateBeidongSkillAttr(HeroDataInfo heroInfo, HeroOrArmyEnum heroOrArmy, short[] skillLevels, AAttrLight hp, AAttrLight hpHuifu,
        AAttrLight wugong, AAttrLight wufang, AAttrLight nu, AAttrLight speed, AAttrLight fagong, AAttrLight fafang, AAttrLight pw, AAttrLight pwHuifu,
        AAttrLight tipo, AAttrLight wuli, AAttrLight zhili, AAttrLight tongshuai, AAttrLight currHPHuifu)
    {
        // The defence and crit rates are not asked for here.
        AAttrLight defenseRate = new AAttrLight(), critRate = new AAttrLight();
        int[] ids = heroInfo.Skills ?? new int[0];
        for (int i = 0; i < ids.Length; i++)
        {
            Skill skill = MonoEX.Singleton<SData_Skill>.Single.Get(ids[i]);
            SkillLogic.ApplyPassiveSkillAttrs(skill, skillLevels[i], heroOrArmy, hp, hpHuifu, wugong, wufang, defenseRate, nu, critRate, speed, fagong, fafang,
                pw, pwHuifu, tipo, wuli, zhili, tongshuai, currHPHuifu);
        }
    }

    /// <summary>
    /// The hero a unit acts for: the hero itself, or the hero that dropped a skill box (a box takes
    /// its attributes from the unit that dropped it, so its hits are that hero's).
    /// </summary>
    public static AI_Hero As(AI_FightUnit unit)
    {
        InspireBox box = unit as InspireBox;
        return (box != null ? box.Owner : unit) as AI_Hero;
    }

    /// <summary>
    /// Puts the hero in its square, facing (dirX, dirZ). Its attributes come from the hero's table
    /// row at the square's hero level and star (hxj); hp is its full HP (at least 1), where the
    /// square info's default (negative) takes the row's. The manual skill's cooldown is the one the
    /// square's info carries. Equipment and buffs raise the attributes through their merges.
    /// </summary>
    public void InitAttrs(ArmySquare square, float hp, float dirX, float dirZ)
    {
        OwnerArmySquare = square;
        ownerBattlefield = square.OwnerBattlefield;
        DirX = dirX;
        DirZ = dirZ;
        int level = square.Soldier_OrigData.heroLevel;
        short xj = square.Soldier_OrigData.hxj;
        m_Speed.SetV(Data.Speed);
        m_MaxHP.SetV(hp < 0 ? Data.CalculationHP(level, xj) : Math.Max((int)hp, 1));
        m_Wugong.SetV(Data.CalculationWugong(level, xj));
        m_Wufang.SetV(Data.CalculationWufang(level, xj));
        m_Fagong.SetV(Data.CalculationFagong(level, xj));
        m_Fafang.SetV(Data.CalculationFafang(level, xj));
        m_Nu.SetV((int)Data.CalculationNu(level, xj));
        m_Buffs = PrivaLix.Create<EffectBuffManager>(new EffectBuffManager(this));
        CurrHP = FinalMaxHP;
        PowerAttr = PrivaLix.Create<HeroPowerAttr>(new HeroPowerAttr(this, NengliangHuifu));
        ShoudongCDTime = square.Soldier_OrigData.cd;
    }

    public AI_Battlefield Node { get { return OwnerBattlefield; } }

    public override AI_Battlefield OwnerBattlefield { get { return ownerBattlefield != null ? ownerBattlefield : OwnerArmySquare.OwnerBattlefield; } }
    public override ArmyFlag Flag { get { return OwnerArmySquare.flag; } }
    public override int DataID { get { return Data.ID; } }
    public override UnitType UnitType { get { return UnitType.Hero; } }
    public override ActionRestriction ActionsLimit { get { return OwnerArmySquare.ActionsLimit; } }
    public override float WaitTime { get { return OwnerArmySquare.m_WaitTime; } }
    public override int AtkRange { get { return Data.AtkRange; } }
    public override float FinalSpeed { get { return m_Speed.ToFloat(); } }
    public override int FinalMaxHP { get { return (int)m_MaxHP.ToFloat(); } }
    public override int FinalBishaGL { get { return OwnerArmySquare.m_FinalBishaGL; } }
    public override float FinalNu { get { return OwnerArmySquare.m_FinalNu; } }
    public override Skill[] BishaSkills { get { return m_BishaSkills; } }
    public override Skill[] SkillObjs { get { return m_NormalSkills; } }
    public override Skill JinshenSkill { get { return m_JinshenSkill; } }
    public override short ModelRange { get { return Data.ModelRange; } }
    public override string[] SkillAtks { get { return m_SkillAtks; } }
    /// <summary>
    /// Level of each skill, by its place among the hero's skills (the square info's sklv).
    /// </summary>
    public override short[] SkillLevels { get { return OwnerArmySquare.Soldier_OrigData.sklv; } }
    public override short SuperSkillCountWeight { get { return 1; } }
    public override int Level { get { return OwnerArmySquare.Soldier_OrigData.heroLevel; } }
    public override FightAttr Speed { get { return m_Speed; } }
    public override FightAttr MaxHP { get { return m_MaxHP; } }
    public override FightAttr Wugong { get { return m_Wugong; } }
    public override FightAttr Fagong { get { return m_Fagong; } }
    public override FightAttr Fafang { get { return m_Fafang; } }
    public override FightAttr Nu { get { return m_Nu; } }
    public override FightAttr Wufang { get { return m_Wufang; } }
    public override I_AAttr Tipo { get { return m_Tipo; } }
    public override I_AAttr Tongshuai { get { return m_Tongshuai; } }
    public override I_AAttr Wuli { get { return m_Wuli; } }
    public override I_AAttr Zhili { get { return m_Zhili; } }
    public override I_AAttr NengliangHuifu { get { return OwnerArmySquare.NengliangHuifu; } }
    public override I_AAttr HPHuifu { get { return OwnerArmySquare.HPHuifu; } }
    public override RateAttr AddFYL { get { return m_HPHuifu; } }
    public override RateAttr AddBSGL { get { return m_PWHuifu; } }
    /// <summary>
    /// The id of the hero's drawn actor, as a soldier's is its own (effects are parented to it).
    /// </summary>
    public override int ID { get { return Shape.fxWorldActor.ActorID; } }
    public override int JinshenSkillID { get { return m_JinshenSkill != null ? m_JinshenSkill.id : -1; } }
    public override EffectBuffManager EffectBuffManage { get { return m_Buffs; } }

    public override void Wait(float seconds)
    {
        ReduceTime(seconds);
    }

    public override void MountActor(float time, DrawActorBase actor)
    {
        actor.AddSetParent(time, ID);
    }

    public override void PlayHitAction(string action, float dirX, float dirZ)
    {
        Shape.AddFxFlayData(CurrTime, action, false, 0.1f, dirX, dirZ, 1f);
    }

    public override void SwapJinYuan(bool restore)
    {
        Shape.SetState(CurrTime, restore);
    }

    public override void HitMe(AI_FightUnit attacker)
    {
        // A hero answers the first attacker when it has no live target of its own.
        if (!IsEnemyValid)
        {
            Enemy = attacker;
            State = HeroST.Fighting;
        }
    }

    protected override void PlayCommonDieEffect(AI_FightUnit killer)
    {
        Shape.KnockBack(killer, this, "die", Data.ZiyuanBaoming, Data.ZiyuanBaomingZuoqi);
    }

    protected override void PlayFlyDieEffect(AI_FightUnit killer, byte flyPower)
    {
        Shape.FlyAway(killer, this, flyPower, "die", Data.ZiyuanBaoming, Data.ZiyuanBaomingZuoqi);
    }

    protected override void PlayExplodedDieEffect(AI_FightUnit killer)
    {
        Shape.PlayFenshi(killer, this, "die");
    }

    protected override void PlayEscapeEffect(float time, float speed)
    {
        Shape.HotMoveBegin(time, this, speed);
    }

    /// <summary>
    /// A dead hero ends its manual skill and lets the listeners know; a hero killed by another hero
    /// is also told as a hero kill.
    /// </summary>
    protected override void OnDie(AI_FightUnit killer, float time)
    {
        if (Yinchanging)
            InterruptShoudong(time);
        AI_Hero killerHero = As(killer);
        if (killerHero != null)
            OwnerBattlefield.Event.HeroKillHero(killerHero, this);
        OwnerBattlefield.Event.HeroDie(this, killer);
    }

    public override void Lost_HP(int damage, AI_FightUnit attacker, DieEffect dieEffect, bool option, PiaoXueType piaoXue, byte flyPower)
    {
        if (IsDead)
            return;
        int before = CurrHP;
        base.Lost_HP(damage, attacker, dieEffect, option, piaoXue, flyPower);
        int lost = before - CurrHP;
        if (lost <= 0 || IsDead)
            return;
        if (!m_HitFirst)
        {
            m_HitFirst = true;
            OwnerBattlefield.Event.HeroHitFirst(this);
        }
        OwnerBattlefield.Event.HeroLostHP(this, lost, CurrHP);
        OwnerBattlefield.Event.HPFirstLower(this);
    }

    public void AddHitCount(int hits) { HitCount += hits; }
    public void AddHeroHits(int hits) { TotalHerohits += hits; }
    public void AddNursedCount(int amount) { NursedCount += amount; }
    public void AddYiChuNursed(int amount) { YiChuNursed += amount; }
    public void AddKillSoldiersCount(int count) { KillSoldiersCount += count; }

    /// <summary>
    /// The hero's buffs and its manual skill's cooldown run with the fight's time (its square's
    /// HurtCheck calls this each step, as it counts its own buffs down).
    /// </summary>
    public void AddTime(float time)
    {
        m_Buffs.UpdateTimers(time);
        if (ShoudongSkill == null || ShoudongIsActived)
            return;
        ShoudongIsCD = OwnerBattlefield.TotalLostTime < ShoudongCDFullTime;
    }

    public void StartCD(float time)
    {
        ShoudongCDStartTime = time;
        ShoudongCDFullTime = time + ShoudongCDTime;
        ShoudongIsCD = ShoudongCDTime > 0;
    }

    public void ActiveShoudong(bool active)
    {
        ShoudongIsActived = active;
    }

    /// <summary>
    /// Casting (yinchang) of the manual skill is broken off; listeners of the interruption are told.
    /// </summary>
    public void InterruptShoudong(float time)
    {
        if (!Yinchanging)
            return;
        Yinchanging = false;
        ShoudongTargetList.Clear();
        ShoudongBoxList.Clear();
        ShoudongShapeHitList.Clear();
        OwnerBattlefield.Event.YinchangInterrupt(this);
    }

    /// <summary>
    /// The player releases the manual skill: it is cast at once and its cooldown starts again.
    /// </summary>
    public void UserReleaseShoudong(ReleaseSkillEvent p)
    {
        if (ShoudongSkill == null || IsDead || ShoudongIsCD)
            return;
        ShoudongTargetList.Clear();
        ShoudongBoxList.Clear();
        ShoudongShapeHitList.Clear();
        SelectSkillTargets(ShoudongSkill, ShoudongTargetList, ShoudongBoxList, false, ShoudongShapeHitList);
        AddCacheSkill(ShoudongSkill, false, true);
        StartCD(OwnerBattlefield.TotalLostTime);
    }

    /// <summary>
    /// The grid a user-ranged manual skill aims at: the target's cell, or the hero's own.
    /// </summary>
    public FightGrid GetSDGrid()
    {
        return IsEnemyValid ? Enemy.OwnerGrid : OwnerGrid;
    }

    /// <summary>
    /// Turns the facing to the nearest of the six directions of the grid.
    /// </summary>
    public void CorrectDir()
    {
        float angle = AIExtension.GetAngle(DirX, DirZ);
        AIExtension.DirectionToVector(AIExtension.AngleToDirection(angle), out DirX, out DirZ);
    }

    /// <summary>
    /// Removes the hero's effects (TX) when it leaves the field without dying.
    /// </summary>
    public void RemoveTX(float time)
    {
        EffectBuffManage.RemoveAllBuffs(time);
    }

    /// <summary>
    /// The stage's equipment leaves with the stage: its bonuses are taken out again.
    /// </summary>
    public void RemoveStageEquips()
    {
        for (int i = 0; i < m_StageEquips.Count; i++)
            MergeStageEquip(m_StageEquips[i], false);
        m_StageEquips.Clear();
    }

    /// <summary>
    /// Equipment given for one stage: its HP and energy recovery and its energy drain are merged in.
    /// </summary>
    public void AddStageEquips(Equip eq)
    {
        m_StageEquips.Add(eq);
        MergeStageEquip(eq, true);
    }

    void MergeStageEquip(Equip eq, bool add)
    {
        m_HPHuifu.Merge(eq.HeroHPHuifu, add);
        m_PWHuifu.Merge(eq.HeroNenglianghuifu, add);
        _JianNengliang.Merge(eq.HeroJianNengliang, add);
    }

    /// <summary>
    /// Recovered cooldown: the manual skill is ready cd seconds sooner.
    /// </summary>
    public void AddCD(float cd)
    {
        ShoudongCDFullTime -= cd;
        ShoudongIsCD = OwnerBattlefield.TotalLostTime < ShoudongCDFullTime;
    }

    /// <summary>
    /// The hero's shape on the field and its square's overhead panel (HP, power, cooldown), made
    /// before it enters.
    /// </summary>
    public void CreateDPActors(float time)
    {
        Shape = PrivaLix.Create<UnitShape>(new UnitShape(OwnerBattlefield, time, Data.ZiyuanBaoming, Data.ZiyuanBaomingZuoqi, T7236.FF438, (byte)(Flag == ArmyFlag.Attacker ? 0 : 1), false, true, staticID));
        ArmySquareInfo info = OwnerArmySquare.Soldier_OrigData;
        // A hero not yet on the grid gets its panel at the origin; the panel follows its moves.
        FightGrid cell = OwnerGrid;
        OwnerArmySquare.OverheadPanel = DrawActorFactory.CreateOverheadPanel(info.fid, OwnerBattlefield, time, cell != null ? cell.X : 0, cell != null ? cell.Z : 0, Data.ID, info.hxj, info.hjj, info.heroLevel, OwnerArmySquare.Args.ID, ID,
            Flag == ArmyFlag.Attacker, 0, ShoudongIsCD, ShoudongIsPower, false);
    }

    public AnimaTemplateInfo AnimaTemplate
    {
        get { return MonoEX.Singleton<SData_AnimaTemplate>.Single.Get(Data.AnimaTemplateID); }
    }

    /// <summary>
    /// Share of a physical hit the hero's physical defence takes off: it approaches the CTili
    /// constant as the defence grows, as the square's FangyuLv does for its soldiers.
    /// </summary>
    public float FangyuLv
    {
        get
        {
            float def = Wufang.ToFloat();
            return MonoEX.Singleton<SData_FightKeyValue>.Single.CTili * def / (def + MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(OwnerArmySquare.MajestyLevel).NTiliBeishu);
        }
    }

    /// <summary>
    /// Share of a magic hit the hero's magic defence takes off (the square's FashuFangyulv).
    /// </summary>
    public float FashuFangyulv
    {
        get
        {
            float def = Fafang.ToFloat();
            return MonoEX.Singleton<SData_FightKeyValue>.Single.Cjingshen * def / (def + MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(OwnerArmySquare.MajestyLevel).NJingshenBeishu);
        }
    }

    /// <summary>
    /// The hero stops hitting back at the enemy it was answering and looks for a new one.
    /// </summary>
    public void DisableRetaliate()
    {
        m_CachedEnemy = null;
    }


    public void AddKey_AvatarStyleChange(float time, int actorId, short style, float duration)
    {
        Shape.Rotate(time, actorId, style, duration);
    }

    public int GetLianzhanReleaseCount(int lianzhanID, Skill skill)
    {
        int count;
        return m_LianzhanRelease.TryGetValue(Key(lianzhanID, skill), out count) ? count : 0;
    }

    public void OnLianzhanSkillRelease(int lianzhanID, Skill skill)
    {
        int key = Key(lianzhanID, skill);
        m_LianzhanRelease[key] = GetLianzhanReleaseCount(lianzhanID, skill) + 1;
    }

    /// <summary>
    /// A streak that ended forgets how often its skills went off.
    /// </summary>
    public void OnLianzhanDestroy(int lianzhanID)
    {
        List<int> keys = new List<int>(m_LianzhanRelease.Keys);
        foreach (int key in keys)
        {
            if (key / 100000 == lianzhanID)
                m_LianzhanRelease.Remove(key);
        }
    }

    static int Key(int lianzhanID, Skill skill)
    {
        return lianzhanID * 100000 + skill.id % 100000;
    }

    /// <summary>
    /// Nearest live enemy, soldier or hero, on the other side.
    /// </summary>
    public override AI_FightUnit FindEnemy(bool withSoldiers)
    {
        float minLen = 10000000;
        AI_FightUnit result = null;
        FightGrid cur = OwnerGrid;
        List<ArmySquare> ls = OwnerBattlefield.m_ArmySquareList;
        for (int i = 0, n = ls.Count; i < n; i++)
        {
            ArmySquare nei = ls[i];
            if (nei.flag == Flag)
                continue;
            if (withSoldiers)
            {
                foreach (AI_Soldier e in nei.m_Soldiers)
                {
                    if (e.IsDead)
                        continue;
                    float d = AIExtension.Distance(cur.X, cur.Z, e.OwnerGrid.X, e.OwnerGrid.Z);
                    if (d < minLen)
                    {
                        minLen = d;
                        result = e;
                    }
                }
            }
            if (nei.Hero != null && !nei.Hero.IsDead)
            {
                FightGrid to = nei.Hero.OwnerGrid;
                float d = AIExtension.Distance(cur.X, cur.Z, to.X, to.Z);
                if (d < minLen)
                {
                    minLen = d;
                    result = nei.Hero;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Drops the buffs whose time has run out while the fight goes on (as the square's DoAI does,
    /// which runs before FightEnd only), then spends the hero's time: queued skills first, then
    /// moving toward the enemy or fighting it; once the fight is over (FightST 10 or more) the hero
    /// stops.
    /// </summary>
    public override void DoAI()
    {
        if (ownerBattlefield.FightST < FightST.FightEnd)
            m_Buffs.RemoveExpiredBuffs();
        while (HasNotUsedTime && !IsDead)
        {
            if (CastCachedSkill())
            {
            }
            else if ((int)ownerBattlefield.FightST >= 10)
            {
                break;
            }
            else
            {
                switch (State)
                {
                    case HeroST.Moveing:
                        SeekAndMove();
                        break;
                    case HeroST.None:
                        ReduceAllTime();
                        break;
                    case HeroST.Wait:
                        State = HeroST.Moveing;
                        break;
                    case HeroST.Fighting:
                        AttackEnemy(Shape);
                        break;
                }
            }
        }
    }

    void SeekAndMove()
    {
        AI_FightUnit target = Enemy;
        if (!EnsureEnemy(Shape, null))
        {
            if (m_CachedEnemy == null || m_CachedEnemy.IsDead)
                m_CachedEnemy = FindEnemy(true);
            target = Enemy = m_CachedEnemy;
        }
        if (target == null)
        {
            Wait(WaitTime);
            return;
        }
        if (AIExtension.IsWithinCellRange(this, target, AtkRange))
        {
            State = HeroST.Fighting;
            Wait(WaitTime);
            return;
        }
        if (!ActionsLimit.CanMove || target.IsDead)
        {
            Wait(WaitTime);
            return;
        }
        bool needMoveNow;
        AI_FightUnit enemy, ally;
        FightGrid next = OwnerBattlefield.GridMap.FindNextCell(ModelRange, EquipSkillHelper.GetDirectionGuideScheme(Data), OwnerGrid, previousGrid, target.OwnerGrid, out needMoveNow, out enemy, out ally);
        if (next != null)
        {
            MoveKeepingPace(next, Shape, OwnerArmySquare.FlagMounts);
            return;
        }
        if (enemy != null)
        {
            Enemy = enemy;
            State = HeroST.Fighting;
            Wait(0.1f);
            return;
        }
        State = HeroST.Wait;
        Wait(WaitTime);
    }
}
