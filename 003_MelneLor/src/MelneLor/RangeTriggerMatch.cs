/*
 * Chooses which battle units a skill's range trigger applies to. SelectTarget handles ranking
 * triggers, which pick at most one unit from a square list, and returns null for every other
 * trigger. MatchesTrigger then tests a single candidate against side, self and per-hero
 * conditions. IsTarget joins the two: if a ranking pick exists, only that unit matches, and
 * otherwise MatchesTrigger decides. CollectTargetsFrom and CollectTargets fill a caller-supplied
 * list, with CollectTargets able to narrow the result of one trigger by a second trigger. Apart
 * from that list, the only shared inputs are the caster's battlefield square list and its random
 * generator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MelneLor
{
	/// <summary>
	/// All members are static and the class holds no fields, so calls do not depend on each other's
	/// order and carry no state between them.
	/// </summary>
	public class RangeTriggerMatch
	{
		/// <summary>
		/// Picks at most one unit from the squares by a ranking rule, or returns null when the
		/// trigger is not a ranking rule so callers fall back to MatchesTrigger. Every ranking case
		/// uses the same filter: the square's side must equal targetFlag, its hero must exist and
		/// not be flagged IsDead, the caster's own square counts only when includeSelf is set, and
		/// HasLivingUnits must pass for heroOrArmy. nameIds and hpRatio are not read here.
		/// </summary>
		private static AI_FightUnit SelectTarget(List<ArmySquare> squares, AI_FightUnit caster, bool sameSide, RangeTriggerEnum trigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy)
		{
			// This is compared by reference against each square below, so the caster is excluded
			// by its square rather than by the unit itself.
			ArmySquare selfSquare = caster.OwnerArmySquare;
			// When sameSide is false, the flag is mapped through AIExtension.GetOpponentFlag to get the other
			// side. When it is true, the caster's own flag is used.
			ArmyFlag targetFlag = (!sameSide) ? AIExtension.GetOpponentFlag(caster.Flag) : caster.Flag;
			// Each ranking trigger returns from inside its own case. Any trigger not listed here
			// leaves the switch and reaches the final return null.
			switch (trigger)
			{
			// Random is the only case that gathers every passing unit before choosing. The others
			// keep just a running best.
			case RangeTriggerEnum.Random:
			{
				// The list comes from PrivaLix.Create and is cleared before use, so entries
				// left from an earlier use never become candidates.
				List<AI_FightUnit> candidates = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
				candidates.Clear();
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						candidates.Add((AI_FightUnit)square.Hero);
					}
				}
				// With no candidates this returns null, and the caller then runs MatchesTrigger.
				// Random is not one of its cases, so it reaches the default and matches nothing.
				if (candidates.Count <= 0)
				{
					return null;
				}
				// The index comes from the battlefield's RandomInt, so each call to SelectTarget
				// can roll a different unit, including repeated calls made for the same skill.
				return candidates[caster.OwnerBattlefield.RandomInt(0, candidates.Count - 1)];
			}
			case RangeTriggerEnum.CurrHeroOrMinDistance:
			{
				// The current enemy is used directly only when IsEnemyValid is set and that enemy's
				// UnitType is Hero. It then skips the side, self and living checks the nearest
				// search applies. In every other case this behaves like MinDistance.
				bool hasCenterEnemy = caster.IsEnemyValid && caster.Enemy.UnitType == UnitType.Hero;
				AI_FightUnit best;
				if (hasCenterEnemy)
				{
					best = caster.Enemy;
				}
				else
				{
					// FindNearest ignores includeSelf, so this branch never returns the caster's
					// own square, even when includeSelf is true.
					best = RangeTriggerMatch.FindNearest(caster, squares, targetFlag, heroOrArmy);
				}
				return best;
			}
			case RangeTriggerEnum.MinDistance:
				// A null result here, meaning no square passes the filter, also ends in
				// MatchesTrigger, where MinDistance reaches the default and matches nothing.
				return RangeTriggerMatch.FindNearest(caster, squares, targetFlag, heroOrArmy);
			case RangeTriggerEnum.MostCurrHPV:
			{
				// Most cases start from 0 and use a strict greater-than. For example, with CurrHP
				// values 120, 300 and 300, the first 300 is kept and the later tie is ignored. If
				// every passing unit has 0 or less, best stays null.
				int bestValue = 0;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.CurrHP > bestValue)
						{
							bestValue = square.Hero.CurrHP;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastCurrHPV:
			{
				// Least cases start from a large seed and use a strict less-than. A value at or
				// above the seed can never be chosen, and on a tie the earliest square wins. For
				// example, CurrHP values 40, 10 and 10 pick the first 10.
				int bestValue = 99999999;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.CurrHP < bestValue)
						{
							bestValue = square.Hero.CurrHP;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostCurrHPBFB:
			{
				// Only a ratio above 0 can replace the seed, so a unit at 0 HP is never picked
				// here.
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						// The ratio is computed in float. For example, CurrHP 150 with FinalMaxHP
						// 300 gives 0.5. If FinalMaxHP is 0, float division does not throw, and
						// 0/0 gives NaN, which fails every comparison, so that unit is never
						// chosen.
						float value = (float)square.Hero.CurrHP / (float)square.Hero.FinalMaxHP;
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastCurrHPBFB:
			{
				// The seed is 99, so any ratio below 99 can win. For example, ratios 0.8, 0.25 and
				// 0.25 pick the first 0.25.
				float bestValue = 99f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = (float)square.Hero.CurrHP / (float)square.Hero.FinalMaxHP;
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// This ranks by FinalMaxHP rather than current HP, so a badly hurt unit with a large
			// maximum can still win.
			case RangeTriggerEnum.MostMaxHP:
			{
				int bestValue = 0;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.FinalMaxHP > bestValue)
						{
							bestValue = square.Hero.FinalMaxHP;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastMaxHP:
			{
				int bestValue = 99999999;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.FinalMaxHP < bestValue)
						{
							bestValue = square.Hero.FinalMaxHP;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// Power is read through PowerAttr, not directly from the hero.
			case RangeTriggerEnum.MostPower:
			{
				int bestValue = 0;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.PowerAttr.Power > bestValue)
						{
							bestValue = square.Hero.PowerAttr.Power;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastPower:
			{
				int bestValue = 99999999;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.PowerAttr.Power < bestValue)
						{
							bestValue = square.Hero.PowerAttr.Power;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// The stat is converted with ToFloat before comparing, so every float-based case
			// compares plain floats against a float seed.
			case RangeTriggerEnum.MostFagong:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Fagong.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastFagong:
			{
				// The seed 1E+08f is the limit. A unit whose converted stat is 1E+08 or more is
				// never picked as least.
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Fagong.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostFafang:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Fafang.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastFafang:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Fafang.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostTipo:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Tipo.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastTipo:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Tipo.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostWuli:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Wuli.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastWuli:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Wuli.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostZhili:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Zhili.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastZhili:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Zhili.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostTongshuai:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Tongshuai.ToFloat();
						if (value > bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastTongshuai:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						float value = square.Hero.Tongshuai.ToFloat();
						if (value < bestValue)
						{
							bestValue = value;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostWugong:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						// Wugong is converted once for the comparison and again for the stored
						// best. The other float cases convert once into a local.
						if (square.Hero.Wugong.ToFloat() > bestValue)
						{
							bestValue = square.Hero.Wugong.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastWugong:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Wugong.ToFloat() < bestValue)
						{
							bestValue = square.Hero.Wugong.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// The MostTili case ranks by Wufang, read through ToFloat.
			case RangeTriggerEnum.MostTili:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Wufang.ToFloat() > bestValue)
						{
							bestValue = square.Hero.Wufang.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// The LeastTili case also ranks by Wufang, with the same 1E+08f seed as the other
			// float Least cases.
			case RangeTriggerEnum.LeastTili:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Wufang.ToFloat() < bestValue)
						{
							bestValue = square.Hero.Wufang.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// The Nu value is read and converted twice, once to compare and once to store, like
			// the Wugong cases.
			case RangeTriggerEnum.MostNu:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Nu.ToFloat() > bestValue)
						{
							bestValue = square.Hero.Nu.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastNu:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Nu.ToFloat() < bestValue)
						{
							bestValue = square.Hero.Nu.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			// Speed follows the same pattern, with a 0 seed and a strict greater-than.
			case RangeTriggerEnum.MostSpeed:
			{
				float bestValue = 0f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Speed.ToFloat() > bestValue)
						{
							bestValue = square.Hero.Speed.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastSpeed:
			{
				float bestValue = 1E+08f;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.Hero.Speed.ToFloat() < bestValue)
						{
							bestValue = square.Hero.Speed.ToFloat();
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.MostSoldiers:
			{
				// The soldier count here is the square's InitUnitCount, not a stat on the hero.
				int bestValue = 0;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.InitUnitCount > bestValue)
						{
							// The value stored is the square's count, but the unit returned is the
							// square's hero.
							bestValue = square.InitUnitCount;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			case RangeTriggerEnum.LeastSoldiers:
			{
				// The seed here is 99999, not 99999999, so a square with 99999 or more soldiers is
				// never picked. A square with 0 soldiers can win when HasLivingUnits passes on the
				// hero alone. For example, under Hero mode, counts 30, 0 and 12 pick the 0 square.
				int bestValue = 99999;
				AI_FightUnit best = null;
				int count = squares.Count;
				for (int i = 0; i < count; i++)
				{
					ArmySquare square = squares[i];
					if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && (includeSelf || square != selfSquare) && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
					{
						if (square.InitUnitCount < bestValue)
						{
							bestValue = square.InitUnitCount;
							best = square.Hero;
						}
					}
				}
				return best;
			}
			}
			// A null here signals a per-candidate trigger, not a failed search. Callers cannot
			// tell it apart from a ranking trigger that found no candidate.
			return null;
		}

		/// <summary>
		/// Returns the closest matching unit by AIExtension.Distance over the X and Z
		/// coordinates of OwnerGrid. It has no includeSelf parameter and always skips the caster's own
		/// square. On equal distances, the earlier square wins.
		/// </summary>
		private static AI_FightUnit FindNearest(AI_FightUnit caster, List<ArmySquare> squares, ArmyFlag targetFlag, HeroOrArmyEnum heroOrArmy)
		{
			ArmySquare selfSquare = caster.OwnerArmySquare;
			// Distance is measured from the caster's own grid cell, not from its square.
			FightGrid casterPos = caster.OwnerGrid;
			// Units at distance 1E+08 or more are never reached. For example, distances 5, 3 and 3
			// keep the first 3.
			float minDistance = 1E+08f;
			AI_FightUnit nearest = null;
			int count = squares.Count;
			for (int i = 0; i < count; i++)
			{
				ArmySquare square = squares[i];
				if (square.flag == targetFlag && square.Hero != null && !square.Hero.IsDead && square != selfSquare && RangeTriggerMatch.HasLivingUnits(heroOrArmy, square.Hero))
				{
					FightGrid targetPos = square.Hero.OwnerGrid;
					// Only the X and Z grid coordinates are passed, so any other axis of the grid
					// has no effect on the ranking.
					float distance = AIExtension.Distance(casterPos.X, casterPos.Z, targetPos.X, targetPos.Z);
					if (distance < minDistance)
					{
						minDistance = distance;
						nearest = square.Hero;
					}
				}
			}
			return nearest;
		}

		/// <summary>
		/// Checks the unit's own square, OwnerArmySquare, not the unit itself. Hero mode needs the square's
		/// hero to be live. Soldiers mode needs at least one soldier. Any other mode accepts
		/// either.
		/// </summary>
		private static bool HasLivingUnits(HeroOrArmyEnum heroOrArmy, AI_FightUnit unit)
		{
			// The unit is used only to reach its square. Every check reads the square's hero or
			// the square's InitUnitCount.
			bool isHero = heroOrArmy == HeroOrArmyEnum.Hero;
			bool result;
			if (isHero)
			{
				// Hero is dereferenced without a null check. Every caller shown has already
				// checked Hero on the same square, which keeps this from throwing.
				result = !unit.OwnerArmySquare.Hero.IsDead;
			}
			else
			{
				bool isSoldiers = heroOrArmy == HeroOrArmyEnum.Soldiers;
				if (isSoldiers)
				{
					// A square with 0 soldiers fails in Soldiers mode, even when its hero is
					// alive.
					result = (unit.OwnerArmySquare.InitUnitCount > 0);
				}
				else
				{
					// In this mode the square passes if either part is present. For example, a
					// dead hero with 5 soldiers passes, and a live hero with 0 soldiers also
					// passes.
					result = ((unit.OwnerArmySquare.Hero != null && !unit.OwnerArmySquare.Hero.IsDead) || unit.OwnerArmySquare.InitUnitCount > 0);
				}
			}
			return result;
		}

		/// <summary>
		/// Decides whether one candidate matches a per-candidate trigger. It works in two stages:
		/// side and self are filtered first, and then the trigger is tested. The first switch
		/// handles triggers judged from the units themselves. The second switch handles triggers
		/// judged from the hero of the candidate's square. It does not check IsDead itself.
		/// </summary>
		private static bool MatchesTrigger(AI_FightUnit caster, AI_FightUnit candidate, bool sameSide, RangeTriggerEnum trigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy, bool checkAll)
		{
			ArmyFlag targetFlag = sameSide ? caster.Flag : AIExtension.GetOpponentFlag(caster.Flag);
			// Self is decided by comparing squares, so any unit sharing the caster's square (OwnerArmySquare)
			// counts as the caster.
			bool excluded = candidate.Flag != targetFlag || (!includeSelf && caster.OwnerArmySquare == candidate.OwnerArmySquare);
			if (excluded)
			{
				return false;
			}
			switch (trigger)
			{
			// None and All return true for any candidate that passed the side and self filter.
			case RangeTriggerEnum.None:
				return true;
			case RangeTriggerEnum.CurrEnemy:
			{
				bool hasEnemy = caster.IsEnemyValid;
				if (!hasEnemy)
				{
					return false;
				}
				// Without a current enemy (IsEnemyValid false), nothing matches, not even a candidate on
				// the right side.
				return caster.Enemy == candidate;
			}
			// With includeSelf false and an ordinary caster, the caster's own square was already
			// excluded above, so Onlyme returns false.
			case RangeTriggerEnum.Onlyme:
			{
				// When the caster is an InspireBox, Onlyme matches the unit in its Target instead of
				// the caster itself.
				InspireBox owner = caster as InspireBox;
				if (owner == null)
				{
					return candidate == caster;
				}
				return candidate == owner.Target;
			}
			case RangeTriggerEnum.All:
				return true;
			}
			// From here on, the candidate is judged by the hero of its square, so every unit in a
			// square gets the same answer. A candidate whose square has no hero matches none of
			// the triggers below.
			AI_Hero hero = candidate.OwnerArmySquare.Hero;
			if (hero == null)
			{
				return false;
			}
			switch (trigger)
			{
			// A null nameIds gives false. An empty array also gives false, because the loop never
			// runs.
			case RangeTriggerEnum.MingziID:
			{
				if (nameIds == null)
				{
					return false;
				}
				int count = nameIds.Length;
				for (int i = 0; i < count; i++)
				{
					if (nameIds[i] == hero.Data.MingziID)
					{
						return true;
					}
				}
				return false;
			}
			case RangeTriggerEnum.Man:
				return hero.Data.Sex == Sex.Man;
			case RangeTriggerEnum.Woman:
				return hero.Data.Sex == Sex.Woman;
			case RangeTriggerEnum.Wei:
				return hero.Data.HeroZhenying == HeroZhenyingEnum.Wei;
			case RangeTriggerEnum.Shu:
				return hero.Data.HeroZhenying == HeroZhenyingEnum.Shu;
			case RangeTriggerEnum.Wu:
				return hero.Data.HeroZhenying == HeroZhenyingEnum.Wu;
			case RangeTriggerEnum.Qunxiong:
				return hero.Data.HeroZhenying == HeroZhenyingEnum.Qunxiong;
			// The Dai cases and FashuBing read the soldier type from the square's Args, not from
			// the hero's data.
			case RangeTriggerEnum.DaiDao:
				return hero.OwnerArmySquare.Args.Type == SoldierType.Dao;
			case RangeTriggerEnum.DaiQiang:
				return hero.OwnerArmySquare.Args.Type == SoldierType.Qiang;
			case RangeTriggerEnum.DaiQi:
				return hero.OwnerArmySquare.Args.Type == SoldierType.Qi;
			case RangeTriggerEnum.DaiGong:
				return hero.OwnerArmySquare.Args.Type == SoldierType.Gong;
			case RangeTriggerEnum.SoldiersNUMComplete:
				// True only when the current soldier count equals soldiersCount from the square's
				// Soldier_OrigData, so a square that has lost even one soldier fails.
				return hero.OwnerArmySquare.InitUnitCount == hero.OwnerArmySquare.Soldier_OrigData.soldiersCount;
			case RangeTriggerEnum.SoldiersNUMZero:
				// This passes only when InitUnitCount is exactly 0. The hero can still be alive,
				// since this method does not check it.
				return hero.OwnerArmySquare.InitUnitCount == 0;
			case RangeTriggerEnum.Mou:
				return hero.Data.Type == HeroType.Moushi;
			case RangeTriggerEnum.FashuBing:
				return hero.OwnerArmySquare.Args.Type == SoldierType.Fa;
			// The combined type cases are plain ORs of the single-type checks. For example,
			// MengOrMou accepts a Meng or a Moushi hero and rejects a Yong.
			case RangeTriggerEnum.MengOrMou:
				return hero.Data.Type == HeroType.Moushi || hero.Data.Type == HeroType.Meng;
			case RangeTriggerEnum.YongOrMou:
				return hero.Data.Type == HeroType.Moushi || hero.Data.Type == HeroType.Yong;
			case RangeTriggerEnum.GongOrMou:
				return hero.Data.Type == HeroType.Moushi || hero.Data.Type == HeroType.Gong;
			case RangeTriggerEnum.Meng:
				return hero.Data.Type == HeroType.Meng;
			case RangeTriggerEnum.Yong:
				return hero.Data.Type == HeroType.Yong;
			case RangeTriggerEnum.Gong:
				return hero.Data.Type == HeroType.Gong;
			case RangeTriggerEnum.MengOrYong:
				return hero.Data.Type == HeroType.Meng || hero.Data.Type == HeroType.Yong;
			case RangeTriggerEnum.MengOrGong:
				return hero.Data.Type == HeroType.Meng || hero.Data.Type == HeroType.Gong;
			case RangeTriggerEnum.YongOrGong:
				return hero.Data.Type == HeroType.Yong || hero.Data.Type == HeroType.Gong;
			// Both HP comparisons are strict. For example, CurrHP 30 of FinalMaxHP 100 gives 0.3,
			// and with hpRatio 0.3, HPLess and HPGreater both return false.
			case RangeTriggerEnum.HPLess:
			{
				float ratio = (float)hero.CurrHP / (float)hero.FinalMaxHP;
				return ratio < hpRatio;
			}
			case RangeTriggerEnum.HPGreater:
			{
				float ratio = (float)hero.CurrHP / (float)hero.FinalMaxHP;
				return ratio > hpRatio;
			}
			case RangeTriggerEnum.NegativeState:
				// HasControlState is called with no argument. The other status cases below each test one
				// SkillEffectBOOLST flag through HasState.
				return hero.EffectBuffManage.HasControlState();
			case RangeTriggerEnum.FengJi:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Fengji);
			case RangeTriggerEnum.DingShen:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Dingshen);
			case RangeTriggerEnum.Yun:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Yun);
			case RangeTriggerEnum.Zhongdu:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Zhongdu);
			case RangeTriggerEnum.Bianxing:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Bianxing);
			// LostEquip is tested through the Jiaoxie state flag.
			case RangeTriggerEnum.LostEquip:
				return hero.EffectBuffManage.HasState(SkillEffectBOOLST.Jiaoxie);
			// Qixi returns false just like the default, so it and any trigger not listed match no
			// candidate.
			case RangeTriggerEnum.Qixi:
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Tests one candidate. SelectTarget runs again on every call over the battle's full list,
		/// so checking n candidates repeats the whole ranking scan n times. For Random, each call
		/// rolls again.
		/// </summary>
		public static bool IsTarget(AI_FightUnit caster, AI_FightUnit candidate, bool sameSide, RangeTriggerEnum trigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy, bool checkAll)
		{
			AI_FightUnit target = RangeTriggerMatch.SelectTarget(caster.OwnerBattlefield.m_ArmySquareList, caster, sameSide, trigger, includeSelf, nameIds, hpRatio, heroOrArmy);
			bool result;
			if (target != null)
			{
				// Once a ranking pick exists, only reference equality with it matters. The side,
				// self and trigger tests in MatchesTrigger are not run for the candidate.
				result = (target == candidate);
			}
			else
			{
				result = RangeTriggerMatch.MatchesTrigger(caster, candidate, sameSide, trigger, includeSelf, nameIds, hpRatio, heroOrArmy, checkAll);
			}
			return result;
		}

		/// <summary>
		/// Collects targets from the battle's full square list, m_ArmySquareList on OwnerBattlefield.
		/// </summary>
		public static void CollectTargetsFromAll(AI_FightUnit caster, bool sameSide, RangeTriggerEnum trigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy, List<AI_FightUnit> results)
		{
			// Passes the same list that IsTarget ranks against, so the two ranking passes here
			// agree on which squares exist.
			RangeTriggerMatch.CollectTargetsFrom(caster.OwnerBattlefield.m_ArmySquareList, caster, sameSide, trigger, includeSelf, nameIds, hpRatio, heroOrArmy, results);
		}

		public static void CollectTargetsFrom(List<ArmySquare> squares, AI_FightUnit caster, bool sameSide, RangeTriggerEnum trigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy, List<AI_FightUnit> results)
		{
			// Ranking runs on the squares passed in. This can differ from the full list that
			// IsTarget uses later in the loop.
			AI_FightUnit target = RangeTriggerMatch.SelectTarget(squares, caster, sameSide, trigger, includeSelf, nameIds, hpRatio, heroOrArmy);
			if (target != null)
			{
				// results is only appended to and never cleared. A ranking pick adds exactly one
				// unit, and the other squares are not visited.
				results.Add(target);
			}
			else
			{
				// When CurrEnemy has an enemy whose square is in squares, that enemy is added
				// directly. It does not have to be on the requested side.
				bool useCurrentEnemy = trigger == RangeTriggerEnum.CurrEnemy && caster.IsEnemyValid && squares.Contains(caster.Enemy.OwnerArmySquare);
				if (useCurrentEnemy)
				{
					results.Add(caster.Enemy);
				}
				else
				{
					// Reached for per-candidate triggers, for CurrEnemy without a usable enemy,
					// and for ranking triggers that found nothing in squares.
					int count = squares.Count;
					for (int i = 0; i < count; i++)
					{
						ArmySquare square = squares[i];
						// The skip reads IsDead on the square, while the other checks in this file
						// read IsDead on the square's hero.
						bool skip = square.Hero == null || square.IsDead;
						if (skip)
						{
							continue;
						}
						// IsTarget runs SelectTarget on the battle's full list, not on squares.
						// For a Random trigger with candidates in the full list, only that one
						// re-rolled unit can match here. When squares holds fewer squares than the
						// full list, as in CollectTargets, a pick from the full list can also miss squares
						// entirely, leaving nothing to add.
						if (RangeTriggerMatch.IsTarget(caster, square.Hero, sameSide, trigger, includeSelf, nameIds, hpRatio, heroOrArmy, true))
						{
							// Each square adds at most its hero, so soldiers are never added one
							// by one, and a square listed twice in squares adds its hero twice.
							results.Add((AI_FightUnit)square.Hero);
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends targets for one trigger, or for two triggers applied in turn. A secondTrigger of
		/// None means a single pass over the full battle list. Otherwise the second trigger filters
		/// the squares produced by the first, and only the second pass writes to results.
		/// </summary>
		public static void CollectTargets(AI_FightUnit caster, bool sameSide, RangeTriggerEnum firstTrigger, RangeTriggerEnum secondTrigger, bool includeSelf, int[] nameIds, float hpRatio, HeroOrArmyEnum heroOrArmy, List<AI_FightUnit> results)
		{
			bool singlePass = secondTrigger == RangeTriggerEnum.None;
			if (singlePass)
			{
				RangeTriggerMatch.CollectTargetsFromAll(caster, sameSide, firstTrigger, includeSelf, nameIds, hpRatio, heroOrArmy, results);
			}
			else
			{
				// The first pass goes into a separate list, so results receives nothing from it
				// directly.
				List<AI_FightUnit> firstResults = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
				firstResults.Clear();
				// If the first trigger is a ranking one, this holds at most one unit, so the
				// second pass sees at most one square.
				RangeTriggerMatch.CollectTargetsFromAll(caster, sameSide, firstTrigger, includeSelf, nameIds, hpRatio, heroOrArmy, firstResults);
				List<ArmySquare> tmpSquares = PrivaLix.Create<List<ArmySquare>>(new List<ArmySquare>());
				tmpSquares.Clear();
				// The second pass works on squares, so each first-pass unit is reduced to its
				// square (OwnerArmySquare). Units that share a square add that square more than once.
				firstResults.ForEach(delegate(AI_FightUnit u)
				{
					tmpSquares.Add(u.OwnerArmySquare);
				});
				// This reaches IsTarget, which ranks against the battle's full square list and not
				// just tmpSquares. A single-target second trigger therefore adds a unit only if
				// the unit picked from the full list is also in the narrowed set.
				RangeTriggerMatch.CollectTargetsFrom(tmpSquares, caster, sameSide, secondTrigger, includeSelf, nameIds, hpRatio, heroOrArmy, results);
			}
		}

		/// <summary>
		/// The constructor is parameterless and empty. No member of the class needs an instance.
		/// </summary>
		public RangeTriggerMatch()
		{
		}
	}
}
