using MelneLor;
using MonoEX;
using Xunit;

/// <summary>
/// Skills and buffs between two heroes on a battlefield set up from a FightParameter, with the
/// stand-in tables (skill 101 hits, skill 102 raises max HP by its percentage until its CD ends).
/// </summary>
[Collection("Engine")]
public class BattleSkillTests
{
    /// <summary>
    /// Hero 1 on the left and hero 2 on the right, each on formation slot 1, as the fight sets them up.
    /// </summary>
    static AI_Battlefield Battlefield()
    {
        Game.Boot();
        // The scene's map, as Battlefield sets it for the fight (map 1: 20 columns by 12 rows).
        FightGlobal.SCENE_CAMERA = Singleton<SData_MapData>.Single.Get(1);
        AI_Battlefield bf = new AI_Battlefield();
        bf.Reset();
        FightParameter p = new FightParameter { LeftZhenfaID = 1, RightZhenfaID = 1 };
        short[] levels = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        p.Squares.Add(new ArmySquareInfo { staticHeroID = 1, fid = 1, flag = ArmyFlag.Attacker, sklv = levels });
        p.Squares.Add(new ArmySquareInfo { staticHeroID = 2, fid = 1, flag = ArmyFlag.Defender, hp = 5000, sklv = levels });
        bf.SetFightParameter(p);
        return bf;
    }

    [Fact]
    public void HeroSkill_TakesTheFormulasDamageOffTheEnemyHero()
    {
        AI_Battlefield bf = Battlefield();
        AI_Hero attacker = bf.m_LeftPreList[0].Hero;
        AI_Hero target = bf.m_RightPreList[0].Hero;
        Skill skill = Singleton<SData_Skill>.Single.Get(101);

        SkillLogic.ApplyEffect(attacker, target, skill, skill.TakeEffects[0], 2, DieEffect.Putong, 0, false);

        // Level 2: (skill hit 1.1 + hit percent 500 * (attack 20 * the row's force 60%)) * (1 - defence rate
        // 1 * 20 / (20 + 10)) = 2000.4, rounded up.
        Assert.Equal(5000 - 2001, target.CurrHP);
    }

    [Fact]
    public void Buff_RaisesMaxHPUntilItsCDRunsOut()
    {
        AI_Battlefield bf = Battlefield();
        AI_Hero caster = bf.m_LeftPreList[0].Hero;
        AI_Hero target = bf.m_RightPreList[0].Hero;
        Skill rally = Singleton<SData_Skill>.Single.Get(102);
        BuffManager buffs = (BuffManager)target.EffectBuffManage;

        buffs.AddBuff(0, caster, rally, rally.TakeEffects[0], 1);
        Assert.Equal(10000f, target.MaxHP.ToFloat());

        // A battlefield step: the square counts its hero's buffs down, the hero drops the run-out ones.
        target.OwnerArmySquare.HurtCheck(4f);
        target.DoAI();
        Assert.Equal(10000f, target.MaxHP.ToFloat());

        // The end trigger's CD is 5 s.
        target.OwnerArmySquare.HurtCheck(2f);
        target.DoAI();
        Assert.Equal(5000f, target.MaxHP.ToFloat());
    }

    [Fact]
    public void BoxThatEndsOnItsCD_IsLeftOutOfTheEventPasses()
    {
        AI_Battlefield bf = Battlefield();
        AI_Hero caster = bf.m_LeftPreList[0].Hero;
        AI_Hero target = bf.m_RightPreList[0].Hero;
        Skill strike = Singleton<SData_Skill>.Single.Get(101);

        // The strike's box (10001) ends on its end trigger's CD (trigger 7001: end CD 5 s, start BattleStart),
        // which the box manager's countdown ends.
        new BoxSkillEffect(strike.TakeBoxObjs[0], bf).DoSkillEffect(0, caster, target, strike, 1, false, 0, 0, DieEffect.Putong, 0);

        int visited = 0;
        bf.SkillBoxManage.ForEachNonCdBox(box => visited++);
        Assert.Equal(0, visited);
    }
}
