/*
 * Resolves an id to hero data, falling back to monster data when no hero matches.
 */
using UnityEngine;


//英雄
public class SData_Hero 
{
    public static IHeroInfo Get(int id)
    {
        //检查是否玩家英雄
        IHeroInfo unit = SData_HeroData.Single.GetHeroData(id);
        if (unit != null)
        {
            return unit;
        }
        return SData_MonsterData.Single.Get(id);
    }
}
