using System.Collections.Generic;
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
    /// A hero's square as ArmyFunc.AddHero builds it, off the grid, with its display actors.
    /// </summary>
    static AI_Hero Hero(AI_Battlefield bf, byte fid, int heroID, ArmyFlag flag)
    {
        ArmySquareInfo info = new ArmySquareInfo { staticHeroID = heroID, fid = fid, flag = flag, hp = 5000 };
        T16B2F square = new T16B2F(bf);
        AI_Hero hero = new AI_Hero(fid, heroID, false);
        square.InfoInSF = info;
        square.flag = flag;
        square.Commander = hero;
        square.Args = Singleton<SData_Army>.Single.Get(hero.Data.ArmyID);
        square.mrhpMod = square.mvelerMod = 1;
        square.InitArgs();
        hero.InitAttrs(square, info.hp, 1, 0);
        square.InitInteractInfor();
        bf.PreinitDPActors(0, new List<T16B2F> { square });
        // Nothing in the tree makes the square's overhead panel yet (T22AC4B.M24B7 has no caller).
        square.F6CDE = new DrawOverheadPanel(fid, 0, 0, heroID, 1, 1, 1, 0, hero.P125360D, flag == ArmyFlag.Attacker, bf.NewDPID, 0, false, false, false);
        return hero;
    }

    static AI_Battlefield Battlefield()
    {
        TableTests.LoadTables();
        AI_Battlefield bf = new AI_Battlefield();
        bf.Reset();
        bf.SetFightParameter(new FightParameter { LeftZhenfaID = 1, RightZhenfaID = 1 });
        return bf;
    }

    [Fact]
    public void HeroSkill_TakesTheFormulasDamageOffTheEnemyHero()
    {
        AI_Battlefield bf = Battlefield();
        AI_Hero attacker = Hero(bf, 1, 1, ArmyFlag.Attacker);
        AI_Hero target = Hero(bf, 2, 2, ArmyFlag.Defender);
        attacker.P112362B.SetV(2);
        attacker.F7206.F95B4.SetBaseV(100);
        target.P122360D.SetV(10);
        Skill skill = Singleton<SData_Skill>.Single.Get(101);

        SkillLogic.ApplyEffect(attacker, target, skill, skill.TakeEffects[0], 2, DieEffect.Putong, 0, false);

        // Level 2: (skill hit 1.1 + hit percent 500 * attack 2 * 100%) * (1 - defence rate
        // 1 * 10 / (10 + 10)) = 500.55, rounded up.
        Assert.Equal(5000 - 501, target.P128360E);
    }

    [Fact]
    public void Buff_RaisesMaxHPUntilItsCDRunsOut()
    {
        AI_Battlefield bf = Battlefield();
        AI_Hero caster = Hero(bf, 1, 1, ArmyFlag.Attacker);
        AI_Hero target = Hero(bf, 2, 2, ArmyFlag.Defender);
        Skill rally = Singleton<SData_Skill>.Single.Get(102);
        BuffManager buffs = (BuffManager)target.P127360E;

        buffs.AddBuff(0, caster, rally, rally.TakeEffects[0], 1);
        Assert.Equal(10000f, target.P111362B.ToFloat());

        buffs.UpdateTimers(4f);
        buffs.RemoveExpiredBuffs();
        Assert.Equal(10000f, target.P111362B.ToFloat());

        // The end trigger's CD is 5 s.
        buffs.UpdateTimers(2f);
        buffs.RemoveExpiredBuffs();
        Assert.Equal(5000f, target.P111362B.ToFloat());
    }
}
