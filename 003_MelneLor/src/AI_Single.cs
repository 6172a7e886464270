/*
 * Holds a static, growable list of battlefields and exposes the first one as the shared
 * Battlefield. Init must run with a count of at least 1 before Battlefield is read, or the index
 * into the list throws.
 */
using UnityEngine;
using System.Collections.Generic;

public static class AI_Single {

    static List<AI_Battlefield> mBattlefields = new List<AI_Battlefield>();

	public static void Init(int count)
    {
        // The ways units find their path on the grid (BaseMap.FindNextCell).
        MonoEX.Singleton<DirectionGuideSchemeManage>.AutoInstance();
        lock (mBattlefields)
        {
            // Adding only from the current count means repeated calls never shrink or replace
            // existing battlefields: Init(3) after Init(1) adds two.
            for (int i = mBattlefields.Count; i < count; i++)
                mBattlefields.Add(new AI_Battlefield());
        }
    }

	public static AI_Battlefield Battlefield{
		get{
			return mBattlefields[0];
		}
	}

    public static int SetFightParameter(FightParameter me, FightParameter he,int index)
    {
        return 0;
    }
}
