using System;
using MonoEX;
using UnityEngine;
using Xunit;

/// <summary>
/// The tables as the program loads them: LogicInit.InitLogic on the frame loop reads the "bsv" and
/// "csv" packets that the build zips into StreamingAssets/pack_res, through the reader that
/// TabReaderManage makes with U3dTabFactory (as Module_U3DEX.Init builds it).
/// </summary>
[Collection("Engine")]
public class TableTests
{
    static readonly object s_Lock = new object();
    static bool s_Loaded;

    internal static void LoadTables()
    {
        lock (s_Lock)
        {
            if (s_Loaded) return;
            if (GameLoop.Single == null) new GameObject("GameLoop").AddComponent<GameLoop>();
            FileSystem.InitSystemPath();
            // A packet loaded from StreamingAssets is copied to the Dyn path and read from there
            // next time; drop those copies so this build's data is read.
            foreach (string pack in new[] { "bsv", "csv", "rom_share" }) FileSystem.DeleteFile("pack_res/" + pack);
            new TabReaderManage(new U3dTabFactory());
            GameCoroutine.StartCoroutine(LogicInit.InitLogic());
            for (int i = 0; i < 500 && LogicInit.LogicInitProgress < 1f; i++)
            {
                EngineLoop.RunFrame(0.02f);
            }
            Assert.Equal(1f, LogicInit.LogicInitProgress);
            s_Loaded = true;
        }
    }

    [Fact]
    public void LogicInit_LoadsTablesFromThePacket_AndBuildLinksResolvesRows()
    {
        LoadTables();
        Assert.Equal("Stand-in text 2911", Singleton<SData_Id2String>.Single.Get(2911));
        Assert.Equal("Stand-in tip two", Singleton<SData_LoadingTips>.Single.Get(2));

        AudioFxInfo fx = Singleton<SData_AudioFx>.Single.Get(4001);
        Assert.Same(Singleton<SData_Audio>.Single.Get(1002), fx.Audios[0]);
        Assert.Equal(3001, fx.Texiaos[0].ID);
        Assert.Equal("shake_small", fx.Vibrations[0].Vibration);
        // The longest linked lifetime: the effect's 1.2 s against the sound's 1.6 s and the shake's 0.3 s.
        Assert.Equal(1.6f, fx.LiveTime, 3);

        SkillArriveInfo arrive = Singleton<SData_SkillArrive>.Single.Get(8001);
        Assert.Equal(SkillArriveInfo.ArriveTypeEnum.Fly, arrive.ArriveType);
        Assert.Same(Singleton<SData_AudioFx>.Single.Get(4002), arrive.FeixingwuAudioFxObj);
        Assert.Same(Singleton<SData_AudioFx>.Single.Get(4002), Singleton<SData_FightKeyValue>.Single.LianzhanAudioFxObj[1]);
        Assert.Equal(2f, Singleton<SData_FightKeyValue>.Single.GetArmyTonghangByType(SoldierType.Gong));
        Assert.Equal(HeroType.Meng, Singleton<SData_HeroData>.Single.GetHeroData(2).Type);

        SkillTriggerInfo trigger = Singleton<SData_SkillTrigger>.Single.Get(7002);
        Assert.Equal(TriggerTypeEnum.JieshuTiaojian, trigger.TriggerType);
        Assert.Equal(8f, trigger.Float_3rdTriggerStart);
    }

    [Fact]
    public void MissingIds_GiveWhatEachTableGives()
    {
        LoadTables();
        Assert.Null(Singleton<SData_Id2String>.Single.Get(12345));
        Assert.Null(Singleton<SData_AudioFx>.Single.Get(12345));
        // SkillTrigger throws for an unknown id instead.
        Assert.Throws<Exception>(() => Singleton<SData_SkillTrigger>.Single.Get(12345));
    }

    [Fact]
    public void SkillTrigger_EndValueGrowsWithTheLevel()
    {
        LoadTables();
        SkillTriggerInfo trigger = Singleton<SData_SkillTrigger>.Single.Get(7001);
        Assert.Equal(ConditionTriggerEnum.CD, trigger.TriggerEnd);
        Assert.Equal(5f, trigger.Float3rdTriggerEnd_Lv(1));
        Assert.Equal(6.5f, trigger.Float3rdTriggerEnd_Lv(4));
    }

    [Fact]
    public void IllegalWord_FindsMasksAndPassesWords()
    {
        LoadTables();
        Assert.True(Sdata_IllegalWord.CheckWordCan("a friendly greeting"));
        Assert.False(Sdata_IllegalWord.CheckWordCan("you badword you"));
        Assert.Equal("you ******* and ********", Sdata_IllegalWord.CheckWord("you badword and rudeword"));
    }

    [Fact]
    public void WordConfig_FillsArgumentsFromTheShippedText()
    {
        LoadTables();
        PacketLoader loader = PacketLoader.BuildLoader(new System.Collections.Generic.List<string> { "rom_share" });
        for (int i = 0; i < 200 && !loader.Ready; i++) EngineLoop.RunFrame(0.02f);
        WordConfig.Load(Packet.GetPacket("rom_share").LoadAsset<TextAsset>("WordConfig"));
        Assert.Equal("Downloaded 3 MB of 10 MB", WordConfig.GetText(25, "3 MB", "10 MB"));
        Assert.Equal("A new version 2.0 is out (you have 1.0).\nPlease download it.", WordConfig.GetText(19, "2.0", "1.0"));
        Assert.Equal("Can't Found [ZH_CN_99999] in WordConfig", WordConfig.GetText(99999));
    }

    [Fact]
    public void Reader_ReportsAMissingTableAndColumn()
    {
        LoadTables();
        using (ITabReader reader = TabReaderManage.Single.CreateInstance())
        {
            Assert.False(reader.Load("bsv", "NoSuchTable"));
            Assert.False(reader.Load("no_such_packet", "Audio"));
            Assert.True(reader.Load("bsv", "Audio"));
            Assert.Equal(3, reader.GetRowCount());
            Assert.Equal(-1, reader.ColumnName2Index("NoSuchColumn"));
            Assert.Equal("snd_hit", reader.GetS(reader.ColumnName2Index("Sound"), 1));
        }
    }
}
