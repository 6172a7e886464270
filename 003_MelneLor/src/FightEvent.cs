/*
 * Each raising method checks its event for subscribers before invoking it, so raising an event
 * that has no listener does nothing. Listeners run synchronously inside the raising call, in the
 * order they subscribed. A listener that throws stops the listeners after it, and the exception
 * goes back to the unit that raised the event. Arguments pass through unchanged, in the event's
 * parameter order.
 */
using System;
using MelneLor;

/// <summary>
/// Events of one fight: the units raise them, and the event router (TexingTrigger), the NPC events, the skill
/// boxes, the power gauges and the statistics listen. A new FightEvent is made for each fight (AI_Battlefield.Reset).
/// </summary>
public class FightEvent
{
    public event Action<AI_Hero, AI_FightUnit> OnHeroDie;
    public event Action<AI_Soldier, AI_FightUnit> OnSoldiersDie;
    public event Action<AI_Hero, Skill> OnSkillRelease;
    /// <summary>
    /// Unit, streak id, streak count; a count of -1 closes the streak.
    /// </summary>
    public event Action<AI_FightUnit, int, int> OnLianzhan;
    /// <summary>
    /// Hero, HP lost, HP left.
    /// </summary>
    public event Action<AI_Hero, int, int> OnHeroLostHP;
    public event Action<ArmySquare> OnArmyZero;
    public event Action<AI_Hero, AI_Hero> OnHeroKillHero;
    public event Action<AI_Hero, AI_Soldier> OnHeroKillSoldiers;
    public event Action<ArmySquare, AI_FightUnit> OnSquareKill;
    public event Action<AI_Hero> OnHPFirstLower;
    public event Action OnBattlefieldStart;
    public event Action<AI_Hero> OnHeroHitFirst;
    public event Action<ArmySquare> OnArmySoldiersFirstLower;
    public event Action<AI_Hero> OnYun;
    public event Action<AI_Hero> OnYinchangInterrupt;
    public event Action<AI_Hero> OnPowerFull;
    public event Action OnCharge;

    /// <summary>
    /// The raiser's name differs in case from its event, OnLianzhan; listeners get id and count
    /// exactly as passed, including the closing -1.
    /// </summary>
    public void SetLianZhan(AI_FightUnit unit, int id, int count) { if (OnLianzhan != null) OnLianzhan(unit, id, count); }

    public void HeroDie(AI_Hero hero, AI_FightUnit killer) { if (OnHeroDie != null) OnHeroDie(hero, killer); }

    /// <summary>
    /// Arguments keep the event's order: a hero at 100 HP that takes 30 damage passes lost 30, then
    /// left 70.
    /// </summary>
    public void HeroLostHP(AI_Hero hero, int lost, int left) { if (OnHeroLostHP != null) OnHeroLostHP(hero, lost, left); }

    /// <summary>
    /// The killer comes first and the victim second; swapping them would credit the kill to the
    /// dead hero.
    /// </summary>
    public void HeroKillHero(AI_Hero killer, AI_Hero victim) { if (OnHeroKillHero != null) OnHeroKillHero(killer, victim); }

    public void HPFirstLower(AI_Hero hero) { if (OnHPFirstLower != null) OnHPFirstLower(hero); }

    public void HeroHitFirst(AI_Hero hero) { if (OnHeroHitFirst != null) OnHeroHitFirst(hero); }

    public void CallEvent_Charge() { if (OnCharge != null) OnCharge(); }

    public void YinchangInterrupt(AI_Hero hero) { if (OnYinchangInterrupt != null) OnYinchangInterrupt(hero); }

    public void SoldiersDie(AI_Soldier soldier, AI_FightUnit killer) { if (OnSoldiersDie != null) OnSoldiersDie(soldier, killer); }

    public void PowerFull(AI_Hero hero) { if (OnPowerFull != null) OnPowerFull(hero); }

    public void SkillRelease(AI_Hero caster, Skill skill) { if (OnSkillRelease != null) OnSkillRelease(caster, skill); }

    public void ArmyZero(ArmySquare square) { if (OnArmyZero != null) OnArmyZero(square); }

    public void ArmySoldiersFirstLower(ArmySquare square) { if (OnArmySoldiersFirstLower != null) OnArmySoldiersFirstLower(square); }

    public void HeroKillSoldiers(AI_Hero killer, AI_Soldier victim) { if (OnHeroKillSoldiers != null) OnHeroKillSoldiers(killer, victim); }

    /// <summary>
    /// Unlike HeroKillSoldiers, the killer here is a whole square, and the victim may be any unit.
    /// </summary>
    public void SquareKill(ArmySquare killerSquare, AI_FightUnit victim) { if (OnSquareKill != null) OnSquareKill(killerSquare, victim); }

    public void Yun(AI_Hero hero) { if (OnYun != null) OnYun(hero); }
}
