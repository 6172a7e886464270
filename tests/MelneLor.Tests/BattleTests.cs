using System;
using LuaInterface;
using Xunit;

/// <summary>
/// The battle's attribute values (AAttrLight, which the equipment makes as RateAttr) as scripts and the
/// game use them.
/// </summary>
[Collection("Engine")]
public class BattleTests
{
    // The Lua state that Boot starts.
    public BattleTests() { Game.Boot(); }

    LuaState Lua { get { return LuaClient.GetMainState(); } }

    [Fact]
    public void ScriptSeesAnAttributeWithAnEquipmentBonusMergedInAndOut()
    {
        RateAttr equip = new RateAttr();
        equip.SetAddV(20);
        equip.SetAddBFB(0.5f);
        Lua.DoString(@"function attr(equip, apply)
  local a = AAttrLight.New(); a:SetBaseV(100); a:Merge(equip, true)
  if not apply then a:Merge(equip, false) end
  return a.BaseV, a.AddV, a.AddBFB, a:ToFloat()
end");
        LuaFunction f = Lua.GetFunction("attr");

        // (base + added) * (1 + percentage): (100 + 20) * 1.5.
        Assert.Equal(new[] { 100.0, 20.0, 0.5, 180.0 }, Call(f, equip, true));
        Assert.Equal(new[] { 100.0, 0.0, 0.0, 100.0 }, Call(f, equip, false));
    }

    static double[] Call(LuaFunction f, object equip, bool apply)
    {
        f.BeginPCall();
        f.PushObject(equip);
        f.Push(apply);
        f.PCall();
        double[] r = { f.CheckNumber(), f.CheckNumber(), f.CheckNumber(), f.CheckNumber() };
        f.EndPCall();
        return r;
    }
}

/// <summary>
/// A fight set up from a FightParameter with two small armies of the stand-in tables, run with fast
/// calculation on the battlefield's fixed steps (as AI_Thread steps it) until it reports its result.
/// </summary>
[Collection("Engine")]
public class BattleFightTests
{
    static AI_Battlefield Deploy(FightParameter param)
    {
        Game.Boot();
        // The fight's entry (Battlefield) sets the scene's map before the parameters.
        FightGlobal.SCENE_CAMERA = MonoEX.Singleton<SData_MapData>.Single.Get((short)1);
        AI_Single.Init(1);
        AI_Battlefield battlefield = AI_Single.Battlefield;
        battlefield.Reset();
        battlefield.SetFightParameter(param);
        battlefield.StartFight();
        return battlefield;
    }

    static FightResult Fight(FightParameter param)
    {
        AI_Battlefield battlefield = Deploy(param);
        battlefield.Charge();
        // The result goes on the fight's display record (the world actor) once the end has played.
        for (int i = 0; i < 3000; i++)
        {
            battlefield.IterationNext();
            for (var key = battlefield.WorldActor.KeyList.Back; key != null && battlefield.FightST >= FightST.FightEnd; key = key.before)
            {
                DPKey_FightEnd end = key.v as DPKey_FightEnd;
                if (end != null)
                {
                    return end.Result;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Hero 1 (a striking skill) with three soldiers against hero 2 with one.
    /// </summary>
    static FightParameter TwoSmallArmies()
    {
        FightParameter param = new FightParameter { LeftZhenfaID = 1, RightZhenfaID = 1, StageNumber = 1, IsFastCalculation = true };
        short[] levels = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 1, soldiersCount = 3, flag = ArmyFlag.Attacker, fid = 1, sklv = levels });
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 2, soldiersCount = 1, flag = ArmyFlag.Defender, fid = 1, sklv = levels });
        return param;
    }

    [Fact]
    public void FastFightOfTwoSmallArmies_EndsWithTheAttackerWinning()
    {
        FightResult result = Fight(TwoSmallArmies());

        Assert.Equal(1, result.IsWin);
        Assert.True(result.FightTime > 0 && result.FightTime < MonoEX.Singleton<SData_FightKeyValue>.Single.BattleTime);
        HeroFightResult left = result.LeftHeros[0], right = result.RightHeros[0];
        Assert.True(left.currHP > 0);
        Assert.Equal(0, right.currHP);
    }

    /// <summary>
    /// The two armies at skill level 2. The strike (effect 9001) hits for 1 x 1.1 + hit percent 500 x attack
    /// (wugong 10 + 10, x force 60%: 12) = 6001.1, times 1 - defence: a spearman 16 / (16 + 10), a swordsman
    /// 14 / (14 + 10) (army wufang (base + 10) x command 70%), a hero 20 / (20 + 10): 2309, 2501, 2001, more
    /// than any HP (spearman (120 + 10) x 70% = 91, swordsman 77, hero 10 + 10 = 20), so a blow of a hero or
    /// of its strike's box kills. Soldiers strike at level 1: ceil(1 x (1 - defence)) = 1. Hero 1 kills the
    /// spearman after four swordsman blows and hero 2 after two; hero 2 kills a swordsman after two spearman
    /// blows, and its strike's box passes over no other.
    /// </summary>
    [Fact]
    public void FightAtSkillLevel2_GivesTheFormulasHPDamageAndKills()
    {
        FightParameter param = TwoSmallArmies();
        foreach (ArmySquareInfo square in param.Squares)
            square.sklv = new short[] { 2, 2 };

        FightResult result = Fight(param);

        HeroFightResult left = result.LeftHeros[0], right = result.RightHeros[0];
        Assert.Equal(new[] { 20, 20, 20, 0 }, new[] { left.MaxHP, left.currHP, right.MaxHP, right.currHP });
        Assert.Equal((91 - 4) + (20 - 2), left.HitCount);
        Assert.Equal(20 - 2, left.TotalHerohits);
        Assert.Equal(77 - 2, right.HitCount);
        Assert.Equal(new[] { 1, 1 }, new[] { left.KillSoldiersCount, right.KillSoldiersCount });
        Assert.Equal(new[] { 1, 1 }, new[] { result.LeftKillSBNum, result.RightKillSBNum });
    }

    [Fact]
    public void Squares_HoldTheirCellsUntilTheCharge()
    {
        AI_Battlefield battlefield = Deploy(TwoSmallArmies());
        AI_Hero hero = battlefield.m_ArmySquareList.Find(s => s.Flag == ArmyFlag.Attacker).Hero;
        int column = hero.OwnerGrid.Column;

        for (int i = 0; i < 10; i++) battlefield.IterationNext();
        Assert.Equal(column, hero.OwnerGrid.Column);

        battlefield.Charge();
        for (int i = 0; i < 10; i++) battlefield.IterationNext();
        Assert.True(hero.OwnerGrid.Column > column);
    }

    [Fact]
    public void ChargedSquare_IsBlockedOnlyWhileAnEnemyIsAhead()
    {
        AI_Battlefield battlefield = Deploy(TwoSmallArmies());
        var left = battlefield.m_ArmySquareList.Find(s => s.Flag == ArmyFlag.Attacker);
        battlefield.Charge();

        // Ten steps on, the attacker's front soldier stands right before the defender's: charged again, the
        // square finds it ahead and turns to fighting.
        for (int i = 0; i < 10; i++) battlefield.IterationNext();
        left.MB511(battlefield.TotalLostTime);
        left.MB50B();
        Assert.Equal(MelneLor.SquareJoinState.F19E15, left.JoinState);

        // Once the defender is beaten nothing stands ahead, and the square charged again keeps on.
        for (int i = 0; i < 3000 && battlefield.FightST < FightST.FightEnd; i++) battlefield.IterationNext();
        left.MB511(battlefield.TotalLostTime);
        left.MB50B();
        Assert.Equal(MelneLor.SquareJoinState.F39E15, left.JoinState);
    }

    [Fact]
    public void LeftOvertimeCondition_EndsTheFightAsAWinWhenItsTimeRunsOut()
    {
        FightParameter param = TwoSmallArmies();
        param.FightTime = 4;
        param.AddLeftVictoryCondition(VictoryCondition.Overtime);

        FightResult result = Fight(param);

        Assert.Equal(1, result.IsWin);
        Assert.Equal(4f, result.FightTime);
        Assert.True(result.RightHeros[0].currHP > 0);
    }
}
