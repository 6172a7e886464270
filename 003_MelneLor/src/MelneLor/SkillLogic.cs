/*
 * Collects the targets of a skill and applies its effects: it works out damage, applies instant
 * hits and attribute edits, and places buffs. CollectSkillTargets runs each effect and then each
 * box through GetTargets, and every call shares one areas list. Shape-based ranges only add a
 * SkillRangeArea to that list, while object ranges return units to be wrapped as EffectTarget or
 * BoxTarget. Callers then pass each target to ApplyEffect. ApplyEffect chooses a mode, and
 * ApplyEffectByMode sends instant effects to ApplyInstantEffect (ApplyHit, ApplyEditAttr,
 * ApplyStateEffect) and lasting ones to the buff managers of the hero or army square. The damage
 * helpers share one formula: (skillHit + hitPercent × attack) × (1 − defence rate), with a hero's
 * share split between the hero and its soldiers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MelneLor
{
	public class SkillLogic
	{
		/// <summary>
		/// Per-target data that GetTargets pairs with each unit. Object ranges always produce Index
		/// 0, Factor 1 and IsDirect true.
		/// </summary>
		public class TargetInfo
		{
			public byte Index;

			public bool IsDirect;

			public byte Factor;
		}

		/// <summary>
		/// Tells ApplyEffectByMode which parts of an effect to run: only the instant hit, only the
		/// lasting state, or both.
		/// </summary>
		private enum ApplyMode
		{
			HitOnly,
			StateOnly,
			Both
		}

		public static float GetPhysicalAttack(AI_FightUnit unit)
		{
			// Wugong is scaled by Wuli used as a percentage. For example, Wugong 200 and Wuli 150
			// give 200 × 1.5 = 300.
			return unit.Wugong.ToFloat() * ((float)unit.Wuli.ToFloat() / 100f);
		}

		public static float GetPhysicalDefense(AI_FightUnit unit)
		{
			// Wufang is scaled by Tipo used as a percentage, in the same way as physical attack.
			return unit.Wufang.ToFloat() * ((float)unit.Tipo.ToFloat() / 100f);
		}

		public static float GetMagicAttack(AI_FightUnit unit)
		{
			// Magic attack and magic defence are both scaled by Zhili.
			return (float)unit.Fagong.ToFloat() * ((float)unit.Zhili.ToFloat() / 100f);
		}

		public static float GetArmyMagicAttack(ArmySquare army)
		{
			// Always 0. In the army magic damage formulas the hitPercent term therefore drops out
			// and only the flat skillHit remains.
			return 0f;
		}

		public static float GetMagicDefense(AI_FightUnit unit)
		{
			return (float)unit.Fafang.ToFloat() * ((float)unit.Zhili.ToFloat() / 100f);
		}

		/// <summary>
		/// Damage to a hero is split with its army. The hero takes (1 − DefProportion) of the
		/// reduced damage, and the removed share is divided evenly over the square's InitUnitCount
		/// soldiers.
		/// </summary>
		public static void CalcPhysicalDamageToHero(AI_FightUnit attacker, SkillEffect effect, int level, AI_Hero target, out int heroDamage, out int soldierDamage)
		{
			int soldierCount = target.OwnerArmySquare.InitUnitCount;
			float defProportion = 0f;
			// With no soldiers, DefProportion stays 0. The hero then takes the full damage and
			// soldierDamage is 0.
			if (soldierCount > 0)
			{
				defProportion = target.OwnerArmySquare.Args.DefProportion;
			}
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetPhysicalAttack(attacker);
			// Worked example: skillHit 100, hitPercent 1.5 and attack 200 give 400. FangyuLv 0.2
			// reduces this to 320. DefProportion 0.25 then reduces it to 240, so heroDamage is
			// 240.
			float damage = (skillHit + hitPercent * attack) * (1f - target.FangyuLv) * (1f - defProportion);
			heroDamage = (int)Math.Ceiling(damage);
			if (soldierCount > 0)
			{
				// damage × p / (1 − p) recovers the share taken off the hero. In the example that
				// is 240 × 0.25 / 0.75 = 80, spread over 10 soldiers to give 8 each. Rounding up
				// means any fraction costs a soldier one more HP.
				soldierDamage = (int)Math.Ceiling(damage * defProportion / (1f - defProportion) / (float)soldierCount);
			}
			else
			{
				soldierDamage = 0;
			}
		}

		/// <summary>
		/// Same split as CalcPhysicalDamageToHero, but it uses magic attack and the target's
		/// FashuFangyulv.
		/// </summary>
		public static void CalcMagicDamageToHero(AI_FightUnit attacker, SkillEffect effect, int level, AI_Hero target, out int heroDamage, out int soldierDamage)
		{
			int soldierCount = target.OwnerArmySquare.InitUnitCount;
			float defProportion = 0f;
			if (soldierCount > 0)
			{
				defProportion = target.OwnerArmySquare.Args.DefProportion;
			}
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetMagicAttack(attacker);
			float damage = (skillHit + hitPercent * attack) * (1f - target.FashuFangyulv) * (1f - defProportion);
			heroDamage = (int)Math.Ceiling(damage);
			if (soldierCount > 0)
			{
				soldierDamage = (int)Math.Ceiling(damage * defProportion / (1f - defProportion) / (float)soldierCount);
			}
			else
			{
				soldierDamage = 0;
			}
		}

		/// <summary>
		/// Army targets have no hero split. The raw damage is reduced by the square's FangyuLv and
		/// rounded up.
		/// </summary>
		public static int CalcPhysicalDamageToArmy(AI_FightUnit attacker, SkillEffect effect, int level, ArmySquare target)
		{
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetPhysicalAttack(attacker);
			return (int)Math.Ceiling((skillHit + hitPercent * attack) * (1f - target.FangyuLv));
		}

		public static int CalcMagicDamageToArmy(AI_FightUnit attacker, SkillEffect effect, int level, ArmySquare target)
		{
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetMagicAttack(attacker);
			return (int)Math.Ceiling((skillHit + hitPercent * attack) * (1f - target.FashuFangyulv));
		}

		/// <summary>
		/// The army variant takes attack from the square's m_FinalWugong instead of the per-unit
		/// attributes. The result is then multiplied by the attacker's AtkHeroXueruo before the
		/// hero/soldier split.
		/// </summary>
		public static void CalcArmyPhysicalDamageToHero(ArmySquare attacker, SkillEffect effect, int level, AI_Hero target, out int heroDamage, out int soldierDamage)
		{
			int soldierCount = target.OwnerArmySquare.InitUnitCount;
			float defProportion = 0f;
			if (soldierCount > 0)
			{
				defProportion = target.OwnerArmySquare.Args.DefProportion;
			}
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = attacker.m_FinalWugong;
			float damage = (skillHit + hitPercent * attack) * (1f - target.FangyuLv) * (1f - defProportion) * attacker.Args.AtkHeroXueruo;
			heroDamage = (int)Math.Ceiling(damage);
			if (soldierCount > 0)
			{
				soldierDamage = (int)Math.Ceiling(damage * defProportion / (1f - defProportion) / (float)soldierCount);
			}
			else
			{
				soldierDamage = 0;
			}
		}

		/// <summary>
		/// Because GetArmyMagicAttack is 0, the damage here is skillHit × (1 − FashuFangyulv) × (1
		/// − DefProportion) × AtkHeroXueruo before rounding.
		/// </summary>
		public static void CalcArmyMagicDamageToHero(ArmySquare attacker, SkillEffect effect, int level, AI_Hero target, out int heroDamage, out int soldierDamage)
		{
			int soldierCount = target.OwnerArmySquare.InitUnitCount;
			float defProportion = 0f;
			if (soldierCount > 0)
			{
				defProportion = target.OwnerArmySquare.Args.DefProportion;
			}
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetArmyMagicAttack(attacker);
			float damage = (skillHit + hitPercent * attack) * (1f - target.FashuFangyulv) * (1f - defProportion) * attacker.Args.AtkHeroXueruo;
			heroDamage = (int)Math.Ceiling(damage);
			if (soldierCount > 0)
			{
				soldierDamage = (int)Math.Ceiling(damage * defProportion / (1f - defProportion) / (float)soldierCount);
			}
			else
			{
				soldierDamage = 0;
			}
		}

		public static int CalcArmyPhysicalDamageToArmy(ArmySquare attacker, SkillEffect effect, int level, ArmySquare target)
		{
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = attacker.m_FinalWugong;
			// The restraint entry for the target's army type scales the damage. With no entry the
			// factor is 1. For example, a Modulus of 1.5 turns 200 into 300.
			float modulus = (attacker.Args.GetRestraintAttr(target.Args.Type) == null) ? 1f : attacker.Args.GetRestraintAttr(target.Args.Type).Modulus;
			return (int)Math.Ceiling((skillHit + hitPercent * attack) * (1f - target.FangyuLv) * modulus);
		}

		public static int CalcArmyMagicDamageToArmy(ArmySquare attacker, SkillEffect effect, int level, ArmySquare target)
		{
			float skillHit = effect.GetSkillHit(level);
			float hitPercent = effect.GetHitPercent(level);
			float attack = GetArmyMagicAttack(attacker);
			float modulus = (attacker.Args.GetRestraintAttr(target.Args.Type) == null) ? 1f : attacker.Args.GetRestraintAttr(target.Args.Type).Modulus;
			return (int)Math.Ceiling((skillHit + hitPercent * attack) * (1f - target.FashuFangyulv) * modulus);
		}

		/// <summary>
		/// Units lost by the defender when the attacker's square collides with it. The defender's
		/// own restraint table is checked against the attacker's type, not the other way round.
		/// </summary>
		public static int CalcCollisionLoss(ArmySquare attacker, ArmySquare defender)
		{
			ArmyRestraintOnce restraintAttr = defender.Args.GetRestraintAttr(attacker.Args.Type);
			// If the defender has a restraint entry for the attacker's type, the collision costs
			// nothing.
			if (restraintAttr != null)
			{
				return 0;
			}
			// Worked example: 10 units × 50 attack × (1 − 0.2) × DuizhuangXishu 2 / final max HP
			// 100 gives 8. The int cast drops any fraction.
			int loss = (int)((float)attacker.InitUnitCount * attacker.m_FinalWugong * (1f - defender.FangyuLv) * (float)MonoEX.Singleton<SData_FightKeyValue>.Single.DuizhuangXishu / (float)defender.m_FinalMaxHP);
			// Caps the loss at DuizhuangMaxNo from the fight key-value data.
			return Math.Min(loss, (int)MonoEX.Singleton<SData_FightKeyValue>.Single.DuizhuangMaxNo);
		}

		/// <summary>
		/// Effects are processed before boxes. Areas created by effect ranges are therefore already
		/// claimed by their effect before any box runs.
		/// </summary>
		public static void CollectSkillTargets(Skill skill, AI_FightUnit caster, List<EffectTarget> effectTargets, List<BoxTarget> boxTargets, List<SkillRangeArea> areas)
		{
			foreach (SkillEffect current in skill.TakeEffects)
			{
				CollectEffectTargets(caster, skill, current, effectTargets, areas);
			}
			foreach (SkillBoxInfo current2 in skill.TakeBoxObjs)
			{
				CollectBoxTargets(caster, skill, current2, boxTargets, areas);
			}
		}

		/// <summary>
		/// Resolves one box's range. Unit targets become BoxTargets, and any new range area is
		/// tagged with this box.
		/// </summary>
		public static void CollectBoxTargets(AI_FightUnit caster, Skill skill, SkillBoxInfo boxInfo, List<BoxTarget> boxTargets, List<SkillRangeArea> areas)
		{
			List<KeyValuePair<AI_FightUnit, TargetInfo>> list = GetTargets(caster, skill, boxInfo.SkillRange, areas);
			using (List<KeyValuePair<AI_FightUnit, TargetInfo>>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<AI_FightUnit, TargetInfo> current = enumerator.Current;
					AI_FightUnit key = current.Key;
					byte index = current.Value.Index;
					// Dead units are skipped. A box limited to heroes also skips any unit whose
					// UnitType is not 0.
					if (key.IsDead || (boxInfo.BoxDanwei == BoxDanweiEnum.Hero && key.UnitType != 0))
					{
						continue;
					}
					// Grid is not filled here, so BoxTargets built by this method carry a null
					// Grid.
					boxTargets.Add(PrivaLix.Create<BoxTarget>(new BoxTarget
					{
						Index = index,
						BoxInfo = boxInfo,
						Target = key
					}));
				}
			}

			using (List<SkillRangeArea>.Enumerator enumerator2 = areas.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					SkillRangeArea current2 = enumerator2.Current;
					// Areas are shared across calls. Only untagged ones, which are those just
					// appended by GetTargets, are claimed for this box. Areas from earlier effects
					// or boxes keep their owner.
					if (current2.Effect == null && current2.BoxInfo == null)
					{
						current2.BoxInfo = boxInfo;
						current2.SourceSkill = skill;
					}
				}
			}
		}

		private static void AddEffectTarget(List<EffectTarget> targets, AI_FightUnit target, SkillEffect effect, byte index, bool isDirect, byte factor)
		{
			if (!target.IsDead)
			{
				targets.Add(PrivaLix.Create<EffectTarget>(new EffectTarget
				{
					Index = index,
					Effect = effect,
					Target = target,
					IsDirect = isDirect,
					Factor = factor
				}));
			}
		}

		/// <summary>
		/// There are three kinds of range. Shape and user-selected-grid ranges add an area to areas
		/// and return an empty list, and the caller resolves units from the area later. Any other
		/// range type queries RangeTriggerMatch and returns the matching units.
		/// </summary>
		public static List<KeyValuePair<AI_FightUnit, TargetInfo>> GetTargets(AI_FightUnit caster, Skill skill, SkillRangeInfo range, List<SkillRangeArea> areas)
		{
			List<KeyValuePair<AI_FightUnit, TargetInfo>> list = PrivaLix.Create<List<KeyValuePair<AI_FightUnit, TargetInfo>>>(new List<KeyValuePair<AI_FightUnit, TargetInfo>>());
			list.Clear();
			if (range.RangeType == RangeTypeEnum.Shape)
			{
				// The shape starts at the caster's own grid. Its length is extended by the
				// caster's ModelRange. A Shoudong360 skill may face any 30° direction.
				SkillRangeArea area = CreateRangeArea(caster.OwnerGrid, caster.ModelRange, caster, skill.SkillType == SkillType.Shoudong360, range);
				if (area != null)
				{
					areas.Add(area);
				}
			}
			else if (range.RangeType == RangeTypeEnum.UserSelGrid)
			{
				AI_Hero hero = AI_Hero.As(caster);
				// Only heroes have a selected grid. For any other caster, or when no grid is
				// selected, no area is added.
				FightGrid grid = (hero != null) ? hero.GetSDGrid() : null;
				if (hero != null && grid != null)
				{
					// A user-selected grid adds no ModelRange offset to the length.
					SkillRangeArea area2 = CreateRangeArea(grid, 0, caster, skill.SkillType == SkillType.Shoudong360, range);
					if (area2 != null)
					{
						areas.Add(area2);
					}
				}
			}
			else
			{
				List<AI_FightUnit> units = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
				units.Clear();
				// Self is passed as true only for SelfOrEnemy.Self. Every filter from the range
				// data is forwarded, and matches are appended to units.
				RangeTriggerMatch.CollectTargets(caster, range.SelfOrEnemy == SelfOrEnemyEnum.Self, range.ObjectType, range.SubObjectType, range.IsSelf, range._3rdObjectTypeIntArray, range._3rdObjectTypeFloat, range.HeroOrArmy, units);
				if (units.Count > 0)
				{
					foreach (AI_FightUnit current in units)
					{
						// Object-range targets are all treated as direct hits with factor 1 and
						// index 0.
						list.Add(PrivaLix.Create<KeyValuePair<AI_FightUnit, TargetInfo>>(new KeyValuePair<AI_FightUnit, TargetInfo>(current, PrivaLix.Create<TargetInfo>(new TargetInfo
						{
							Index = 0,
							Factor = 1,
							IsDirect = true
						}))));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Builds the grid area a shape range covers. It returns null when the offset origin falls
		/// off the grid map.
		/// </summary>
		private static SkillRangeArea CreateRangeArea(FightGrid origin, short rangeOffset, AI_FightUnit caster, bool freeDirection, SkillRangeInfo range)
		{
			XingzhuangEnum xingzhuang = range.Xingzhuang;
			GridMap gridMap = caster.OwnerBattlefield.GridMap;
			AIDirection direction = AIDirection.None;
			float angle = AIExtension.GetAngle(caster.DirX, caster.DirZ);
			// With free direction the caster's facing is snapped to a 30° step and the origin is
			// not moved. Otherwise the facing is snapped to a coarser direction, the origin is
			// moved by the range's offset, and the range's own direction is combined in.
			if (freeDirection)
			{
				direction = AIExtension.AngleToDirection30(angle);
			}
			else
			{
				direction = AIExtension.AngleToDirection(angle);
				origin = range.OffsetYuandian(gridMap, origin, direction);
				if (origin == null)
				{
					return null;
				}
				direction = AIExtension.CombineDirection(direction, range.Direction);
			}
			byte gridIndex = origin.Row;
			// Odd rows pick a different shape variant from SData_RangeXingzhuang.
			bool isSpecial = gridIndex % 2 != 0;
			RangeShape shape = MonoEX.Singleton<SData_RangeXingzhuang>.Single.Get(range.FanweiType, xingzhuang, isSpecial, direction);
			// Only rectangles have a width, which is at least 1. Every other shape gets width 0.
			short width = (xingzhuang != XingzhuangEnum.Rect) ? ((short)0) : Math.Max((short)1, range.XingzhuangCanshu2);
			// Length is at least 1 and is then extended by the offset. For example,
			// XingzhuangCanshu1 0 and ModelRange 2 give a length of 3.
			short length = Math.Max((short)1, range.XingzhuangCanshu1);
			length += rangeOffset;
			return PrivaLix.Create<SkillRangeArea>(new SkillRangeArea
			{
				Length = length,
				Width = width,
				Origin = origin,
				Shape = shape,
				Direction = direction
			});
		}

		/// <summary>
		/// Resolves one effect's range. Each living unit target becomes an EffectTarget, and new
		/// areas are tagged with this effect.
		/// </summary>
		public static void CollectEffectTargets(AI_FightUnit caster, Skill skill, SkillEffect effect, List<EffectTarget> targets, List<SkillRangeArea> areas)
		{
			List<KeyValuePair<AI_FightUnit, TargetInfo>> list = GetTargets(caster, skill, effect.SkillRange, areas);
			foreach (KeyValuePair<AI_FightUnit, TargetInfo> current in list)
			{
				TargetInfo value = current.Value;
				AddEffectTarget(targets, current.Key, effect, value.Index, value.IsDirect, value.Factor);
			}
			foreach (SkillRangeArea current2 in areas)
			{
				// Like CollectBoxTargets, this tags only areas still owned by nothing. Those are
				// the ones this call's GetTargets appended.
				if (current2.Effect == null && current2.BoxInfo == null)
				{
					current2.Effect = effect;
					current2.SourceSkill = skill;
				}
			}
		}

		/// <summary>
		/// Applies an effect to one target. When the effect also reaches soldiers, it then applies
		/// the lasting part once more through one of the target square's soldiers.
		/// </summary>
		public static void ApplyEffect(AI_FightUnit caster, AI_FightUnit target, Skill skill, SkillEffect effect, short level, DieEffect dieEffect, byte factor, bool directOnly)
		{
			HeroOrArmyEnum heroOrArmy = effect.SkillRange.HeroOrArmy;
			if (!target.IsDead && effect.SkillRange.CheckHeroOrArmy(target))
			{
				// A direct-only application runs just the instant part. Otherwise the instant and
				// lasting parts both run.
				ApplyEffectByMode(caster, target, skill, effect, level, dieEffect, factor, directOnly ? ApplyMode.HitOnly : ApplyMode.Both);
			}
			// The soldier pass is skipped in four cases: the target's UnitType is not 0, the
			// effect is hero-only, the application is direct-only, or the square has no initial
			// units.
			if (target.UnitType != 0 || heroOrArmy == HeroOrArmyEnum.Hero || directOnly || target.OwnerArmySquare.InitUnitCount <= 0)
			{
				return;
			}
			List<AI_Soldier>.Enumerator enumerator = target.OwnerArmySquare.m_Soldiers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				AI_Soldier current = enumerator.Current;
				if (!current.IsDead)
				{
					// Only the first living soldier is used, then the loop stops. Soldier buffs
					// are added to the square's shared EffectBuffManage, so one call covers the
					// whole army.
					ApplyEffectByMode(caster, current, skill, effect, level, dieEffect, factor, ApplyMode.StateOnly);
					break;
				}
			}
		}

		/// <summary>
		/// Routes an effect by type. Instant effects run only in HitOnly or Both mode. Special
		/// states run in any mode. Other lasting effects become buffs only in StateOnly or Both
		/// mode.
		/// </summary>
		private static void ApplyEffectByMode(AI_FightUnit caster, AI_FightUnit target, Skill skill, SkillEffect effect, short level, DieEffect dieEffect, byte factor, ApplyMode mode)
		{
			// An enemy-side effect does nothing to a target whose action limits refuse this
			// caster.
			if (effect.SkillRange.SelfOrEnemy == SelfOrEnemyEnum.Enemy && !target.ActionsLimit.CanTarget(caster))
			{
				return;
			}
			// Hits, Zhili hits, and attribute edits of energy or current HP are instant. In
			// StateOnly mode they are dropped without effect.
			if (effect.EffectType == SkillEffectType.Hit || effect.EffectType == SkillEffectType.Zhili || ((effect.EffectType == SkillEffectType.ZhiliEditAttr || effect.EffectType == SkillEffectType.EditAttr) && (effect.ShuxingType == SkillDVType.nengliang || effect.ShuxingType == SkillDVType.currhp)))
			{
				if (mode == ApplyMode.HitOnly || mode == ApplyMode.Both)
				{
					ApplyInstantEffect(caster, target, skill, effect, level, true, dieEffect, factor);
				}
				return;
			}
			float totalLostTime = caster.OwnerBattlefield.TotalLostTime;
			// A special state is applied immediately instead of becoming a buff.
			if (effect.EffectType == SkillEffectType.State && TryApplySpecialState(caster, target, effect, level))
			{
				return;
			}
			if (mode == ApplyMode.StateOnly || mode == ApplyMode.Both)
			{
				// The buff is added to the hero of the target's square, not to the target itself.
				// It is skipped if that hero is dead.
				if (effect.SkillRange.HeroOrArmy == HeroOrArmyEnum.Hero || effect.SkillRange.HeroOrArmy == HeroOrArmyEnum.HeroAndSoldiers)
				{
					if (!target.OwnerArmySquare.Hero.IsDead)
					{
						target.OwnerArmySquare.Hero.EffectBuffManage.AddBuff(totalLostTime, caster, skill, effect, level);
					}
				}
				// Soldier buffs go onto the army square. Both branches run for HeroAndSoldiers.
				if (effect.SkillRange.HeroOrArmy == HeroOrArmyEnum.Soldiers || effect.SkillRange.HeroOrArmy == HeroOrArmyEnum.HeroAndSoldiers)
				{
					target.OwnerArmySquare.EffectBuffManage.AddBuff(totalLostTime, caster, skill, effect, level);
				}
			}
		}

		/// <summary>
		/// isAdd is false when an attribute edit is being reverted. Only ApplyEditAttr and
		/// ApplyCDEdit receive it.
		/// </summary>
		public static void ApplyInstantEffect(AI_FightUnit caster, AI_FightUnit target, Skill skill, SkillEffect effect, short level, bool isAdd, DieEffect dieEffect, byte factor)
		{
			switch (effect.EffectType)
			{
			case SkillEffectType.EditAttr:
			case SkillEffectType.ZhiliEditAttr:
				ApplyEditAttr(caster, target, skill, effect, level, isAdd, dieEffect, factor);
				break;
			case SkillEffectType.Hit:
			case SkillEffectType.Zhili:
				ApplyHit(caster, target, skill, effect, level, dieEffect, factor);
				break;
			case SkillEffectType.State:
				ApplyStateEffect(caster, target, effect, level, isAdd, dieEffect);
				break;
			}
		}

		/// <summary>
		/// The only instant state handled is CDEditor. Every other state is ignored here.
		/// </summary>
		private static void ApplyStateEffect(AI_FightUnit caster, AI_FightUnit target, SkillEffect effect, int level, bool isAdd, DieEffect dieEffect)
		{
			SkillEffectBOOLST zhuangtai = effect.Zhuangtai;
			if (zhuangtai != SkillEffectBOOLST.CDEditor)
			{
				return;
			}
			ApplyCDEdit(caster, target, effect, level, isAdd, dieEffect);
		}

		/// <summary>
		/// Restarts the manual skill's cooldown display. It only acts on a unit whose UnitType is
		/// 0, which has a manual skill with a CD-based trigger that is not currently active.
		/// </summary>
		private static void ApplyCDEdit(AI_FightUnit caster, AI_FightUnit target, SkillEffect effect, int level, bool isAdd, DieEffect dieEffect)
		{
			if (target.UnitType != 0)
			{
				return;
			}
			AI_Hero hero = target as AI_Hero;
			if (hero.ShoudongSkill == null)
			{
				return;
			}
			SkillTriggerInfo skillTrigger = hero.ShoudongSkill.SkillTrigger;
			if (skillTrigger == null || (skillTrigger.TriggerStart != ConditionTriggerEnum.CD && skillTrigger.TriggerStart != ConditionTriggerEnum.CD_StartFull))
			{
				return;
			}
			if (!hero.ShoudongIsActived)
			{
				// Worked example: a CD start of 10 and a CD time of 30 give a full time of 40. At
				// battle time 25 the overhead panel is told 15 seconds remain.
				hero.ShoudongCDFullTime = hero.ShoudongCDStartTime + hero.ShoudongCDTime;
				float totalLostTime = hero.OwnerBattlefield.TotalLostTime;
				hero.OwnerArmySquare.OverheadPanel.AddCD(totalLostTime, 0f, hero.ShoudongCDFullTime - totalLostTime);
			}
		}

		/// <summary>
		/// Returns true when the state was fully handled here, even if immunity blocked it. A false
		/// return lets the caller turn the effect into a normal buff.
		/// </summary>
		private static bool TryApplySpecialState(AI_FightUnit caster, AI_FightUnit target, SkillEffect effect, int level)
		{
			switch (effect.Zhuangtai)
			{
			case SkillEffectBOOLST.Taopao:
				if (target.UnitType == UnitType.Soldiers && !target.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[]
				{
					SkillEffectBOOLST.Mianyi_Taopao,
					SkillEffectBOOLST.Mianyi_All
				}))
				{
					// A soldier without immunity to Taopao or to everything loses all its current
					// HP and dies with the Taopao death effect.
					target.Lost_HP(target.CurrHP, caster, DieEffect.Taopao, true, PiaoXueType.None, 0);
				}
				return true;
			case SkillEffectBOOLST.Shuaxin:
				// Activates the manual skill of the hero that owns the target's square, whatever
				// the target's own type.
				target.OwnerArmySquare.Hero.ActiveShoudong(true);
				return true;
			case SkillEffectBOOLST.Meihuo:
			{
                // A soldier without immunity to Meihuo or to everything moves to the caster's
                // side.
                if (target.UnitType == UnitType.Soldiers && !target.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[]
				{
					SkillEffectBOOLST.Mianyi_Meihuo,
					SkillEffectBOOLST.Mianyi_All
				}))
				{
					(target as AI_Soldier).TransferToSquare(caster.OwnerBattlefield.TotalLostTime, caster);
				}
				return true;
			}
			default:
				return false;
			}
		}

		/// <summary>
		/// Only BeiDongChiXu passive skills apply. A null skill or any other type leaves every
		/// attribute unchanged.
		/// </summary>
		public static void ApplyPassiveSkillAttrs(Skill skill, short level, HeroOrArmyEnum heroOrArmy, I_AAttr hpMax, I_AAttr hpRecover, I_AAttr physicalAttack, I_AAttr physicalDefense, I_AAttr defenseRate, I_AAttr rage, I_AAttr critRate, I_AAttr speed, I_AAttr magicAttack, I_AAttr magicDefense, I_AAttr energy, I_AAttr energyRecover, I_AAttr constitution, I_AAttr strength, I_AAttr intelligence, I_AAttr command, I_AAttr currentHp)
		{
			if (skill == null || skill.SkillType != SkillType.BeiDongChiXu)
			{
				return;
			}
			foreach (SkillEffect current in skill.TakeEffects)
			{
				ApplyPassiveEffectAttrs(current, level, heroOrArmy, hpMax, hpRecover, physicalAttack, physicalDefense, defenseRate, rage, critRate, speed, magicAttack, magicDefense, energy, energyRecover, constitution, strength, intelligence, command, currentHp);
			}
		}

		/// <summary>
		/// Applies one passive effect to the given attribute holders. It accepts only EditAttr
		/// effects that target the owner itself: Obj range, Self side, Onlyme object.
		/// </summary>
		public static void ApplyPassiveEffectAttrs(SkillEffect effect, short level, HeroOrArmyEnum heroOrArmy, I_AAttr hpMax, I_AAttr hpRecover, I_AAttr physicalAttack, I_AAttr physicalDefense, I_AAttr defenseRate, I_AAttr rage, I_AAttr critRate, I_AAttr speed, I_AAttr magicAttack, I_AAttr magicDefense, I_AAttr energy, I_AAttr energyRecover, I_AAttr constitution, I_AAttr strength, I_AAttr intelligence, I_AAttr command, I_AAttr currentHp)
		{
			SkillRangeInfo skillRange = effect.SkillRange;
			if (effect.EffectType != SkillEffectType.EditAttr || skillRange.RangeType != RangeTypeEnum.Obj || skillRange.SelfOrEnemy != SelfOrEnemyEnum.Self || skillRange.ObjectType != RangeTriggerEnum.Onlyme)
			{
				return;
			}
			// A hero does not take soldier-only edits, and soldiers do not take hero-only edits.
			// HeroAndSoldiers suits either.
			if ((heroOrArmy == HeroOrArmyEnum.Hero && skillRange.HeroOrArmy == HeroOrArmyEnum.Soldiers) || (heroOrArmy == HeroOrArmyEnum.Soldiers && skillRange.HeroOrArmy == HeroOrArmyEnum.Hero))
			{
				return;
			}
			float value = effect.GetEditAttrV(level);
			I_AAttr attr = null;
			switch (effect.ShuxingType)
			{
			case SkillDVType.hpmap:
				attr = hpMax;
				break;
			case SkillDVType.wugong:
				attr = physicalAttack;
				break;
			case SkillDVType.wufang:
				attr = physicalDefense;
				break;
			case SkillDVType.fyl:
				attr = defenseRate;
				break;
			case SkillDVType.nu:
				attr = rage;
				break;
			case SkillDVType.bsjgl:
				attr = critRate;
				break;
			case SkillDVType.speed:
				attr = speed;
				break;
			case SkillDVType.fagong:
				attr = magicAttack;
				break;
			case SkillDVType.fafang:
				attr = magicDefense;
				break;
			case SkillDVType.nengliang:
				attr = energy;
				break;
			case SkillDVType.CurrHpWithOutMaxHP:
				attr = currentHp;
				break;
			case SkillDVType.nenglianghuifu:
			{
				short maxNengliangHuifu = MonoEX.Singleton<SData_FightKeyValue>.Single.MaxNengliangHuifu;
				// Energy recovery is capped at MaxNengliangHuifu. For example, a value of 12 with
				// a cap of 10 becomes 10.
				value = ((value <= maxNengliangHuifu) ? value : maxNengliangHuifu);
				attr = energyRecover;
				break;
			}
			case SkillDVType.hphuifu:
				attr = hpRecover;
				break;
			case SkillDVType.tipo:
				attr = constitution;
				break;
			case SkillDVType.wuli:
				attr = strength;
				break;
			case SkillDVType.zhili:
				attr = intelligence;
				break;
			case SkillDVType.tongshuai:
				attr = command;
				break;
			// Types with no matching attribute, such as currhp, change nothing.
			default:
				return;
			}
			switch (effect.HitType)
			{
			case SkillHitType.Jia:
				attr.JiaAddV(value);
				break;
			case SkillHitType.JiaBfb:
				attr.JiaAddBFB(value);
				break;
			case SkillHitType.Jian:
				// Decrease types pass the value negated, so Jian 10 becomes JiaAddV(−10).
				attr.JiaAddV(-value);
				break;
			case SkillHitType.JianBfb:
				attr.JiaAddBFB(-value);
				break;
			}
		}

		/// <summary>
		/// Changes one attribute of the target. Current HP and energy change directly and ignore
		/// isAdd. All other attributes are adjusted through their I_AAttr, with isAdd reversing the
		/// sign.
		/// </summary>
		private static void ApplyEditAttr(AI_FightUnit caster, AI_FightUnit target, Skill skill, SkillEffect effect, int level, bool isAdd, DieEffect dieEffect, byte factor)
		{
			// ZhiliEditAttr derives its value like a magic hit: hitPercent × caster magic attack +
			// skillHit. Other edits read the table value for the level.
			float value = (effect.EffectType != SkillEffectType.ZhiliEditAttr) ? effect.GetEditAttrV(level) : (effect.GetHitPercent(level) * GetMagicAttack(caster) + effect.GetSkillHit(level));
			I_AAttr aAttr;
			switch (effect.ShuxingType)
			{
			case SkillDVType.currhp:
			{
				switch (effect.HitType)
				{
				case SkillHitType.Jia:
					// Healing is skipped while the target's action limits report it as poisoned.
					// Damage is not blocked.
					if (target.ActionsLimit.IsNotPoisoned)
					{
						int amount = (int)value;
						target.Add_HP(caster, amount, effect.PiaoXue, true);
					}
					break;
				case SkillHitType.JiaBfb:
					if (target.ActionsLimit.IsNotPoisoned)
					{
						// The percentage is taken of current HP. For example, value 0.2 on 500 HP
						// heals 100, truncated to an int.
						int amount = (int)(target.CurrHP * value);
						target.Add_HP(caster, amount, effect.PiaoXue, true);
					}
					break;
				case SkillHitType.Jian:
				{
					int amount = (int)value;
					target.Lost_HP(amount, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					break;
				}
				case SkillHitType.JianBfb:
				{
					int amount = (int)(target.CurrHP * value);
					target.Lost_HP(amount, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					break;
				}
				}
				return;
			}
			case SkillDVType.CurrHpWithOutMaxHP:
			{
				switch (effect.HitType)
				{
				case SkillHitType.Jia:
					if (target.ActionsLimit.IsNotPoisoned)
					{
						int amount = (int)value;
						target.Add_HP(caster, amount, effect.PiaoXue, true);
					}
					break;
				case SkillHitType.JiaBfb:
					if (target.ActionsLimit.IsNotPoisoned)
					{
						// This variant takes its percentage of max HP instead of current HP.
						int amount = (int)(target.MaxHP.ToFloat() * value);
						target.Add_HP(caster, amount, effect.PiaoXue, true);
					}
					break;
				case SkillHitType.Jian:
				{
					int amount = (int)value;
					target.Lost_HP(amount, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					break;
				}
				case SkillHitType.JianBfb:
				{
					int amount = (int)(target.MaxHP.ToFloat() * value);
					target.Lost_HP(amount, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					break;
				}
				}
				return;
			}
			case SkillDVType.nengliang:
			{
				AI_Hero hero = AI_Hero.As(target);
				// Energy changes only reach heroes that have a PowerAttr. Soldiers and heroes
				// without one are untouched.
				if (hero != null && hero.PowerAttr != null)
				{
					switch (effect.HitType)
					{
					case SkillHitType.Jia:
						hero.PowerAttr.AddPower((int)value, effect.PiaoXue);
						break;
					case SkillHitType.JiaBfb:
					{
						// The percentage is taken of PowerAttr.Power.
						int powerMax = hero.PowerAttr.Power;
						int amount = (int)(powerMax * value);
						hero.PowerAttr.AddPower(amount, effect.PiaoXue);
						break;
					}
					case SkillHitType.Jian:
						hero.PowerAttr.ReducePower((int)value, true);
						break;
					case SkillHitType.JianBfb:
					{
						int powerMax = hero.PowerAttr.Power;
						int amount = (int)(powerMax * value);
						hero.PowerAttr.ReducePower(amount, true);
						break;
					}
					}
				}
				return;
			}
			case SkillDVType.hpmap:
				aAttr = target.MaxHP;
				break;
			case SkillDVType.wugong:
				aAttr = target.Wugong;
				break;
			case SkillDVType.wufang:
				aAttr = target.Wufang;
				break;
			case SkillDVType.fyl:
				aAttr = target.AddFYL;
				break;
			case SkillDVType.nu:
				aAttr = target.Nu;
				break;
			case SkillDVType.bsjgl:
				aAttr = target.AddBSGL;
				break;
			case SkillDVType.speed:
				aAttr = target.Speed;
				break;
			case SkillDVType.fagong:
				aAttr = target.Fagong;
				break;
			case SkillDVType.fafang:
				aAttr = target.Fafang;
				break;
			case SkillDVType.nenglianghuifu:
			{
				Debug.Log("<color=#FAd0e9>英雄-----------------------" + caster.DataID + "-----Add-----" + target.DataID + ">>>>>>>>>>>>>>>>>>>>" + value + "</color>");
				short maxNengliangHuifu = MonoEX.Singleton<SData_FightKeyValue>.Single.MaxNengliangHuifu;
				value = ((value <= maxNengliangHuifu) ? value : maxNengliangHuifu);
				aAttr = target.NengliangHuifu;
				break;
			}
			case SkillDVType.hphuifu:
				aAttr = target.HPHuifu;
				break;
			case SkillDVType.tipo:
				aAttr = target.Tipo;
				break;
			case SkillDVType.wuli:
				aAttr = target.Wuli;
				break;
			case SkillDVType.zhili:
				aAttr = target.Zhili;
				break;
			case SkillDVType.tongshuai:
				aAttr = target.Tongshuai;
				break;
			default:
				return;
			}
			// Reverting applies the opposite sign. The Jian cases negate again, so reverting Jian
			// 10 calls JiaAddV(10) and restores the attribute.
			if (!isAdd)
			{
				value = -value;
			}
			float oldValue = aAttr.ToFloat();
			switch (effect.HitType)
			{
			case SkillHitType.Jia:
				aAttr.JiaAddV(value);
				break;
			case SkillHitType.JiaBfb:
				aAttr.JiaAddBFB(value);
				break;
			case SkillHitType.Jian:
				aAttr.JiaAddV(-value);
				break;
			case SkillHitType.JianBfb:
				aAttr.JiaAddBFB(-value);
				break;
			}
			// Listeners are notified after every attribute edit that reaches this point, whether
			// it is applied or reverted.
			target.OnAttrChanged();
			if (aAttr == target.MaxHP)
			{
				// Current HP is adjusted after a max-HP change. An increase heals by the
				// difference. A decrease cuts current HP down to the new max, so 900 HP with a max
				// dropping to 800 loses 100, while 700 HP loses 0.
				float newValue = aAttr.ToFloat();
				float diff = newValue - oldValue;
				if (diff > 0f)
				{
					target.Add_HP(caster, (int)diff, false, false);
				}
				else
				{
					int hpLoss = (target.CurrHP > newValue) ? target.CurrHP - (int)newValue : 0;
					target.Lost_HP(hpLoss, caster, DieEffect.Putong, false, PiaoXueType.None, 0);
				}
			}
		}

		/// <summary>
		/// Damage is picked by caster and target kind: magic for Zhili effects, physical otherwise.
		/// Hero casters use the per-unit attack helpers and soldier casters use their square's army
		/// helpers. Any other caster does nothing.
		/// </summary>
		private static void ApplyHit(AI_FightUnit caster, AI_FightUnit target, Skill skill, SkillEffect effect, int level, DieEffect dieEffect, byte factor)
		{
			if (AI_Hero.As(caster) != null)
			{
				if (target.UnitType == UnitType.Soldiers)
				{
					// Damage to a soldier is computed against its square's defence rates, not the
					// soldier's own.
					int damage = (effect.EffectType == SkillEffectType.Zhili) ? CalcMagicDamageToArmy(caster, effect, level, (target as AI_Soldier).OwnerArmySquare) : CalcPhysicalDamageToArmy(caster, effect, level, (target as AI_Soldier).OwnerArmySquare);
					if (damage > 0)
					{
						// For hero casters, every skill type except General passes true as the
						// fourth Lost_HP argument.
						target.Lost_HP(damage, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					}
				}
				else if (target.UnitType == UnitType.Hero)
				{
					int heroDamage;
					int soldierDamage;
					if (effect.EffectType == SkillEffectType.Zhili)
					{
						CalcMagicDamageToHero(caster, effect, level, target as AI_Hero, out heroDamage, out soldierDamage);
					}
					else
					{
						CalcPhysicalDamageToHero(caster, effect, level, target as AI_Hero, out heroDamage, out soldierDamage);
					}
					if (heroDamage > 0)
					{
						target.Lost_HP(heroDamage, caster, dieEffect, skill.SkillType != SkillType.General, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					}
					if (soldierDamage > 0)
					{
						(target as AI_Hero).OwnerArmySquare.DistributeSoldierDamage(soldierDamage, caster);
					}
				}
			}
			else if (caster.UnitType == UnitType.Soldiers)
			{
				if (target.UnitType == UnitType.Soldiers)
				{
					int damage2 = (effect.EffectType == SkillEffectType.Zhili) ? CalcArmyMagicDamageToArmy((caster as AI_Soldier).OwnerArmySquare, effect, level, (target as AI_Soldier).OwnerArmySquare) : CalcArmyPhysicalDamageToArmy((caster as AI_Soldier).OwnerArmySquare, effect, level, (target as AI_Soldier).OwnerArmySquare);
					if (damage2 > 0)
					{
						// Soldier casters always pass false for the fourth Lost_HP argument.
						target.Lost_HP(damage2, caster, dieEffect, false, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					}
				}
				else if (target.UnitType == UnitType.Hero)
				{
					int heroDamage2;
					int soldierDamage2;
					if (effect.EffectType == SkillEffectType.Zhili)
					{
						CalcArmyMagicDamageToHero((caster as AI_Soldier).OwnerArmySquare, effect, level, target as AI_Hero, out heroDamage2, out soldierDamage2);
					}
					else
					{
						CalcArmyPhysicalDamageToHero((caster as AI_Soldier).OwnerArmySquare, effect, level, target as AI_Hero, out heroDamage2, out soldierDamage2);
					}
					if (heroDamage2 > 0)
					{
						target.Lost_HP(heroDamage2, caster, dieEffect, false, AI_FightUnit.GeneratePiaoxueType(skill, effect), factor);
					}
					if (soldierDamage2 > 0)
					{
						(target as AI_Hero).OwnerArmySquare.DistributeSoldierDamage(soldierDamage2, caster);
					}
				}
			}
		}
	}
}
