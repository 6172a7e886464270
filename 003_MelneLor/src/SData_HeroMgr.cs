/*
 * Static helpers for Lua that fetch hero or monster records, total up attribute bonuses, and walk
 * the hero table. The three Calculate methods share one pattern: allocate AAttrLight accumulators
 * through MemoryManage, hand them all to an AI_Hero routine that fills them, then copy chosen ones
 * into the caller's LuaTable under string keys and return that same table. Foreach reads the
 * SData_HeroData singleton and calls back into Lua once per entry.
 */
using System.Linq;
using LuaInterface;
//英雄
public class SData_HeroMgr 
{
    public static HeroDataInfo GetHero(int id)
    {
        // Returns whatever GetHeroData yields for the id; unlike SData_Hero.Get, there is no
        // fallback to monster data here.
        HeroDataInfo unit = SData_HeroData.Single.GetHeroData(id);
        return unit;
    }

    public static MonsterDataInfo GetMonster(int id)
    {
        MonsterDataInfo unit = SData_MonsterData.Single.Get(id);
        return unit;
    }

    //计算装备总共增加的属性
    public static LuaTable CalculationEquips(Equip[] EquipList, LuaTable tb)
    {
        // Each call builds new accumulator objects, and they must exist before CalculateEquipAttr
        // runs because they are handed to it and read back afterwards.
        var HP = MemoryManage.Create(new AAttrLight());
        var CurrHPHuifu = MemoryManage.Create(new AAttrLight());
        var HPHuifu = MemoryManage.Create(new AAttrLight());
        var Wugong = MemoryManage.Create(new AAttrLight());
        var Wufang = MemoryManage.Create(new AAttrLight());
        var Nu = MemoryManage.Create(new AAttrLight());
        var Speed = MemoryManage.Create(new AAttrLight());
        var Fagong = MemoryManage.Create(new AAttrLight());
        var Fafang = MemoryManage.Create(new AAttrLight());
        var PW = MemoryManage.Create(new AAttrLight());
        var PWHuifu = MemoryManage.Create(new AAttrLight());
        var UnusedAttr1 = MemoryManage.Create(new AAttrLight());
        var UnusedAttr2 = MemoryManage.Create(new AAttrLight());

        var AHP = MemoryManage.Create(new AAttrLight());
        var AWugong = MemoryManage.Create(new AAttrLight());
        var AWufang = MemoryManage.Create(new AAttrLight());
        var AFagong = MemoryManage.Create(new AAttrLight());
        var AFafang = MemoryManage.Create(new AAttrLight());

        var Tipo = MemoryManage.Create(new AAttrLight());
        var Wuli = MemoryManage.Create(new AAttrLight());
        var Zhili = MemoryManage.Create(new AAttrLight());
        var Tongshuai = MemoryManage.Create(new AAttrLight());

        // Arguments are positional and must match CalculateEquipAttr's parameter order exactly;
        // swapping two accumulators would store one attribute under another's key without any
        // error.
        AI_Hero.CalculateEquipAttr(EquipList, HP, HPHuifu, Wugong, Wufang, Nu, Speed, Fagong, Fafang
            , PW, PWHuifu, UnusedAttr1, UnusedAttr2, AHP, AWugong, AWufang, AFagong, AFafang, Tipo, Wuli, Zhili, Tongshuai, CurrHPHuifu);

        // tb is filled in place and returned, so keys not assigned here keep whatever the caller's
        // table already held.
        tb["HP"] = HP;
        tb["CurrHPHuifu"] = CurrHPHuifu;
        tb["Wugong"] = Wugong;
        tb["Wufang"] = Wufang;
        tb["Nu"] = Nu;
        tb["HPHuifu"] = HPHuifu;
        tb["PWHuifu"] = PWHuifu;
        tb["Fagong"] = Fagong;
        tb["Fafang"] = Fafang;
        tb["PW"] = PW;

        tb["AHP"] = AHP;
        tb["AWugong"] = AWugong;
        tb["AWufang"] = AWufang;
        tb["AFagong"] = AFagong;
        tb["AFafang"] = AFafang;

        tb["Tipo"] = Tipo;
        tb["Wuli"] = Wuli;
        tb["Zhili"] = Zhili;
        tb["Tongshuai"] = Tongshuai;

        return tb;
    }

    //计算英雄身上的被动技能
    public static LuaTable CalculateHeroBeidongSkillAttr(HeroDataInfo heroInfo, short[] skillLevels, LuaTable tb)
    {
        var HP = MemoryManage.Create(new AAttrLight());
        var CurrHPHuifu = MemoryManage.Create(new AAttrLight());
        var HPHuifu = MemoryManage.Create(new AAttrLight());
        var Wugong = MemoryManage.Create(new AAttrLight());
        var Wufang = MemoryManage.Create(new AAttrLight());
        var Nu = MemoryManage.Create(new AAttrLight());
        var Speed = MemoryManage.Create(new AAttrLight());
        var Fagong = MemoryManage.Create(new AAttrLight());
        var Fafang = MemoryManage.Create(new AAttrLight());
        var PW = MemoryManage.Create(new AAttrLight());
        var PWHuifu = MemoryManage.Create(new AAttrLight());

        var Tipo = MemoryManage.Create(new AAttrLight());
        var Wuli = MemoryManage.Create(new AAttrLight());
        var Zhili = MemoryManage.Create(new AAttrLight());
        var Tongshuai = MemoryManage.Create(new AAttrLight());
        // The hero variant passes skillLevels directly, while the soldier variant below passes a
        // copy.
        AI_Hero.CalculateBeidongSkillAttr(heroInfo, HeroOrArmyEnum.Hero, skillLevels, HP, HPHuifu, Wugong, Wufang, Nu, Speed, Fagong
            , Fafang, PW, PWHuifu, Tipo, Wuli, Zhili, Tongshuai, CurrHPHuifu);

        tb["HP"] = HP;
        tb["HPHuifu"] = HPHuifu;
        tb["CurrHPHuifu"] = CurrHPHuifu;
        tb["Wugong"] = Wugong;
        tb["Wufang"] = Wufang;
        tb["Nu"] = Nu;
        tb["Speed"] = Speed;
        tb["Fagong"] = Fagong;
        tb["Fafang"] = Fafang;
        tb["PW"] = PW;
        tb["PWHuifu"] = PWHuifu;
        tb["Tipo"] = Tipo;
        tb["Wuli"] = Wuli;
        tb["Zhili"] = Zhili;
        tb["Tongshuai"] = Tongshuai;

        return tb;
    }

    //计算小兵身上的被动技能
    public static LuaTable CalculateSoldiersBeidongSkillAttr(HeroDataInfo heroInfo, short[] skillLevels, LuaTable tb)
    {
        var HP = MemoryManage.Create(new AAttrLight());
        var CurrHPHuifu = MemoryManage.Create(new AAttrLight());
        var HPHuifu = MemoryManage.Create(new AAttrLight());
        var Wugong = MemoryManage.Create(new AAttrLight());
        var Wufang = MemoryManage.Create(new AAttrLight());
        var Nu = MemoryManage.Create(new AAttrLight());
        var Speed = MemoryManage.Create(new AAttrLight());
        var Fagong = MemoryManage.Create(new AAttrLight());
        var Fafang = MemoryManage.Create(new AAttrLight());
        var PW = MemoryManage.Create(new AAttrLight());
        var PWHuifu = MemoryManage.Create(new AAttrLight());

        var Tipo = MemoryManage.Create(new AAttrLight());
        var Wuli = MemoryManage.Create(new AAttrLight());
        var Zhili = MemoryManage.Create(new AAttrLight());
        var Tongshuai = MemoryManage.Create(new AAttrLight());
        // skillLevels.ToArray() hands AI_Hero a copy, so the caller's array is not touched by that
        // call; a null skillLevels throws here before any calculation.
        AI_Hero.CalculateBeidongSkillAttr(heroInfo, HeroOrArmyEnum.Soldiers, skillLevels.ToArray(), HP, HPHuifu, Wugong, Wufang, Nu, Speed, Fagong
            , Fafang, PW, PWHuifu, Tipo, Wuli, Zhili, Tongshuai, CurrHPHuifu);

        tb["HP"] = HP;
        tb["HPHuifu"] = HPHuifu;
        tb["CurrHPHuifu"] = CurrHPHuifu;
        tb["Wugong"] = Wugong;
        tb["Wufang"] = Wufang;
        tb["Nu"] = Nu;
        // Speed is stored under the key Sudu here, whereas the hero variant uses Speed.
        tb["Sudu"] = Speed;
        tb["Fafang"] = Fafang;
        tb["Fagong"] = Fagong;

        return tb;
    }

    public static void Foreach(LuaFunction luaFun)
    {
        // A missing callback is logged and ignored rather than thrown, so the Lua caller receives
        // no error.
        if (luaFun == null)
        {
            CLog.LogError("SData_Heros Foreach luaFun is null");
            return;
        }
        try
        {
            foreach (var item in SData_HeroData.Single.Data)
            {
                // Each entry runs as its own protected call: BeginPCall, push key then value,
                // PCall, EndPCall, in that order.
                luaFun.BeginPCall();
                luaFun.Push(item.Key);
                // Casting to object selects the generic Push overload for the value.
                luaFun.Push((object)item.Value);
                luaFun.PCall();
                luaFun.EndPCall();
            }
        }
        catch (System.Exception ex)
        {
            // An exception from any entry ends the whole loop and is only logged, so later entries
            // are skipped.
            CLog.LogError(ex.ToString());
        }
        finally
        {
        }
    }
}
