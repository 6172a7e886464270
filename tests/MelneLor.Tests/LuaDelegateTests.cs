using System;
using LuaInterface;
using Xunit;

[Collection("Engine")]
public class LuaDelegateTests
{
    // The Lua state that Boot starts.
    public LuaDelegateTests() { Game.Boot(); }

    LuaState Lua { get { return LuaClient.GetMainState(); } }

    [Fact]
    public void DelegateMadeFromALuaFunctionCallsBackIntoLua()
    {
        Lua.DoString(@"
picked = {}
function onPick(n) picked[#picked + 1] = n * 10 end
Gate = { limit = 3 }
function Gate:allows(n) return n <= self.limit end");

        // As a wrap's setter makes it: the type's creator, registered by LuaClient through DelegateFactory.Init.
        LuaFunction pick = Lua.GetFunction("onPick");
        Action<int> onPick = (Action<int>)DelegateFactory.CreateDelegate(typeof(Action<int>), pick);
        onPick(4);
        onPick(5);
        Assert.Equal("40,50", Lua.DoString("return table.concat(picked, ',')")[0]);
        // The same function gives a delegate on the same Lua target.
        Assert.Same(onPick.Target, DelegateFactory.CreateDelegate(typeof(Action<int>), pick).Target);

        // With a table, the function is called as its method and its result comes back to C#.
        LuaTable gate = Lua.GetTable("Gate");
        Predicate<int> allows = (Predicate<int>)DelegateFactory.CreateDelegate(typeof(Predicate<int>), Lua.GetFunction("Gate.allows"), gate);
        Assert.True(allows(3));
        Assert.False(allows(4));

        // A type with no creator is an error named after it.
        LuaException e = Assert.Throws<LuaException>(() => DelegateFactory.CreateDelegate(typeof(Func<string, string>), pick));
        Assert.Contains("not register", e.Message);
    }
}
