using MonoEX;
using Xunit;

/// <summary>
/// The tables the battle reads, loaded by LogicInit as the program loads them (TableTests.LoadTables).
/// </summary>
[Collection("Engine")]
public class TablesBattleTests
{
    [Fact]
    public void Zhenfa_GivesTypedFormation_LinkedToItsIntroRecords()
    {
        TableTests.LoadTables();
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
}
