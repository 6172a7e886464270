/*
 * Holds the outcome of one fight for two sides, left and right, including flags, times, counts and
 * per-hero result lists. The two query methods read soldier counts from those hero lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightResult
{
    public int IsWin;
    public float FightTime;
    public bool IsAllStageComplate;
    public bool IsKuafu;
    public float LeftHpBfb;
    public float RightHpBfb;
    public int LeftKillSBNum;
    public int RightKillSBNum;
    public int CurrNpcEvent;
    public int MaxNpcEvent;
    public List<HeroFightResult> LeftHeros = PrivaLix.Create<List<HeroFightResult>>(new List<HeroFightResult>());
    public List<HeroFightResult> RightHeros = PrivaLix.Create<List<HeroFightResult>>(new List<HeroFightResult>());

    public List<FightLog> FightLogs = PrivaLix.Create<List<FightLog>>(new List<FightLog>());

    public int GetSurplusArmy(int _Square)
    {
        // A _Square of 0 picks LeftHeros and any other value, such as 1 or -1, picks RightHeros.
        // An empty list leaves surplus at 0.
        List<HeroFightResult> heros = _Square == 0 ? LeftHeros : RightHeros;
        int surplus = 0;
        for (int i = 0; i < heros.Count; i++)
        {
            surplus += heros[i].AliveSoldiers;
        }
        return surplus;
    }

    public int GetSurplusArmyInFormation(int _Square, int _Fid)
    {
        List<HeroFightResult> heros = _Square == 0 ? LeftHeros : RightHeros;
        // _Fid is used directly as a zero-based list index, so a value outside 0..Count-1 throws
        // ArgumentOutOfRangeException.
        return heros[_Fid].AliveSoldiers;
    }
}
