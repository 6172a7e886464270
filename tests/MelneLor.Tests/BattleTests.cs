using System;
using LuaInterface;
using Xunit;

/// <summary>
/// The battle's attribute values (AAttrLight, which the equipment makes as TF0E) as scripts and the
/// game use them. The fight core itself (AI_Battlefield and the units) is not in the build yet.
/// </summary>
[Collection("Lua")]
public class BattleTests : IDisposable
{
    readonly LuaClient client = new LuaClient();
    LuaState Lua { get { return LuaClient.GetMainState(); } }

    public void Dispose()
    {
        client.Destroy();
    }

    [Fact]
    public void ScriptSeesAnAttributeWithAnEquipmentBonusMergedInAndOut()
    {
        TF0E equip = new TF0E();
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
