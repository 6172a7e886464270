/*
 * Dispatches battle events onto an AI_Battlefield as an extension method. F2410 selection events
 * are handled at any FightST. Every other type is dropped once FightST reaches Fight, and several
 * also need at least Shoudong. Handlers find the target square by scanning m_ArmySquareList for a
 * living hero whose ID equals the event's SkillInstanceId. Command events either end the battle as
 * a retreat or go to ApplyCommand, which updates the left-side charge flags and forwards the event
 * to user-controlled attacker squares.
 */
using UnityEngine;

namespace MelneLor
{
    public static class BattlefieldEventHandler
    {
        #region 处理通用战斗事件


        public static void HandleEvent(this AI_Battlefield battlefield, BattleEvent battleEvent)
        {
            switch (battleEvent.EventType)
            {
                // This case runs before the FightST gate below. The hide path works at any
                // FightST, while showing the preview also needs FightST below Fight.
                case BattleEventType.F2410:
                    SkillSelectEvent operation = battleEvent as SkillSelectEvent;

                    int instid = operation.SkillInstanceId;
                    for (int i = battlefield.m_ArmySquareList.Count, iter = 0; iter < i; ++iter)
                    {
                        var unit = battlefield.m_ArmySquareList[iter];
                        // The IsDead flag is read only once Hero is known to be present,
                        // so a square without a hero is skipped.
                        if (unit.flag == ArmyFlag.Attacker && unit.Hero != null && unit.Hero.IsDead == false)
                        {
                            if (unit.Hero != null && unit.Hero.ID == instid)
                            {
                                if (operation.IsShieldUnit)  // 盾兵
                                {
                                    if (battlefield.FightST < FightST.Fight)
                                    {
                                        MonoEX.SingletonAuto<ManualSkillPreview>.Single.Show(unit.Hero);
                                    }
                                }
                                else          // 弓兵
                                {
                                    MonoEX.SingletonAuto<ManualSkillPreview>.Single.Hide(unit.Hero);
                                }
                                // Leaves only the for loop at the first matching hero; the break
                                // after the loop then leaves the switch.
                                break;
                            }
                        }
                    }
                    break;
            };

            // Everything below handles pre-Fight states only. For example, a ReleaseSkillEvent
            // arriving during Fight is ignored.
            if (battlefield.FightST >= FightST.Fight)
            {
                return;
            }

            switch (battleEvent.EventType)
            {
                case BattleEventType.F2428:
                    ReleaseSkillEvent p = battleEvent as ReleaseSkillEvent;
                    // Together with the gate above, release works only while Shoudong <= FightST <
                    // Fight. The square must be on p.Side, which is not fixed to the attacker
                    // side.
                    if (battlefield.FightST >= FightST.Shoudong)
                    {
                        int skill = p.SkillInstanceId;
                        for (int i = battlefield.m_ArmySquareList.Count, iter = 0; iter < i; ++iter)
                        {
                            var unit = battlefield.m_ArmySquareList[iter];
                            if (unit.flag == p.Side && unit.Hero != null && unit.Hero.IsDead == false)
                            {
                                if (unit.Hero != null && unit.Hero.ID == skill)
                                {
                                    unit.Hero.UserReleaseShoudong(p);
                                    break;
                                }
                            }
                        }
                    }
                    break;

                case BattleEventType.F23C8:
                    ChargeEvent p2 = battleEvent as ChargeEvent;
                    // There is no check here beyond the Fight gate, and the event carries no data.
                    battlefield.Charge();
                    break;

                case BattleEventType.F2470:
                    if (battlefield.FightST >= FightST.Shoudong)
                    {
                        FightResultEvent p3 = battleEvent as FightResultEvent;
                        // Example: IsWin true while in Shoudong requests FightST.Win.
                        battlefield.CheckFightResultSetFightST(p3.IsWin ? FightST.Win : FightST.Failure, true);
                    }
                    break;

                case BattleEventType.F101651B:
                    NpcEventCommand p4 = battleEvent as NpcEventCommand;
                    // Unlike F2428, F2470 and F651B, this case is not gated on Shoudong, so NPC
                    // events are released in any pre-Fight state.
                    battlefield.NpcEventManage.ReleaseEvent(p4.EventID);
                    break;


                case BattleEventType.F651B:
                    if (battlefield.FightST >= FightST.Shoudong)
                    {
                        CommandEvent p5 = battleEvent as CommandEvent;
                        CommandEvent.CommandType sttyp = p5.Command;
                        // Retreat never reaches ApplyCommand; it is settled as a battle result
                        // instead.
                        if (sttyp == CommandEvent.CommandType.Retreat)
                        {
                            battlefield.CheckFightResultSetFightST(FightST.Retreat, true);
                        }
                        else
                        {
                            ApplyCommand(battlefield, p5);
                        }
                    }
                    break;
            };
        }

        static void ApplyCommand(AI_Battlefield battlefield, CommandEvent commandEvent)
        {
            // The hero and soldier flags change independently, and the All variants set both.
            // Example: RestrictHero followed by ReleaseSoldier leaves LeftZhihui_HeroCharge false
            // and LeftZhihui_SBCharge true.
            switch (commandEvent.Command)
            {
                case CommandEvent.CommandType.RestrictHero:   // 英雄限制
                    battlefield.LeftZhihui_HeroCharge = false;
                    break;
                case CommandEvent.CommandType.RestrictSoldier:   // 士兵限制
                    battlefield.LeftZhihui_SBCharge = false;
                    break;

                case CommandEvent.CommandType.ReleaseHero:   // 英雄解除
                    battlefield.LeftZhihui_HeroCharge = true;
                    break;
                case CommandEvent.CommandType.ReleaseSoldier:   // 士兵解除
                    battlefield.LeftZhihui_SBCharge = true;
                    break;

                case CommandEvent.CommandType.ReleaseAll:   // 全体解除
                    battlefield.LeftZhihui_HeroCharge = battlefield.LeftZhihui_SBCharge = true;
                    break;
                case CommandEvent.CommandType.RestrictAll:   // 全体限制
                    battlefield.LeftZhihui_HeroCharge = battlefield.LeftZhihui_SBCharge = false;
                    break;
            }

            // The event is forwarded whatever flag changed. Defender squares and squares whose
            // Soldier_OrigData.UserCtrl is false are skipped.
            for (int i = battlefield.m_ArmySquareList.Count, iter = 0; iter < i; ++iter)
            {
                var unit = battlefield.m_ArmySquareList[iter];
                if (unit.flag != ArmyFlag.Attacker)
                {
                    continue;
                }
                if (unit.Soldier_OrigData.UserCtrl == false)
                {
                    continue;
                }
                unit.M4071(commandEvent);
            }
        }
        #endregion
    }
}
