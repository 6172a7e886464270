using System.Collections.Generic;
using MelneLor;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle display driving the simulation: a fast-calculation fight started as the fight's entry
/// starts it (Battlefield's hidden mode: the draw component in its hidden mode, the parameters, the
/// start, a first draw step, the charge command), then only the engine's frames: the draw component
/// advances time, runs the AI under its lock, births the recorded actors and plays their keys.
/// </summary>
[Collection("Engine")]
public class BattleDisplayTests
{
    [Fact]
    public void HiddenFight_DrivenByFrames_PlaysItsKeysToTheFightEndWithTheSimulationsResult()
    {
        TableTests.LoadTables();
        AI_Single.Init(1);
        if (AI_Thread.Single == null) new AI_Thread();
        GameObject host = new GameObject("BattlefieldDraw");
        DP_BattlefieldDraw draw = host.AddComponent<DP_BattlefieldDraw>();
        draw.Reset();
        draw.ShownMode = DP_BattlefieldDraw.T872B.FBBF2;
        FightGlobal.SCENE_CAMERA = MonoEX.Singleton<SData_MapData>.Single.Get((short)1);
        FightParameter param = new FightParameter { LeftZhenfaID = 1, RightZhenfaID = 1, StageNumber = 1, IsFastCalculation = true };
        short[] levels = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 1, soldiersCount = 3, flag = ArmyFlag.Attacker, fid = 1, sklv = levels });
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 2, soldiersCount = 1, flag = ArmyFlag.Defender, fid = 1, sklv = levels });

        FightResult shown = null;
        FightEventHub.FightEndHandler onEnd = result => shown = result;
        FightEventHub.OnFightEnd += onEnd;
        try
        {
            AI_Single.Battlefield.Reset();
            AI_Single.Battlefield.SetFightParameter(param);
            AI_Single.Battlefield.StartFight();
            draw.UpdateFrame(2f, 0.2f);
            draw.PushAICmd(new ChargeEvent(), false);
            for (int i = 0; i < 2000 && shown == null; i++) EngineLoop.RunFrame(0.1f);
            // One more frame plays what the other actors collected in the end's frame.
            EngineLoop.RunFrame(0.1f);
        }
        finally
        {
            FightEventHub.OnFightEnd -= onEnd;
            Object.DestroyImmediate(host);
        }

        Assert.NotNull(shown);
        Assert.True(AI_Single.Battlefield.FightST >= FightST.FightEnd);
        Assert.Same(FightEndKey().Result, shown);
        Assert.Equal(1, shown.IsWin);
        // Every actor born in the fight played each of its keys that starts before the end.
        List<DrawActorBase> actors = draw.DetachActors();
        Assert.Contains(AI_Single.Battlefield.WorldActor, actors);
        Assert.True(actors.Count > 1);
        float end = FightEndKey().StartTime;
        foreach (DrawActorBase a in actors)
        {
            for (var key = a.KeyList.Front; key != null && key.v.StartTime < end; key = key.next) Assert.True(key.v.isCalld);
        }
    }

    static DPKey_FightEnd FightEndKey()
    {
        for (var key = AI_Single.Battlefield.WorldActor.KeyList.Back; key != null; key = key.before)
        {
            if (key.v is DPKey_FightEnd) return (DPKey_FightEnd)key.v;
        }
        return null;
    }
}
