using MonoEX;
using Xunit;

/// <summary>
/// The tables the battle reads, loaded by LogicInit as the program loads them (Game.Boot).
/// </summary>
[Collection("Engine")]
public class TablesBattleTests
{
    [Fact]
    public void Zhenfa_GivesTypedFormation_LinkedToItsIntroRecords()
    {
        Game.Boot();
        ZhenfaInfo zhenfa = Singleton<SData_Zhenfa>.Single.Get(1);
        Assert.Equal(ZhenfaInfo.ZhenfaTypeEnum.Chongfeng, zhenfa.ZhenfaType);
        Assert.Equal(ZhenfaInfo.ZhenfaTypeEnum.Zhihui, Singleton<SData_Zhenfa>.Single.Get(3).ZhenfaType);
        Assert.Null(Singleton<SData_Zhenfa>.Single.Get(99));
        // BuildLinks: name through Id2String, layouts and one charge slot per effect from the intro records.
        Assert.Equal("Stand-in text 2", zhenfa.ZhenName);
        Assert.Equal(new[] { "zhen_chongfeng_1", "zhen_chongfeng_2" }, zhenfa.ZhenfaBuzhi);
        Assert.Equal(5, zhenfa.ZhenweiChargeFx.Length);
        // The second layout's slot 2 from its .bytes in the packet (SData_TacticalDeployment).
        Assert.Equal(6, zhenfa.ZhenInfo[1].formations[2].units.Length);
    }

    [Fact]
    public void ArmyHeroAndMonster_ResolveTheirSkillChain()
    {
        Game.Boot();
        Skill strike = Singleton<SData_Skill>.Single.Get(101);
        // Army -> skills -> boxes -> range, arrival and effects.
        Assert.Same(strike, Singleton<SData_Army>.Single.Get(201).SkillObjs[0]);
        SkillBoxInfo box = strike.TakeBoxObjs[0];
        Assert.Same(Singleton<SData_SkillBox>.Single.Get(10001), box);
        Assert.Same(Singleton<SData_SkillRange>.Single.Get(6002), box.SkillRange);
        Assert.Equal(9001, box.TakeEffectObjs[0].EffectID);

        // A hero id gives the hero row, any other id the monster row with its links.
        Assert.IsType<HeroDataInfo>(SData_Hero.Get(1));
        MonsterDataInfo monster = Assert.IsType<MonsterDataInfo>(SData_Hero.Get(501));
        Assert.Same(strike, monster.m_WaringInfo);
        Assert.Equal(XingzhuangEnum.Sector, monster.m_AttackScope.Xingzhuang);
        Assert.Same(Singleton<SData_AudioFx>.Single.Get(4003), monster.m_DieAudio);
        Assert.Equal(new[] { 3 }, monster.m_BuffInfo);
    }
}
