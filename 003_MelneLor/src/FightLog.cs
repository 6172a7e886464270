/*
 * Holds two hero IDs and an IsMy flag; they default to zero and false.
 */
using UnityEngine;

public class FightLog
{
    public bool IsMy;
    public int KilledHeroID;
    public int AttackHeroID;

    public FightLog() { }
}
