/*
 * Every test boots the one shared engine world, then reads the table singletons that LogicInit
 * filled from the packets, checking row values, the cross-table links resolved at load, text
 * lookups and what each table gives for a missing id. The Engine collection keeps the tests one at
 * a time, so the singletons and packet cache they read are the same state throughout. The last two
 * tests go below the singletons, to the tab reader and the packet loader themselves.
 */
using System;
using MonoEX;
using UnityEngine;
using Xunit;

/// <summary>
/// The tables as the start loads them: LogicInit.InitLogic, which the entry script starts, reads the "bsv" and
/// "csv" packets that the build zips into StreamingAssets/pack_res, through the reader that
/// TabReaderManage makes with U3dTabFactory (Module_U3DEX.Init); WordConfig is the text Boot loads.
/// </summary>
[Collection("Engine")]
public class TableTests
{
    [Fact]
    public void LogicInit_LoadsTablesFromThePacket_AndBuildLinksResolvesRows()
    {
        Game.Boot();
        Assert.Equal("Stand-in text 2911", Singleton<SData_Id2String>.Single.Get(2911));
        Assert.Equal("Stand-in tip two", Singleton<SData_LoadingTips>.Single.Get(2));

        // AudioFx row 4001 holds its sound, effect and shake as linked rows, and Assert.Same
        // checks the link is the very object the Audio table holds.
        AudioFxInfo fx = Singleton<SData_AudioFx>.Single.Get(4001);
        Assert.Same(Singleton<SData_Audio>.Single.Get(1002), fx.Audios[0]);
        Assert.Equal(3001, fx.Texiaos[0].ID);
        Assert.Equal("shake_small", fx.Vibrations[0].Vibration);
        // The longest linked lifetime: the effect's 1.2 s against the sound's 1.6 s and the shake's 0.3 s.
        Assert.Equal(1.6f, fx.LiveTime, 3);

        SkillArriveInfo arrive = Singleton<SData_SkillArrive>.Single.Get(8001);
        Assert.Equal(SkillArriveInfo.ArriveTypeEnum.Fly, arrive.ArriveType);
        Assert.Same(Singleton<SData_AudioFx>.Single.Get(4002), arrive.FeixingwuAudioFxObj);
        // The fight key-value table's combo sound effect and the skill arrival's flying-object
        // sound both point at the same AudioFx row 4002.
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
        Game.Boot();
        // Id2String and AudioFx give null for an id they lack.
        Assert.Null(Singleton<SData_Id2String>.Single.Get(12345));
        Assert.Null(Singleton<SData_AudioFx>.Single.Get(12345));
        // SkillTrigger throws for an unknown id instead.
        Assert.Throws<Exception>(() => Singleton<SData_SkillTrigger>.Single.Get(12345));
    }

    [Fact]
    public void SkillTrigger_EndValueGrowsWithTheLevel()
    {
        Game.Boot();
        SkillTriggerInfo trigger = Singleton<SData_SkillTrigger>.Single.Get(7001);
        Assert.Equal(ConditionTriggerEnum.CD, trigger.TriggerEnd);
        // The end value rises with the skill level: 5 at level 1, 6.5 at level 4.
        Assert.Equal(5f, trigger.Float3rdTriggerEnd_Lv(1));
        Assert.Equal(6.5f, trigger.Float3rdTriggerEnd_Lv(4));
    }

    [Fact]
    public void IllegalWord_FindsMasksAndPassesWords()
    {
        Game.Boot();
        Assert.True(Sdata_IllegalWord.CheckWordCan("a friendly greeting"));
        Assert.False(Sdata_IllegalWord.CheckWordCan("you badword you"));
        // Each matched word becomes as many asterisks as it has characters, 7 for "badword" and 8
        // for "rudeword", and the text around it is kept.
        Assert.Equal("you ******* and ********", Sdata_IllegalWord.CheckWord("you badword and rudeword"));
    }

    [Fact]
    public void WordConfig_FillsArgumentsFromTheShippedText()
    {
        Game.Boot();
        // The arguments fill the text's placeholders in the order given.
        Assert.Equal("Downloaded 3 MB of 10 MB", WordConfig.GetText(25, "3 MB", "10 MB"));
        Assert.Equal("A new version 2.0 is out (you have 1.0).\nPlease download it.", WordConfig.GetText(19, "2.0", "1.0"));
        // An unknown id gives a message naming the key with its ZH_CN_ prefix instead of throwing.
        Assert.Equal("Can't Found [ZH_CN_99999] in WordConfig", WordConfig.GetText(99999));
    }

    [Fact]
    public void Reader_ReportsAMissingTableAndColumn()
    {
        Game.Boot();
        // The table packet, loaded again if the start's copy has since been dropped from the cache.
        PacketLoader loader = PacketLoader.BuildLoader(new System.Collections.Generic.List<string> { "bsv" });
        Wait.Until(() => loader.Ready, "the bsv packet");
        using (ITabReader reader = TabReaderManage.Single.CreateInstance())
        {
            // Load reports a table missing from a loaded packet, and a packet that is not loaded,
            // by returning false.
            Assert.False(reader.Load("bsv", "NoSuchTable"));
            Assert.False(reader.Load("no_such_packet", "Audio"));
            Assert.True(reader.Load("bsv", "Audio"));
            Assert.Equal(3, reader.GetRowCount());
            // An unknown column name gives -1, so callers must check it before using it as an
            // index.
            Assert.Equal(-1, reader.ColumnName2Index("NoSuchColumn"));
            Assert.Equal("snd_hit", reader.GetS(reader.ColumnName2Index("Sound"), 1));
        }
    }

    [Fact]
    public void PacketLoader_UnLoadPacketDropsThePacketFromALoaderWithoutAHolder()
    {
        Game.Boot();
        PacketLoader loader = PacketLoader.BuildLoader(new System.Collections.Generic.List<string> { "bsv", "no_such_packet" });
        Wait.Until(() => loader.Ready, "the two packets");
        // The missing packet puts the whole loader in error.
        Assert.True(loader.HasError);
        loader.UnLoadPacket("no_such_packet");
        // Unloading the missing packet clears the error, so HasError reflects only the packets
        // still held.
        Assert.False(loader.HasError);
    }
}
