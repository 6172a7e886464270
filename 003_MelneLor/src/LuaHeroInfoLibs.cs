using LuaInterface;

/// <summary>
/// The C# side's way to the scripts' hero library (the Lua table HeroInfoLibs), which knows how a
/// hero's icon is shown: each call hands the sprite and the hero's row to the function of the same
/// name there, in the state LuaClient made (LuaRoot._Lua).
/// </summary>
public static class LuaHeroInfoLibs
{
    public static void SetHeroIcon(UISprite sprite, IHeroInfo info)
    {
        Call("HeroInfoLibs.SetHeroIcon", sprite, info);
    }

    public static void SetHeroIconCirclemask(UISprite sprite, IHeroInfo info)
    {
        Call("HeroInfoLibs.SetHeroIconCirclemask", sprite, info);
    }

    static void Call(string name, UISprite sprite, IHeroInfo info)
    {
        if (LuaRoot._Lua == null)
            return;
        LuaFunction func = LuaRoot._Lua.GetFunction(name);
        if (func == null)
            return;
        func.BeginPCall();
        func.PushObject(sprite);
        func.PushObject(info);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }
}
