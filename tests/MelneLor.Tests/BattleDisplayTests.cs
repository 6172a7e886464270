using LuaInterface;
using MelneLor;
using UnityEngine;
using Xunit;

/// <summary>
/// A fight as a script starts it once the start has loaded the tables: Battlefield.StartFight with a fight of the
/// shipped tables, through the camera, windows, scene and packets that Boot and the shipped data give, on the frame
/// loop only, to EvtFightEnd with the simulation's result. The talk before a shown fight has nothing to say, so it ends
/// once the fight has loaded.
/// </summary>
[Collection("Engine")]
public class BattleDisplayTests
{
    [Fact]
    public void ShownFight_LoadsItsWindowsAndScene_EndsItsTalk_StartsOnTheCharge_EndsAtEvtFightEnd_PauseAndSpeedActOnIt()
    {
        Game.Boot();
        FightResult shown = null;
        float loaded = 0;
        bool live = false;
        SharpEventCallback onEnd = new SharpEventCallback(result => shown = (FightResult)result);
        SharpEventCallback onLoad = new SharpEventCallback(progress => loaded = (float)progress);
        System.Action onLive = () => live = true;
        Battlefield.EvtFightEnd().AddCallback(onEnd);
        Battlefield.OnLoadingProgress().AddCallback(onLoad);
        FightEventHub.OnFirstTouchScene += onLive;
        try
        {
            // The script's talk-end function, called with the script's object, stands in for the charge.
            object[] talk = LuaClient.GetMainState().DoString("return {}, function(self) self.ended = true end");
            Battlefield.StartFight(Fight(false), talk[0], (LuaFunction)talk[1]);
            Wait.Until(() => loaded >= 1f, "the fight to load its windows and scene");
            Assert.Equal(FightST.StartDone, AI_Single.Battlefield.FightST);
            Assert.Equal(true, ((LuaTable)talk[0])["ended"]);
            // Loaded, it holds until the charge.
            float held = DP_BattlefieldDraw.Single.TotalLostTime;
            EngineLoop.RunFrame(0.1f);
            Assert.Equal(held, DP_BattlefieldDraw.Single.TotalLostTime);
            Battlefield.Charge();
            Wait.Until(() => live, "the fight to go live");

            Battlefield.SetFightPause(true);
            float paused = DP_BattlefieldDraw.Single.TotalLostTime;
            EngineLoop.RunFrame(0.1f);
            Assert.Equal(paused, DP_BattlefieldDraw.Single.TotalLostTime);
            Battlefield.SetFightPause(false);
            Battlefield.SetFightSpeed(2f);
            float before = DP_BattlefieldDraw.Single.TotalLostTime;
            EngineLoop.RunFrame(0.1f);
            Assert.Equal(0.2f, DP_BattlefieldDraw.Single.TotalLostTime - before, 3);
            Battlefield.SetFightSpeed(1f);

            Wait.Until(() => shown != null, "the shown fight's end", 0.1f);
        }
        finally
        {
            Battlefield.SetFightPause(false);
            Time.timeScale = 1f;
            Battlefield.EvtFightEnd().RemoveCallback(onEnd);
            Battlefield.OnLoadingProgress().RemoveCallback(onLoad);
            FightEventHub.OnFirstTouchScene -= onLive;
        }
        Assert.Equal(FightST.FightWin, AI_Single.Battlefield.FightST);
        Assert.Equal(1, shown.IsWin);
    }

    [Fact]
    public void FastFight_EndsAtEvtFightEnd_TheSameAgain_AndPlaybackRedrawsItShown()
    {
        Game.Boot();
        FightResult ended = null;
        float loaded = 0;
        SharpEventCallback onEnd = new SharpEventCallback(result => ended = (FightResult)result);
        SharpEventCallback onLoad = new SharpEventCallback(progress => loaded = (float)progress);
        Battlefield.EvtFightEnd().AddCallback(onEnd);
        Battlefield.OnLoadingProgress().AddCallback(onLoad);
        try
        {
            Battlefield.StartFight(Fight(true), null, null);
            Wait.Until(() => ended != null, "the fast fight's end", 0.1f);
            FightResult first = ended;
            // Started again, the same fight ends the same: nothing of the first one carries over.
            ended = null;
            Battlefield.StartFight(Fight(true), null, null);
            Wait.Until(() => ended != null, "the second fast fight's end", 0.1f);
            FightResult fast = ended;
            Assert.Equal(Outcome(first), Outcome(fast));
            Assert.Same(FightEndKey().Result, fast);

            ended = null;
            Battlefield.Playback(null, (LuaFunction)LuaClient.GetMainState().DoString("return function() end")[0]);
            Wait.Until(() => loaded >= 1f, "the playback to load");
            Battlefield.Charge();
            Wait.Until(() => ended != null, "the playback's end", 0.1f);
            Assert.Same(fast, ended);
        }
        finally
        {
            Battlefield.EvtFightEnd().RemoveCallback(onEnd);
            Battlefield.OnLoadingProgress().RemoveCallback(onLoad);
        }
    }

    /// <summary>Hero 1 with three soldiers against hero 2 with one, on scene 1.</summary>
    static FightParameter Fight(bool fast)
    {
        FightParameter param = new FightParameter { sceneID = 1, LeftZhenfaID = 1, RightZhenfaID = 1, StageNumber = 1, Music = "snd_music", IsFastCalculation = fast };
        short[] levels = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 1, soldiersCount = 3, flag = ArmyFlag.Attacker, fid = 1, sklv = levels });
        param.Squares.Add(new ArmySquareInfo { staticHeroID = 2, soldiersCount = 1, flag = ArmyFlag.Defender, fid = 1, sklv = levels });
        return param;
    }

    static float[] Outcome(FightResult result)
    {
        return new[] { result.FightTime, result.LeftHeros[0].currHP, result.RightHeros[0].currHP };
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
