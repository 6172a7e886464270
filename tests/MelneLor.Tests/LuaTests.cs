using System;
using LuaInterface;
using Xunit;

// One LuaClient at a time: LuaClient.Instance and LuaRoot._Lua are process-wide.
[Collection("Lua")]
public class LuaTests : IDisposable
{
    readonly LuaClient client = new LuaClient();
    LuaState Lua { get { return LuaClient.GetMainState(); } }

    public void Dispose()
    {
        client.Destroy();
    }

    [Fact]
    public void WrappedObjectFieldsEnumsAndArgumentErrors()
    {
        object[] r = Lua.DoString(@"
local h = HeroFightResult.New()
h.HitCount = 7; h.currPower = 1.5; h.ShoudongIsCD = true
assert(h.HitCount == 7 and h.currPower == 1.5 and h.ShoudongIsCD == true)
local ok, e = pcall(HeroFightResult.New, 1)
local ok2, e2 = pcall(function() h.HitCount = 'x' end)
return tostring(h.HitCount), SoldierType.Qi == SoldierType.IntToEnum(4), SoldierType.Qi == SoldierType.Dao,
    ok, e, ok2, e2, h");
        Assert.Equal("7", r[0]);
        Assert.Equal(true, r[1]);
        Assert.Equal(false, r[2]);
        Assert.Equal(false, r[3]);
        Assert.Contains("invalid arguments to ctor method: HeroFightResult.New", (string)r[4]);
        Assert.Equal(false, r[5]);
        Assert.Contains("number expected", (string)r[6]);
        HeroFightResult h = Assert.IsType<HeroFightResult>(r[7]);
        Assert.Equal(7, h.HitCount);
        Assert.Equal(1.5f, h.currPower);
    }

    [Fact]
    public void LuaFunctionCalledFromCSharpReturnsItsValues()
    {
        Lua.DoString("function twice(a, s) return a * 2, s .. '!' , a > 2 end");
        LuaFunction f = Lua.GetFunction("twice");
        f.BeginPCall();
        f.Push(21);
        f.Push("中文");
        f.PCall();
        double n = f.CheckNumber();
        object[] rest = { f.CheckString(), f.CheckBoolean() };
        f.EndPCall();
        Assert.Equal(42, n);
        Assert.Equal("中文!", rest[0]);
        Assert.Equal(true, rest[1]);
        Assert.Equal(0, Lua.LuaGetTop());

        f.BeginPCall();
        f.Push("x");
        Assert.Throws<LuaException>(() => f.PCall());
        f.EndPCall();
        Assert.Equal(0, Lua.LuaGetTop());
    }
}
