using System.Collections.Generic;
using MelneLor;
using UnityEngine;
using Xunit;

/// <summary>
/// The fight's entry with the battle display: Battlefield.StartFight with a fast-calculation
/// FightParameter, then only the engine's frames: the draw component advances time, runs the AI
/// under its lock, births the recorded actors and plays their keys until the fight's end key
/// brings the simulation's result to EvtFightEnd.
/// </summary>
[Collection("Engine")]
public class BattleDisplayTests
{
    [Fact]
    public void FastFightStart_DrivenByFrames_ReachesEvtFightEndWithTheSimulationsResult()
    {
        Game.Boot();
        AI_Single.Init(1);
        if (AI_Thread.Single == null) new AI_Thread();
        GameObject host = new GameObject("BattlefieldDraw");
        DP_BattlefieldDraw draw = host.AddComponent<DP_BattlefieldDraw>();
        host.AddComponent<YQ2CameraCtrl>();
        FightParameter param = new FightParameter { sceneID = 1, LeftZhenfaID = 1, RightZhenfaID = 1, StageNumber = 1, IsFastCalculation = true };
        short[] levels = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 1, soldiersCount = 3, flag = ArmyFlag.Attacker, fid = 1, sklv = levels });
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 2, soldiersCount = 1, flag = ArmyFlag.Defender, fid = 1, sklv = levels });

        FightResult shown = null;
        SharpEventCallback onEnd = new SharpEventCallback(result => shown = (FightResult)result);
        Battlefield.BindEvt();
        Battlefield.EvtFightEnd().AddCallback(onEnd);
        try
        {
            Battlefield.StartFight(param, null, null);
            for (int i = 0; i < 2000 && shown == null; i++) EngineLoop.RunFrame(0.1f);
            // One more frame plays what the other actors collected in the end's frame.
            EngineLoop.RunFrame(0.1f);
        }
        finally
        {
            Battlefield.EvtFightEnd().RemoveCallback(onEnd);
            FightEventHub.OnFightEnd -= Battlefield.OnFightEnd;
            FightEventHub.OnNpcEventStart -= Battlefield.OnNpcEventStart;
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
