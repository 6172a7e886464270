using System;
using System.Net;
using System.Net.Sockets;
using Servers;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// The guild war through the game's own code: the scene's forts from the stronghold table
/// (JuntuanBattleStronghold in the stand-in bsv packet, loaded by LogicInit), and the UDP link to
/// the fight server stand-in that FightUdpNet opens when Lua raises GET_JoinGuildWar.
/// </summary>
[Collection("Engine")]
public class WorldTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame(0.02f);
    }

    [Fact]
    public void GuildWarSceneMgr_SetsAFortsCaptureState_AndShowsTheCapturingSidesColour()
    {
        Game.Boot();
        GameObject scene = new GameObject("guildwar");
        GuildWarSceneMgr mgr = scene.AddComponent<GuildWarSceneMgr>();
        foreach (string name in new[] { "lair_blue", "lair_red", "fort_1", "center", "flag" })
        {
            GameObject place = new GameObject(name);
            place.transform.SetParent(scene.transform);
            place.AddComponent<GuildFort>();
        }
        GameObject fortObj = scene.transform.Find("fort_1").gameObject;
        foreach (string fx in new[] { "red", "blue", "gray", "refresh" })
        {
            GameObject child = new GameObject(fx);
            child.transform.SetParent(fortObj.transform);
            child.SetActive(false);
        }
        Frames(1);
        try
        {
            Assert.Same(mgr, GuildWarSceneMgr.Single);
            mgr.Init();
            GuildFort fort = mgr.GetObjFortCpt(3);
            Assert.Same(fortObj.GetComponent<GuildFort>(), fort);
            Assert.Equal(GWFortType.Fort, fort.FortType);
            Assert.Equal(EOccupyState.Other, mgr.GetOcCampID(3));
            // The side that the table gives shows from the start.
            Assert.True(fort.GrayFxObj.activeSelf);

            mgr.SetOcCampID(3, (int)EOccupyState.Red);
            Assert.Equal(EOccupyState.Red, mgr.GetOcCampID(3));
            Assert.Equal((int)EOccupyState.Red, fort.CampID);
            Assert.True(fort.RedFxObj.activeSelf);
            Assert.False(fort.BlueFxObj.activeSelf);
            Assert.False(fort.GrayFxObj.activeSelf);
            Assert.True(fort.RefreshFxObj.activeSelf);

            // Retaken by the other side: only its colour shows.
            mgr.SetOcCampID(3, (int)EOccupyState.Blue);
            Assert.Equal(EOccupyState.Blue, mgr.GetOcCampID(3));
            Assert.False(fort.RedFxObj.activeSelf);
            Assert.True(fort.BlueFxObj.activeSelf);
            // The other places keep the sides the table gives them.
            Assert.Equal(EOccupyState.Blue, mgr.GetOcCampID(1));
            Assert.Equal(EOccupyState.Red, mgr.GetOcCampID(2));
        }
        finally
        {
            UnityEngine.Object.Destroy(scene);
            Frames(1);
        }
    }

    [Fact]
    public void PlayersManager_ALairThatGivesSightToItsCampsPlayers_GivesNoneForAnEnemyStandingInIt()
    {
        Game.Boot();
        GameObject scene = new GameObject("guildwar");
        GuildWarSceneMgr mgr = scene.AddComponent<GuildWarSceneMgr>();
        PlayersManager players = scene.AddComponent<PlayersManager>();
        // The places where the stronghold table puts them.
        foreach (var place in new[] { ("lair_blue", -100f, 0f), ("lair_red", 100f, 0f), ("fort_1", 0f, 50f), ("center", 0f, 0f), ("flag", 0f, 0f) })
        {
            GameObject obj = new GameObject(place.Item1);
            obj.transform.SetParent(scene.transform);
            obj.transform.position = new Vector3(place.Item2, 0f, place.Item3);
            obj.AddComponent<GuildFort>();
        }
        // The blue lair's fog (fortList index 0); the local player (blue, as CreatePlayer gives it by the UID), out of
        // sight of the lair; a red player inside the lair's range.
        GameObject fog = new GameObject("fog");
        fog.transform.SetParent(scene.transform);
        players.fogList.Add(fog);
        ClsPlayer Player(int uid, float x, float z)
        {
            GameObject obj = new GameObject("player_" + uid);
            obj.transform.SetParent(scene.transform);
            obj.transform.position = new Vector3(x, 0f, z);
            ClsPlayer player = new ClsPlayer { UID = uid, gObj = obj, campID = (int)ClassCfg.GetCamp(uid) };
            players.playersList.Add(player);
            players.playersDict.Add(uid, player);
            return player;
        }
        players.MyUID = 7;
        players.MyPlayer = Player(7, 300f, 0f);
        ClsPlayer enemy = Player(40, -100f, 5f);
        Frames(1);
        try
        {
            mgr.Init();
            Assert.Equal(GWViewType.CampPlayer, mgr.GetObjFortCpt(1).m_info.ViewType);
            Assert.Equal((int)EOccupyState.Red, enemy.campID);
            // The blue lair's ground is in a lair for the blue camp only (NavManager stops a step into the other's).
            Assert.True(mgr.CheckPointInLair((int)EOccupyState.Blue, new Vector3(-100f, 0f, 0f)));
            Assert.False(mgr.CheckPointInLair((int)EOccupyState.Red, new Vector3(-100f, 0f, 0f)));
            // Only the enemy stands in the blue lair: it gives the blue player no sight.
            players.CheckViewPlayer();
            Assert.True(fog.activeSelf);
            Assert.False(enemy.IsVisible);
            // A blue player steps in: now it does, and the enemy beside him shows.
            Player(8, -100f, -5f);
            players.CheckViewPlayer();
            Assert.False(fog.activeSelf);
            Assert.True(enemy.IsVisible);
        }
        finally
        {
            UnityEngine.Object.Destroy(scene);
            Frames(1);
        }
    }

    [Fact]
    public void CityMapManager_SwapsToEachQueuedMap_InTurn()
    {
        Game.Boot();
        GameObject root = new GameObject("citymap");
        CityMapManager maps = root.AddComponent<CityMapManager>();
        Frames(1);
        try
        {
            // The battle map, then at once 0, which leaves it again.
            maps.LoadMap(1, null, null);
            maps.LoadMap(0, null, null);
            Wait.Until(() => !maps.Doing && maps.IsLoadFinish(0), "the queued maps");
            Assert.Equal(-1, maps.CurScene());
        }
        finally
        {
            UnityEngine.Object.Destroy(root);
            Frames(1);
        }
    }

    [Fact]
    public void FightUdpNet_JoinsTheFightServer_AndTheLocalPlayersMoveComesBack()
    {
        Game.Boot();
        ServerSettings settings = Game.Servers.Settings;
        GameObject scene = new GameObject("players");
        PlayersManager players = scene.AddComponent<PlayersManager>();
        players.MyUID = 7;
        // The local player as CreatePlayer leaves it: its NavManager, an agent walking at 3.
        GameObject me = new GameObject("me");
        me.transform.SetParent(scene.transform);
        NavMeshAgent agent = me.AddComponent<NavMeshAgent>();
        agent.speed = 3f;
        NavManager nav = me.AddComponent<NavManager>();
        nav.uid = 7;
        nav.Init(true);
        players.playersList.Add(new ClsPlayer { UID = 7, gObj = me });
        players.navMgrDict.Add(7, nav);

        object joined = null;
        var onLink = new SharpEventMutiCallback(args => joined = args[0]);
        GameEvent.RegGameEvent(GameEventType.GET_UdpLinkSuccess, onLink);
        try
        {
            Frames(1);
            // As Lua raises it: host, port, room, unit index and link code, the numbers as Lua numbers.
            GameEvent.TriggerEvent(GameEventType.GET_JoinGuildWar, settings.Host, (double)settings.FightPort, 1.0, 3.0, 99.0);
            // 2: the server has answered the join.
            Wait.Until(() => Equals(joined, 2), "the fight server's answer to the join");

            // The player turns and moves: the next heartbeat sends the new pose, and the server's
            // echo sets the agent's speed and acceleration from the speed it carries (not from the
            // yaw of 90).
            agent.acceleration = 0f;
            me.transform.position = new Vector3(10f, 0f, 20f);
            me.transform.eulerAngles = new Vector3(0f, 90f, 0f);
            Wait.Until(() => agent.acceleration != 0f, "the echo of the move");
            Assert.Equal(3f, agent.acceleration);
            Assert.Equal(3f, agent.speed);
        }
        finally
        {
            GameEvent.UnRegGameEvent(GameEventType.GET_UdpLinkSuccess, onLink);
            GameEvent.TriggerEvent(GameEventType.GET_ExitGuildWar);
            UnityEngine.Object.Destroy(scene);
            Frames(1);
        }
    }
}
