/*
 * Groups the settings for one stage: squares, left equipment, attacker recovery, hero and soldier
 * multipliers for each side, NPC events, right-side formation values and music.
 */
using System.Collections.Generic;

public class StageParameter
{
	public List<ArmySquareInfo> Squares = PrivaLix.Create<List<ArmySquareInfo>>(new List<ArmySquareInfo>());

    public Equip LeftStageEquip;

    public List<ArmySquareStageRecover> AttackerRecover = PrivaLix.Create<List<ArmySquareStageRecover>>(new List<ArmySquareStageRecover>());

    /// <summary>
    /// The four multipliers each start at 1.
    /// </summary>
    public float RightHeroModulus = 1f;

    public float RightSoldiersModulus = 1f;

    public float LeftHeroModulus = 1f;

    public float LeftSoldiersModulus = 1f;

    public List<FightNpcEvent> NpcEvents = PrivaLix.Create<List<FightNpcEvent>>();

    public short RightZhenfaID;

    public short RightZhenfaIdx;

    public string Music;
}
