// Stand-in for ToLua's LuaClient: starts the game's Lua. It creates the state, opens the libraries (with a few
// Lua 5.1 names the scripts use, and a require loader over the script cache), binds every wrap (LuaBinder),
// registers the delegate creators (DelegateFactory.Init) and sets LuaRoot._Lua.
using LuaInterface;

public class LuaClient
{
    public static LuaClient Instance { get; private set; }
    protected LuaState luaState;

    const string Compat = @"
unpack = unpack or table.unpack
loadstring = loadstring or load
table.getn = table.getn or function(t) return #t end
math.pow = math.pow or function(x, y) return x ^ y end
bit = bit or {
    band = function(a, b) return a & b end, bor = function(a, b) return a | b end,
    bxor = function(a, b) return a ~ b end, bnot = function(a) return ~a end,
    lshift = function(a, n) return a << n end, rshift = function(a, n) return a >> n end,
}
";

    public LuaClient()
    {
        Init();
    }

    protected virtual void Init()
    {
        Instance = this;
        luaState = new LuaState();
        OpenLibs();
        luaState.LuaSetTop(0);
        Bind();
        GameLinks.SetLuaRoot(luaState);
    }

    protected virtual void OpenLibs()
    {
        luaState.AddSearcher();
        luaState.DoString(Compat, "LuaClient.Compat");
    }

    protected virtual void Bind()
    {
        LuaBinder.Bind(luaState);
        GameLinks.InitDelegates();
    }

    public static LuaState GetMainState()
    {
        return Instance == null ? null : Instance.luaState;
    }

    public static void LuaGC(LuaGCOptions what)
    {
        if (Instance != null) Instance.luaState.LuaGC(what);
    }

    public virtual void Destroy()
    {
        GameLinks.SetLuaRoot(null);
        luaState.Dispose();
        luaState = null;
        if (Instance == this) Instance = null;
    }
}
