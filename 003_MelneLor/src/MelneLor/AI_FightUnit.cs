using System;
using System.Collections.Generic;
using UnityEngine;

namespace MelneLor
{
	public abstract class AI_FightUnit : AI_Object
	{
		public bool F2397141;

		protected bool F7226;

		public HeroST F2437226;

		public float F2447226;

		public float F7227;

		public float F7141 = 1f;

		private FightGrid currentGrid;

		private float moveStartTime;

		private float moveDuration;

		private AI_FightUnit targetUnit;

		public ArmySquare F7206;

		private AI_FightUnit firstFollower;

		private AI_FightUnit secondFollower;

		/// <summary>
		/// The HP store starts at 100 and is overwritten through P128360E. Reads and writes go only
		/// through ME518 and ME517.
		/// </summary>
		private ByteValue hpStore = new ByteValue(100);

		public bool F2547206 = false;

		protected FightGrid F71FF;

		public bool F25671FF = false;

		protected AI_FightUnit F25871FF;

		public bool F25771FF = true;

		public abstract float P9154
		{
			get;
		}

		protected abstract void OnDie(AI_FightUnit killer, float time);

		public abstract ActionRestriction P9134
		{
			get;
		}

		protected abstract void PlayExplodedDieEffect(AI_FightUnit killer);

		protected abstract void PlayEscapeEffect(float time, float speed);

		protected abstract void PlayCommonDieEffect(AI_FightUnit killer);

		protected abstract void PlayFlyDieEffect(AI_FightUnit killer, byte flyPower);

		public abstract AI_FightUnit FindEnemy(bool option);

		public abstract AI_Battlefield P9114
		{
			get;
		}

		public abstract int P9491FC
		{
			get;
		}

		public abstract void DoAI();

		public abstract void Wait(float seconds);

		public abstract ArmyFlag P9591DC
		{
			get;
		}

		public abstract UnitType P9691B2
		{
			get;
		}

		public abstract int P979192
		{
			get;
		}

		public abstract float P989276
		{
			get;
		}

		public abstract int P999256
		{
			get;
		}

		public abstract int P364D
		{
			get;
		}

		public abstract float P101364D
		{
			get;
		}

		public abstract void HitMe(AI_FightUnit attacker);

		public abstract void PlayHitAction(string action, float dirX, float dirZ);

		public abstract void SwapJinYuan(bool restore);

		public abstract Skill[] P102364D
		{
			get;
		}

		public abstract Skill[] P103364D
		{
			get;
		}

		public abstract Skill P104364D
		{
			get;
		}

		public abstract short P105364D
		{
			get;
		}

		public abstract string[] P364A
		{
			get;
		}

		public abstract short[] P107364A
		{
			get;
		}

		public abstract void MountActor(float time, DrawActorBase actor);

		public abstract short P108364A
		{
			get;
		}

		public abstract int P109364A
		{
			get;
		}

		public abstract FightAttr P362B
		{
			get;
		}

		public abstract FightAttr P111362B
		{
			get;
		}

		public abstract FightAttr P112362B
		{
			get;
		}

		public abstract FightAttr P113362B
		{
			get;
		}

		public abstract FightAttr P114362B
		{
			get;
		}

		public abstract I_AAttr P115362B
		{
			get;
		}

		public abstract I_AAttr P362A
		{
			get;
		}

		public abstract I_AAttr P117362A
		{
			get;
		}

		public abstract I_AAttr P118362A
		{
			get;
		}

		public abstract I_AAttr P119362A
		{
			get;
		}

		public abstract I_AAttr P360D
		{
			get;
		}

		public abstract FightAttr P121360D
		{
			get;
		}

		public abstract FightAttr P122360D
		{
			get;
		}

		public abstract RateAttr P123360D
		{
			get;
		}

		public abstract RateAttr P124360D
		{
			get;
		}

		public abstract int P125360D
		{
			get;
		}

		public abstract int P360E
		{
			get;
		}

		public abstract EffectBuffManager P127360E
		{
			get;
		}

		protected List<CachedSkill> F2417226 = PrivaLix.Create<List<CachedSkill>>(new List<CachedSkill>());

		private List<KeyValuePair<int, short>> extraSkillWeights = PrivaLix.Create<List<KeyValuePair<int, short>>>(new List<KeyValuePair<int, short>>());

		public static PiaoXueType MD874(Skill skill, SkillEffect effect)
		{
			// Floating text type: 1 for General skills, 2 for any other skill type, and None when
			// the effect has no PiaoXue.
			if (!effect.PiaoXue)
			{
				return PiaoXueType.None;
			}
			return (PiaoXueType)((skill.SkillType != SkillType.General) ? 2 : 1);
		}

		public virtual void Lost_HP(int damage, AI_FightUnit attacker, DieEffect dieEffect, bool option, PiaoXueType piaoXue, byte flyPower)
		{
			// Damage is ignored once the unit is dead or once FightST reaches 10. This keeps a
			// unit from dying twice.
			if (P91B2 || (int)P9114.FightST >= 10)
			{
				return;
			}
			if (attacker != null)
			{
				AI_Hero hero = AI_Hero.As(attacker);
				if (hero != null)
				{
					// Hit statistics are capped at the HP the target still has. With 30 HP left
					// and 50 damage, only 30 is counted.
					int hits = System.Math.Min(P128360E, damage);
					hero.AddHitCount(hits);
					// Hero-hit statistics count only when the victim is a Hero and the attacker's
					// P125360D differs from the victim's.
					if (attacker.P125360D != P125360D && P9691B2 == UnitType.Hero)
					{
						hero.AddHeroHits(hits);
					}
				}
			}
			P128360E -= damage;
			// HP is clamped at zero so that overkill never leaves a negative value.
			if (P128360E < 0)
			{
				P128360E = 0;
			}
			if (P91B2)
			{
				// The death time comes from the attacker's battlefield, or from this unit's own
				// when there is no attacker.
				float totalLostTime = (attacker != null ? attacker : this).P9114.TotalLostTime;
				// Death bookkeeping runs before the die effect and before OnUnityDie, so followers
				// are released and OnDie runs first.
				HandleDeath(attacker, totalLostTime);
				switch (dieEffect)
				{
				case DieEffect.Putong:
					PlayCommonDieEffect(attacker);
					break;
				case DieEffect.Taopao:
					PlayEscapeEffect(totalLostTime, 1f);
					break;
				case DieEffect.Baozha:
					PlayExplodedDieEffect(attacker);
					break;
				// Any DieEffect not listed plays the fly death with the given flyPower.
				default:
					PlayFlyDieEffect(attacker, flyPower);
					break;
				}
				P9114.OnUnityDie(this);
			}
		}

		public virtual void Add_HP(AI_FightUnit healer, int amount, bool option, bool countStats = true)
		{
			// Dead units cannot be healed.
			if (!P91B2)
			{
				int maxHp = P999256;
				if (ownerBattlefield.GetFightParameter().fightType == FightType.Kuafu)
				{
					Debug.Log((object)("-------------------xianzhibaifenbi------------------------" + F7141 + ">>>>>>>" + P999256));
					maxHp = Convert.ToInt32(F7141 * (float)P999256);
				}
				P128360E += amount;
				int healed = 0;
				int overflow = 0;
				// The heal is split into applied and overflow parts. At 900 HP with a cap of 1000,
				// healing 300 gives healed 100 and overflow 200, and HP is set to the cap.
				if (P128360E > maxHp)
				{
					overflow = P128360E - maxHp;
					healed = amount - overflow;
					P128360E = maxHp;
				}
				else
				{
					overflow = 0;
					healed = amount;
				}
				if (healer != null)
				{
					AI_Hero hero;
					// Only hero healers are credited, and only when countStats is true.
					if ((hero = AI_Hero.As(healer)) != null && countStats)
					{
						hero.AddNursedCount(healed);
						if (overflow > 0)
						{
							hero.AddYiChuNursed(overflow);
						}
					}
				}
			}
		}

		public void M123D874(AI_FightUnit killer, float time, bool forceDie, float speed)
		{
			if (!P91B2)
			{
				bool notCrossServer = AI_Single.Battlefield.GetFightParameter().fightType != FightType.Kuafu;
				// A forced death applies only in Kuafu fights. In any other case the unit only
				// leaves the field, and a hero's TX is removed.
				if (forceDie && !notCrossServer)
				{
					P128360E = 0;
					if (P9691B2 == UnitType.Hero)
					{
						F7206.F6CDE.AddHPChange(time, 0, 0f, AI_Hero.As(killer) != null, true, (killer == null) ? 0 : killer.F7206.F6CDD.P9491FC);
					}
					HandleDeath(killer, time);
				}
				else if (P9691B2 == UnitType.Hero)
				{
					((AI_Hero)this).RemoveTX(time);
				}
				// The escape effect and OnUnityDie run whether the unit died or only escaped.
				PlayEscapeEffect(time, speed);
				P9114.OnUnityDie(this);
			}
		}

		public bool M124D874(UnitShape mover)
		{
			// With no live target, the unit falls back to the moving state and the caller should
			// not attack.
			if (!P9192)
			{
				P9276 = HeroST.Moveing;
				return false;
			}
			return true;
		}

		protected void M125D874(FightGrid destination, UnitShape mover, List<DrawActorBase> mounts)
		{
			int row = P9256.F446F4BB;
			int column = P9256.F445E2E;
			float speed = P989276;
			// When moving along its own row, the unit takes the speed of an allied unit two
			// columns ahead or behind, so the two keep pace.
			if (destination.F446F4BB == row)
			{
				if (destination.F445E2E > column)
				{
					FightGrid aheadGrid = P9114.GridMap.M1772(column + 2, row);
					if (aheadGrid != null && aheadGrid.P8CD8 && aheadGrid.F6956.P9591DC == P9591DC)
					{
						speed = aheadGrid.F6956.P989276;
					}
				}
				else
				{
					FightGrid behindGrid = P9114.GridMap.M1772(column - 2, row);
					if (behindGrid != null && behindGrid.P8CD8 && behindGrid.F6956.P9591DC == P9591DC)
					{
						speed = behindGrid.F6956.P989276;
					}
				}
			}
			// The step length is the unit speed times the grid step PA39F.
			float stepLength = speed * TEEAF.PA39F;
			float duration = mover.TimeNeededToMove(CurrTime, P9256.F528C, P9256.F4449993, destination.F528C, destination.F4449993, stepLength, out F2447226, out F7227);
			if (mounts != null)
			{
				for (int i = 0; i < mounts.Count; i++)
				{
					mounts[i].AddMoveTo(CurrTime, P9256.F528C, P9256.F4449993, destination.F528C, destination.F4449993, stepLength, out F2447226, out F7227);
				}
			}
			// The order matters. The reservation is cleared on the old grid while P9256 still
			// points at it, then the position is moved, then the new grid is reserved. Swapping
			// the first two steps would clear the destination instead.
			M128D874(null);
			M126D874(destination, CurrTime, duration);
			M128D874(this);
			ReduceTime(duration);
		}

		public void M126D874(FightGrid grid, float startTime, float duration)
		{
			// The previous grid is kept in F71FF as the start point for interpolation in M127D874.
			// A null P9256 keeps the older F71FF.
			if (P9256 != null)
			{
				F71FF = P9256;
			}
			currentGrid = grid;
			moveStartTime = startTime;
			moveDuration = duration;
		}

		public void M127D874(float time, out float x, out float z)
		{
			// Past the end of the move, or with no previous grid, the current grid is returned.
			// Because the test is >=, a zero duration never reaches the division below.
			if (F71FF == null || time >= moveStartTime + moveDuration)
			{
				x = currentGrid.F528C;
				z = currentGrid.F4449993;
			}
			else if (time <= moveStartTime)
			{
				x = F71FF.F528C;
				z = F71FF.F4449993;
			}
			else
			{
				// Linear interpolation. With a start of 10, a duration of 2 and a time of 11,
				// progress is 0.5, which gives the midpoint between the two grids.
				float progress = (time - moveStartTime) / moveDuration;
				x = F71FF.F528C + (currentGrid.F528C - F71FF.F528C) * progress;
				z = F71FF.F4449993 + (currentGrid.F4449993 - F71FF.F4449993) * progress;
			}
		}

		public void M128D874(AI_FightUnit occupant)
		{
			// Units with a P105364D body size occupy several grids. The offset table is chosen by
			// row parity, 1 - row % 2, because odd and even rows are staggered.
			if (P105364D > 0)
			{
				DamoxingYindaoInfo.Offset[] body = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(P105364D, 1 - P9256.F446F4BB % 2);
				int count = body.Length;
				for (int i = 0; i < count; i++)
				{
					DamoxingYindaoInfo.Offset offset = body[i];
					FightGrid grid = P9114.GridMap.M1772(P9256.F445E2E + offset.offsetX, P9256.F446F4BB + offset.offsetZ);
					if (grid != null)
					{
						grid.F6956 = occupant;
					}
				}
				// The ring of size P105364D - 1 is also written, both when occupying and when
				// clearing.
				{
					DamoxingYindaoInfo.Offset[] body2 = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(P105364D - 1, 1 - P9256.F446F4BB % 2);
					count = body2.Length;
					for (int j = 0; j < count; j++)
					{
						DamoxingYindaoInfo.Offset offset2 = body2[j];
						FightGrid grid2 = P9114.GridMap.M1772(P9256.F445E2E + offset2.offsetX, P9256.F446F4BB + offset2.offsetZ);
						if (grid2 != null)
						{
							grid2.F6956 = occupant;
						}
					}
				}
			}
			else
			{
				P9256.F6956 = occupant;
			}
		}

		public bool M129D874(AI_FightUnit occupant, bool force)
		{
			// The first pass only checks the footprint from size P105364D down to 0 and changes
			// nothing. A refusal therefore leaves the map untouched.
			if (P105364D > 0)
			{
				for (int size = P105364D; size >= 0; size--)
				{
					DamoxingYindaoInfo.Offset[] body = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size, 1 - P9256.F446F4BB % 2);
					int count = body.Length;
					for (int i = 0; i < count; i++)
					{
						DamoxingYindaoInfo.Offset offset = body[i];
						FightGrid grid = P9114.GridMap.M1772(P9256.F445E2E + offset.offsetX, P9256.F446F4BB + offset.offsetZ);
						// The placement is refused only when an occupant is given, a footprint
						// grid is taken and force is false.
						if (occupant != null && grid != null && grid.F6956 != null && !force)
						{
							return false;
						}
					}
				}
				for (int size2 = P105364D; size2 >= 0; size2--)
				{
					DamoxingYindaoInfo.Offset[] body2 = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size2, 1 - P9256.F446F4BB % 2);
					int count2 = body2.Length;
					for (int j = 0; j < count2; j++)
					{
						DamoxingYindaoInfo.Offset offset2 = body2[j];
						FightGrid grid2 = P9114.GridMap.M1772(P9256.F445E2E + offset2.offsetX, P9256.F446F4BB + offset2.offsetZ);
						if (grid2 != null)
						{
							// When placing, any unit standing in the footprint is evicted. Its
							// grids are cleared and its position is reset to no grid.
							if (grid2.F6956 != null && occupant != null)
							{
								AI_FightUnit evictedUnit = grid2.F6956;
								evictedUnit.M129D874(null, true);
								evictedUnit.M126D874(null, 0f, 0f);
							}
							grid2.F6956 = occupant;
						}
					}
				}
			}
			else
			{
				// For a single-grid unit, the same rule applies: refuse unless forced, otherwise
				// evict the current occupant.
				if (occupant != null && P9256.F6956 != null)
				{
					if (force)
					{
						AI_FightUnit evictedUnit = P9256.F6956;
						evictedUnit.M129D874(null, true);
						// The evicted unit's own clear empties this grid, so the unit is kept
						// aside to reset its position.
						evictedUnit.M126D874(null, 0f, 0f);
					}
					else
					{
						return false;
					}
				}
				// P9256 can be null after this unit has itself been evicted.
				if (P9256 != null)
				{
					P9256.F6956 = occupant;
				}
			}
			return true;
		}

		public void MD814()
		{
			P9114.AddToFindEnemyCache(this);
		}

		public virtual void DoReadyEnter(float time, UnitShape mover)
		{
			float x = P9256.F528C;
			float z = P9256.F4449993;
			// With F25671FF set, the x position is shifted by an amount that depends on the army
			// side.
			if (F25671FF)
			{
				x += AIExtension.GetPositionMidLine(P9591DC);
			}
			// The entry starts one facing vector behind the grid, so the unit walks in along its
			// direction.
			float fromZ = z - F7227;
			float fromX = x - F2447226;
			mover.SetPosition(P9114, time, x, 0f, z);
			mover.TimeNeededToMove(time, fromX, fromZ, x, z, 10000f, out float _, out float _);
			mover.StopGoForward(time);
			AI_Soldier leader = this as AI_Soldier;
			// Only the leader of F7206 spawns an escort. The escort becomes the only entry in
			// F409636.
			if (leader != null && F7206.F38973C == leader)
			{
				float startTime = time;
				SquareFlogEvInfo escort = DrawActorFactory.M2535(P9114, startTime, (byte)((P9591DC == ArmyFlag.Attacker) ? 0 : 1));
				escort.AddActiveInstance(startTime);
				escort.AddMoveTo(startTime, fromX, fromZ, x, z, 1000f, out float _, out float _);
				F7206.F39971C = escort;
				F7206.F409636.Clear();
				F7206.F409636.Add(escort);
			}
		}

		/// <summary>
		/// Target search, in priority order: first a stored live F25871FF, then an adjacent enemy
		/// for close range units or a same-row enemy for ranged units, then following an allied
		/// neighbour, and last the shared find-enemy cache.
		/// </summary>
		protected void M131D814()
		{
			ArmyFlag enemyFlag = AIExtension.GetOpponentFlag(P9591DC);
			TEEAF gridMap = P9114.GridMap;
			int column = P9256.F445E2E;
			int row = P9256.F446F4BB;
			if (F25871FF != null && !F25871FF.P91B2)
			{
				P9174 = F25871FF;
				F25871FF = null;
				P9276 = HeroST.Fighting;
				ReduceTime(0.1f);
				return;
			}
			if (P91DC)
			{
				// Close range units scan the six neighbour directions, indices 3 to 8.
				for (int i = 3; i < 9; i++)
				{
					FightGrid grid = gridMap.MD331(column, row, i);
					if (grid == null || !grid.P8CD8)
					{
						continue;
					}
					FightGrid neighbor = grid;
					if (!neighbor.F6956.P91B2 && neighbor.F6956.P9591DC == enemyFlag)
					{
						P9174 = neighbor.F6956;
						P9276 = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
				}
			}
			else
			{
				int range = P979192;
				// Ranged units scan their own row from the farthest column down to the nearest,
				// and check the right side before the left at each distance.
				for (int offset = range; offset > 0; offset--)
				{
					FightGrid rightGrid = gridMap.M1772(column + offset, row);
					if (rightGrid != null && rightGrid.P8CD8 && rightGrid.F6956.P9591DC == enemyFlag && !rightGrid.F6956.P91B2)
					{
						P9174 = rightGrid.F6956;
						P9276 = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
					FightGrid leftGrid = gridMap.M1772(column - offset, row);
					if (leftGrid != null && leftGrid.P8CD8 && leftGrid.F6956.P9591DC == enemyFlag && !leftGrid.F6956.P91B2)
					{
						P9174 = leftGrid.F6956;
						P9276 = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
				}
			}
			// The right neighbour is tried before the left one. Only when both fail is the unit
			// queued in the cache.
			if (!TryFollowNeighbor(P9114.GridMap.M1772(P9256.F445E2E + 1, P9256.F446F4BB)) && !TryFollowNeighbor(P9114.GridMap.M1772(P9256.F445E2E - 1, P9256.F446F4BB)))
			{
				MD814();
			}
		}

		private bool TryFollowNeighbor(FightGrid grid)
		{
			if (grid == null)
			{
				return false;
			}
			AI_FightUnit neighbor = grid.F6956;
			if (neighbor == null || neighbor.P9591DC != P9591DC || neighbor.P91B2)
			{
				return false;
			}
			// If the allied neighbour already has a live target, this unit copies it and moves on.
			if (neighbor.P9192)
			{
				P9174 = neighbor.P9174;
				ResumeMoving();
				return true;
			}
			// The unit registers with the neighbour only when the neighbour is not already one of
			// this unit's followers. F7226 then marks the unit as waiting, so ME515 will not search
			// again.
			if (!M154D858(neighbor))
			{
				neighbor.M153D858(this);
				F7226 = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs on every assignment to P9174, including null. Each follower gets the target once
		/// and its slot is freed, and the waiting flag is reset.
		/// </summary>
		private void PassTargetToFollowers()
		{
			if (firstFollower != null)
			{
				firstFollower.P9174 = P9174;
				firstFollower = null;
			}
			if (secondFollower != null)
			{
				secondFollower.P9174 = P9174;
				secondFollower = null;
			}
			F7226 = false;
		}

		public void M134D814(Skill skill, bool forceAddEffects, bool playTriggerSound)
		{
			CachedSkill item = PrivaLix.Create<CachedSkill>(new CachedSkill
			{
				F25971FF = skill,
				F71DC = playTriggerSound,
				F26171DC = forceAddEffects
			});
			// Manual skills jump to the front of the queue. All other skills wait at the back.
			if (skill.IsShouDong)
			{
				F2417226.Insert(0, item);
			}
			else
			{
				F2417226.Add(item);
			}
		}

		private void ResumeMoving()
		{
			P9276 = HeroST.Moveing;
			ReduceTime(0.1f);
			// Restores the JinYuan swap made for P104364D before the unit moves.
			if (F2547206)
			{
				SwapJinYuan(true);
				F2547206 = false;
			}
		}

		protected void M136D814(UnitShape mover)
		{
			if (!M124D874(mover))
			{
				return;
			}
			// An out-of-range target makes the unit move instead of attack.
			if (!AIExtension.IsWithinCellRange(this, P9174, P979192))
			{
				ResumeMoving();
				return;
			}
			P9174.HitMe(this);
			Skill skill = null;
			int skillCount = P102364D.Length;
			// The special-skill chance is P364D out of the 100 values 0 to 99. For example, 30
			// gives 30 in 100.
			if (skillCount > 0 && P9114.RandomInt(0, 99) < P364D && P9134.CanUseSpecialSkill)
			{
				if (skillCount == 1)
				{
					skill = P102364D[0];
				}
				else
				{
					// The roll is taken from P108364A plus the weights added by AddBisha buffs
					// whose skill this unit owns.
					short weighted = P108364A;
					extraSkillWeights.Clear();
					P127360E.M742517(delegate(BuffEntry buff)
					{
						if (buff.F6562.Zhuangtai == SkillEffectBOOLST.AddBisha)
						{
							int skillId = buff.F6562._2ndZhuangtai;
							short weight = (short)buff.F6562._3rdZhuangtai;
							if (M151D858(P103364D, P360E, skillId) >= 0)
							{
								extraSkillWeights.Add(PrivaLix.Create(new KeyValuePair<int, short>(skillId, weight)));
								weighted += weight;
							}
						}
					});
					int extraCount = extraSkillWeights.Count;
					int roll = P9114.RandomInt(0, weighted - 1);
					short accumulated = 0;
					for (int i = 0; i < skillCount; i++)
					{
						Skill candidate = P102364D[i];
						// Cumulative pick. Suppose P108364A is 100, the candidate weights are 40
						// and 60, and the second has a buff adding 20. The second candidate is
						// then reached at 120, and a roll of 50 picks it.
						accumulated += candidate.SuperSkillWeight;
						if (extraCount > 0)
						{
							for (int j = 0; j < extraCount; j++)
							{
								KeyValuePair<int, short> extra = extraSkillWeights[j];
								if (extra.Key == candidate.id)
								{
									accumulated += extra.Value;
									break;
								}
							}
						}
						// If the roll reaches past every accumulated weight, no special skill is
						// picked and the code falls back below.
						if (roll < accumulated)
						{
							skill = candidate;
							break;
						}
					}
				}
				if (skill != null)
				{
					SkillTriggerInfo skillTrigger = skill.SkillTrigger;
					// A picked skill whose trigger fails is dropped, again falling back to a
					// normal skill.
					if (skillTrigger != null && !M138D814(skillTrigger))
					{
						skill = null;
					}
				}
			}
			if (skill == null)
			{
				// When CanUseNormalSkill is false, the unit only spends P9154 time and queues nothing.
				if (!P9134.CanUseNormalSkill)
				{
					ReduceTime(P9154);
					return;
				}
				// P104364D is used when the IsAdjacent position test passes. Otherwise the first
				// skill in P103364D is used.
				if (P104364D != null && AIExtension.IsAdjacent(P9256.F445E2E, P9256.F446F4BB, P9174.P9256.F445E2E, P9174.P9256.F446F4BB))
				{
					skill = P104364D;
				}
				else
				{
					skill = P103364D[0];
				}
			}
			M134D814(skill, false, false);
		}

		public void M137D814(out FightGrid front, out FightGrid left, out FightGrid right)
		{
			TEEAF gridMap = P9114.GridMap;
			FightGrid targetGrid = P9174.P9256;
			// The front index comes from the reverse of the facing vector. Its neighbours wrap
			// within the six direction indices 3 to 8, so 2 becomes 8 and 9 becomes 3.
			int frontIndex = gridMap.M178F(0f - F2447226, 0f - F7227);
			int leftIndex = frontIndex - 1;
			int rightIndex = frontIndex + 1;
			if (leftIndex < 3)
			{
				leftIndex = 8;
			}
			if (rightIndex > 8)
			{
				rightIndex = 3;
			}
			front = gridMap.MD331(targetGrid.F445E2E, targetGrid.F446F4BB, frontIndex);
			left = gridMap.MD331(targetGrid.F445E2E, targetGrid.F446F4BB, leftIndex);
			right = gridMap.MD331(targetGrid.F445E2E, targetGrid.F446F4BB, rightIndex);
			// Grids rejected by M476E are returned as null.
			if (gridMap.M476E(front))
			{
				front = null;
			}
			if (gridMap.M476E(left))
			{
				left = null;
			}
			if (gridMap.M476E(right))
			{
				right = null;
			}
		}

		protected bool M138D814(SkillTriggerInfo trigger)
		{
			// Only BishaJi triggers can pass. A null trigger or any other type fails.
			if (trigger == null || trigger.TriggerType != TriggerTypeEnum.BishaJi)
			{
				return false;
			}
			switch (trigger.BishaTrigger)
			{
			case ObjectTriggerEnum.None:
				return true;
			case ObjectTriggerEnum.Cehou:
			{
				// Cehou passes when this unit stands on one of the three grids that M137D814
				// returns for its target.
				if (!P9192)
				{
					return false;
				}
				P9174.M137D814(out FightGrid front, out FightGrid left, out FightGrid right);
				FightGrid grid = P9256;
				return grid == front || grid == left || grid == right;
			}
			case ObjectTriggerEnum.Gailv:
				// Gailv is a percent chance out of the values 0 to 99.
				return P9114.RandomInt(0, 99) < trigger.Int_SubBishaTrigger;
			case ObjectTriggerEnum.Hero:
				return P9192 && P9174.P9691B2 == UnitType.Hero;
			case ObjectTriggerEnum.Soldiers:
				return P9192 && P9174.P9691B2 == UnitType.Soldiers;
			default:
				return P9192 && RangeTriggerMatch.M3181358(this, P9174, false, trigger.BishaRangeTrigger, false, trigger.IntArray_SubBishaTrigger, trigger.Float_SubBishaTrigger, HeroOrArmyEnum.HeroAndSoldiers, true);
			}
		}

		public void M139D814(AudioFxInfo sound)
		{
			AudioFxHelper.CreateAtPosition(CurrTime, sound, P9114, P9256.F528C, 0f, P9256.F4449993, F2447226, F7227, true);
		}

		protected virtual void SelectSkillTargets(Skill skill, List<EffectTarget> targets, List<BoxTarget> boxes, bool forceAddEffects, List<SkillRangeArea> shapeHits)
		{
			SkillLogic.CollectSkillTargets(skill, this, targets, boxes, shapeHits);
			// Additional take-effects are added only when forced or when AddSkillTrigger passes.
			if (!forceAddEffects && (skill.AddSkillTrigger == null || !M138D814(skill.AddSkillTrigger)))
			{
				return;
			}
			for (int i = 0; i < skill.AddTakeEffects.Length; i++)
			{
				SkillLogic.CollectEffectTargets(this, skill, skill.AddTakeEffects[i], targets, shapeHits);
			}
		}

		protected void MD8B8(List<EffectTarget> targets, List<BoxTarget> boxes, List<SkillRangeArea> shapeHits)
		{
			AI_FightUnit faceTarget = P9174;
			// The facing target is taken from the first target hit, or else the first box hit, but
			// only when there are no shape hits. Otherwise P9174 is kept.
			if (shapeHits.Count <= 0)
			{
				if (targets.Count > 0)
				{
					faceTarget = targets[0].Target;
				}
				else if (boxes.Count > 0)
				{
					faceTarget = boxes[0].Target;
				}
			}
			if (faceTarget != null && faceTarget != this)
			{
				AIExtension.Subtract(P9256.F528C, P9256.F4449993, faceTarget.P9256.F528C, faceTarget.P9256.F4449993, out F2447226, out F7227);
				AIExtension.Normalize(ref F2447226, ref F7227);
			}
		}

		protected void M141D8B8(Skill skill, bool forceAddEffects, bool playTriggerSound)
		{
			// M151D858 returns -1 when the skill is not found. A level below 1 makes the unit wait
			// instead of casting.
			int skillIndex = M151D858(P103364D, P360E, skill.id);
			short skillLevel = P107364A[skillIndex];
			if (skillLevel < 1)
			{
				Wait(P9154);
				P9114.EffectTrackManage.MB016(0.0001f);
				return;
			}
			List<EffectTarget> targets;
			List<BoxTarget> boxes;
			List<SkillRangeArea> shapeHits;
			// Manual skills reuse the hero's preset lists, so a manual skill requires this unit to
			// be an AI_Hero.
			if (skill.IsShouDong)
			{
				AI_Hero hero = (AI_Hero)this;
				targets = hero.ShoudongTargetList;
				boxes = hero.ShoudongBoxList;
				shapeHits = hero.ShoudongShapeHitList;
			}
			else
			{
				// Shaped hero skills turn toward the target before targets are selected, because
				// selection depends on F2447226 and F7227.
				if (P9691B2 == UnitType.Hero && skill.HasShape)
				{
					if (!skill.IsShouDong && P9174 != null)
					{
						AIExtension.Subtract(P9256.F528C, P9256.F4449993, P9174.P9256.F528C, P9174.P9256.F4449993, out F2447226, out F7227);
						AIExtension.Normalize(ref F2447226, ref F7227);
					}
					((AI_Hero)this).CorrectDir();
				}
				targets = PrivaLix.Create<List<EffectTarget>>(new List<EffectTarget>());
				boxes = PrivaLix.Create<List<BoxTarget>>(new List<BoxTarget>());
				shapeHits = PrivaLix.Create<List<SkillRangeArea>>(new List<SkillRangeArea>());
				SelectSkillTargets(skill, targets, boxes, forceAddEffects, shapeHits);
			}
			bool isPassive = skill.SkillType == SkillType.BeiDongChiXu;
			// With nothing to hit, an active skill waits 0.3. A BeiDongChiXu skill returns without
			// spending time.
			if (targets.Count < 1 && boxes.Count < 1 && shapeHits.Count < 1 && !skill.IsShouDong)
			{
				if (!isPassive)
				{
					Wait(0.3f);
					P9114.EffectTrackManage.MB016(0.0001f);
				}
				return;
			}
			AI_Hero caster = this as AI_Hero;
			if (!isPassive)
			{
				if (shapeHits.Count < 1)
				{
					MD8B8(targets, boxes, shapeHits);
				}
				// Casting P104364D swaps JinYuan once. Any other skill swaps it back.
				if (skill == P104364D)
				{
					if (!F2547206)
					{
						SwapJinYuan(false);
						F2547206 = true;
					}
				}
				else if (F2547206)
				{
					SwapJinYuan(true);
					F2547206 = false;
				}
				// The attack animation needs a valid index, FightST below 10 and a non-zero
				// AtkTime.
				if (skillIndex >= 0 && skillIndex < P364A.Length && (int)P9114.FightST < 10 && skill.AtkTime != 0f)
				{
					string action = P364A[skillIndex];
					if (action != null)
					{
						PlayHitAction(action, F2447226, F7227);
					}
				}
				if (playTriggerSound)
				{
					AudioFxInfo triggerSound = skill.ChufaAudioFxObj;
					M139D814(triggerSound);
				}
				AudioFxInfo shifaAudioFxObj = skill.ShifaAudioFxObj;
				if (skill.SkillType != SkillType.ShoudongUserRange)
				{
					M139D814(shifaAudioFxObj);
				}
				else
				{
					// ShoudongUserRange skills play their cast sound at the grid the hero
					// selected, not at the caster.
					FightGrid sDGrid = caster.GetSDGrid();
					AudioFxHelper.CreateAtPosition(CurrTime, shifaAudioFxObj, P9114, sDGrid.F528C, 0f, sDGrid.F4449993, F2447226, F7227, true);
				}
				if (caster != null)
				{
					DPKey_PopupText.textType textType = DPKey_PopupText.textType.None;
					// Attackers show popups for Unique, Texing and manual skills. Defenders show
					// them for manual skills only.
					if (caster.P9591DC == ArmyFlag.Attacker)
					{
						if (skill.SkillType == SkillType.Unique)
						{
							textType = DPKey_PopupText.textType.Bisha;
						}
						else if (skill.SkillType == SkillType.Texing)
						{
							textType = DPKey_PopupText.textType.Texing;
						}
						else if (skill.IsShouDong)
						{
							textType = DPKey_PopupText.textType.Shoudong;
						}
					}
					else if (skill.IsShouDong)
					{
						textType = DPKey_PopupText.textType.Shoudong;
					}
					if (textType != DPKey_PopupText.textType.None && !string.IsNullOrEmpty(skill.Name))
					{
						caster.F7206.F6CDE.AddPopupText(CurrTime, skill.Name, textType);
					}
				}
			}
			// All hits of this cast share one TrackInfo context.
			TrackInfo deadAudioFilter = PrivaLix.Create<TrackInfo>(new TrackInfo(ownerBattlefield, CurrTime, skill, skillLevel));
			M146D8B8(deadAudioFilter, targets);
			LaunchBoxHits(deadAudioFilter, boxes);
			M144D8B8(deadAudioFilter, shapeHits);
			// The slow-down and spotlight for manual skills apply only on the attacker side, after
			// the hits are launched.
			if (skill.IsShouDong && P9591DC == ArmyFlag.Attacker)
			{
				caster.Shape.ApplyTween(MakingUpFunc.SlowDown, CurrTime, HightBrightness, NormalBrightness, 0.3f);
				caster.F7206.F6CDE.AddBrightnessTo(MakingUpFunc.SlowDown, CurrTime, HightBrightness, NormalBrightness, 0.3f);
				caster.SpotlightShape.M5E38(CurrTime);
				P9114.EffectTrackManage.MB016(MonoEX.Singleton<SData_FightKeyValue>.Single.ShoudongBianliangYanchi);
			}
			if (caster != null)
			{
				P9114.Event.M113D7D6(caster, skill);
			}
			// Only active skills spend AtkTime.
			if (!isPassive)
			{
				ReduceTime(skill.AtkTime);
				F7206.M4076(CurrTime);
			}
		}

		private void LaunchBoxHits(TrackInfo hitContext, List<BoxTarget> boxes)
		{
			for (int i = 0; i < boxes.Count; i++)
			{
				LaunchBoxHit(boxes[i], hitContext);
			}
		}

		private void LaunchBoxHit(BoxTarget boxHit, TrackInfo hitContext, List<AI_FightUnit> groupBigModels = null)
		{
			SkillBoxInfo box = boxHit.BoxInfo;
			AI_FightUnit target = boxHit.Target;
			SkillTrack track = null;
			// The track type follows the arrive type. Fly skills with grid-like ranges fly to a
			// grid, and other fly skills use FlyTrack.
			if (box.SkillArriveObj != null && box.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Fly)
			{
				switch (box.SkillRange.RangeType)
				{
				case RangeTypeEnum.Grid:
				case RangeTypeEnum.GridFlyHit:
				case RangeTypeEnum.Shape:
				case RangeTypeEnum.UserSelGrid:
				{
					GridFlyTrack gridTrack = PrivaLix.Create<GridFlyTrack>(new GridFlyTrack());
					track = gridTrack;
					if (boxHit.Grid != null)
					{
						gridTrack.F16565D8 = boxHit.Grid;
					}
					track.F144659E = groupBigModels;
					break;
				}
				default:
					track = PrivaLix.Create<FlyTrack>(new FlyTrack());
					track.F144659E = groupBigModels;
					break;
				}
			}
			else if (box.SkillArriveObj != null && box.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Angle)
			{
				DirectTrack angleTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = angleTrack;
				// The angle delay is FeichuYanchi plus the angle order times ArriveTime. For
				// example, 0.2 + 3 × 0.1 gives 0.5.
				angleTrack.ExistTime = box.SkillArriveObj.FeichuYanchi + boxHit.Index * box.SkillArriveObj.ArriveTime;
				if (target == null)
				{
					angleTrack.AddListeningGrid(boxHit.Grid);
				}
				track.F144659E = groupBigModels;
			}
			else
			{
				DirectTrack directTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = directTrack;
				if (target == null)
				{
					directTrack.AddListeningGrid(boxHit.Grid);
				}
				track.F144659E = groupBigModels;
			}
			if (track != null)
			{
				track.F64F9 = this;
				track.F13964F9 = target;
				track.F659E = PrivaLix.Create<BoxSkillEffect>(new BoxSkillEffect(box, ownerBattlefield));
				track.F143659E = false;
				track.F6599 = hitContext;
				// Shape, Grid and GridFlyHit ranges set F143659E. All other ranges leave it false.
				if (box.SkillRange.RangeType == RangeTypeEnum.Shape)
				{
					track.F143659E = true;
				}
				if (box.SkillRange.RangeType == RangeTypeEnum.GridFlyHit || box.SkillRange.RangeType == RangeTypeEnum.Grid)
				{
					track.F143659E = true;
				}
				track.F142659E = 0;
				P9114.EffectTrackManage.MAFD2(P9114, track);
			}
		}

		public void M144D8B8(TrackInfo hitContext, List<SkillRangeArea> rangeHits)
		{
			TrackInfo deadAudioFilter = hitContext;
			TEEAF gridMap = ownerBattlefield.GridMap;
			for (int i = 0; i < rangeHits.Count; i++)
			{
				SkillRangeArea rangeHit = rangeHits[i];
				bool isbox = rangeHit.BoxInfo != null;
				SkillRangeInfo skillRange = (isbox ? rangeHit.BoxInfo.SkillRange : rangeHit.Effect.SkillRange);
				bool is360 = rangeHit.SourceSkill.SkillType == SkillType.Shoudong360;
				List<AI_FightUnit> GroupBigModels = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
				RangeShape shape = rangeHit.Shape;
				int length = rangeHit.Length;
				byte column = rangeHit.Origin.F445E2E;
				byte row = rangeHit.Origin.F446F4BB;
				int width = rangeHit.Width;
				AIDirection direction = rangeHit.Direction;
				XingzhuangEnum xingzhuang = skillRange.Xingzhuang;
				// A Shoudong360 rectangle is swept as parallel lines of ShapeTrack tracks. One hitUnits
				// set is shared across all of those lines.
				if (is360 && xingzhuang == XingzhuangEnum.Rect)
				{
					float dirX = F2447226;
					float dirZ = F7227;
					float originX = rangeHit.Origin.F528C;
					float originZ = rangeHit.Origin.F4449993;
					float angle;
					if ((int)skillRange.Direction != 0)
					{
						angle = AIExtension.AngleBetween(1f, 0f, dirX, dirZ) + skillRange.DirectionRadian;
						// Angles are kept within 0 to 2π after an offset is added.
						if (angle > (float)Math.PI * 2f)
						{
							angle -= (float)Math.PI * 2f;
						}
						AIExtension.AngleToVector(angle, out dirX, out dirZ);
						AIExtension.Normalize(ref dirX, ref dirZ);
					}
					else
					{
						angle = AIExtension.AngleBetween(1f, 0f, dirX, dirZ);
					}
					float offsetAngle = 0f;
					if (skillRange.YuandianDis > 0 && (int)skillRange.YuandianDirection != 0)
					{
						offsetAngle = skillRange.YuandianDirectionRadian;
						float offsetDirX;
						float offsetDirZ;
						float offsetRadian = offsetAngle + angle;
						if (offsetRadian > (float)Math.PI * 2f)
						{
							offsetRadian -= (float)Math.PI * 2f;
						}
						AIExtension.AngleToVector(offsetRadian, out offsetDirX, out offsetDirZ);
						AIExtension.Normalize(ref offsetDirX, ref offsetDirZ);
						// Sideways origin offsets step by twice PD3DC. Forward and back offsets
						// step by PA39F.
						float step = ((skillRange.YuandianDirection == SkillRangeDirection.Left || skillRange.YuandianDirection == SkillRangeDirection.Right) ? (TEEAF.PD3DC * 2f) : TEEAF.PA39F);
						originX += offsetDirX * step * skillRange.YuandianDis;
						originZ += offsetDirZ * step * skillRange.YuandianDis;
					}
					HashSet<AI_FightUnit> hitUnits = PrivaLix.Create<HashSet<AI_FightUnit>>(new HashSet<AI_FightUnit>());
					float reach = (float)length * TEEAF.PA39F;
					float endX = originX + dirX * reach;
					float endZ = originZ + dirZ * reach;
					LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, originX, originZ, endX, endZ);
					float sideAngle = angle + 1.5707963f;
					if (sideAngle > (float)Math.PI * 2f)
					{
						sideAngle -= (float)Math.PI * 2f;
					}
					AIExtension.AngleToVector(sideAngle, out var sideX, out var sideZ);
					AIExtension.Normalize(ref sideX, ref sideZ);
					// A width of 5 gives (5 - 1) / 2 = 2 side lines on each side, so five lines in
					// all.
					int sideCount = (width - 1) / 2;
					for (int j = 0; j < sideCount; j++)
					{
						float sideDistance = TEEAF.PD3DC * (float)(j + 1);
						float startX = originX + sideX * sideDistance;
						float startZ = originZ + sideZ * sideDistance;
						// Every other side line starts half a grid forward, matching the staggered
						// rows.
						if (j % 2 == 0)
						{
							startX += dirX * TEEAF.PA39F / 2f;
							startZ += dirZ * TEEAF.PA39F / 2f;
						}
						endX = startX + dirX * reach;
						endZ = startZ + dirZ * reach;
						LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, startX, startZ, endX, endZ);
						startX = originX - sideX * sideDistance;
						startZ = originZ - sideZ * sideDistance;
						if (j % 2 == 0)
						{
							startX += dirX * TEEAF.PA39F / 2f;
							startZ += dirZ * TEEAF.PA39F / 2f;
						}
						endX = startX + dirX * reach;
						endZ = startZ + dirZ * reach;
						LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, startX, startZ, endX, endZ);
					}
					continue;
				}
				Action<FightGrid, byte, byte> hitGrid = delegate(FightGrid gzObj, byte angleOrder, byte hitPower)
				{
					if (gzObj != null)
					{
						if (isbox)
						{
							BoxTarget item = PrivaLix.Create<BoxTarget>(new BoxTarget
							{
								BoxInfo = rangeHit.BoxInfo,
								Grid = gzObj,
								Index = angleOrder
							});
							LaunchBoxHit(item, deadAudioFilter, GroupBigModels);
						}
						else
						{
							EffectTarget item2 = PrivaLix.Create<EffectTarget>(new EffectTarget
							{
								Index = angleOrder,
								Effect = rangeHit.Effect,
								Grid = gzObj,
								Factor = hitPower,
								IsDirect = false
							});
							LaunchTargetHit(item2, deadAudioFilter, GroupBigModels);
						}
					}
				};
				// Rectangles read the precomputed grid table only up to length 8.
				int maxLength = ((xingzhuang != XingzhuangEnum.Rect) ? rangeHit.Length : Math.Min(length, 8));
				for (int k = 0; k <= width; k++)
				{
					for (int l = 0; l <= maxLength; l++)
					{
						RangeGrids rangeGrids = shape.Grids[k][l];
						if (rangeGrids == null)
						{
							continue;
						}
						int count = rangeGrids.Grids.Count;
						for (int m = 0; m < count; m++)
						{
							RangeGrid rangeGrid = rangeGrids.Grids[m];
							FightGrid grid = gridMap.M1772(column + rangeGrid.OffsetX, row + rangeGrid.OffsetZ);
							hitGrid(grid, rangeGrid.AngleOrder, rangeGrid.flyRadian);
						}
					}
				}
				// Rectangles longer than 9 are extended from the column-9 edge grids. Each step
				// follows the hit direction and uses angle order 0.
				if (length < 9 || xingzhuang != XingzhuangEnum.Rect)
				{
					continue;
				}
				for (int n = 1; n <= width; n++)
				{
					RangeGrids edgeGrids = shape.Grids[n][9];
					if (edgeGrids == null)
					{
						continue;
					}
					int count2 = edgeGrids.Grids.Count;
					for (int idx = 0; idx < count2; idx++)
					{
						RangeGrid edgeGrid = edgeGrids.Grids[idx];
						FightGrid grid2 = gridMap.M1772(column + edgeGrid.OffsetX, row + edgeGrid.OffsetZ);
						hitGrid(grid2, edgeGrid.AngleOrder, edgeGrid.flyRadian);
						if (grid2 == null)
						{
							continue;
						}
						for (int extend = 9; extend < length; extend++)
						{
							grid2 = gridMap.M7560(grid2.F445E2E, grid2.F446F4BB, direction);
							if (grid2 == null)
							{
								break;
							}
							hitGrid(grid2, 0, edgeGrid.flyRadian);
						}
					}
				}
			}
		}

		private void LaunchShapeTrack(List<AI_FightUnit> groupBigModels, HashSet<AI_FightUnit> hitUnits, TrackInfo hitContext, SkillEffect effect, float startX, float startZ, float endX, float endZ)
		{
			ShapeTrack track = PrivaLix.Create<ShapeTrack>(new ShapeTrack());
			track.F144659E = groupBigModels;
			track.includedArmies = hitUnits;
			track.F64F9 = this;
			track.F6599 = hitContext;
			track.F659E = PrivaLix.Create<DirectSkillEffect>(new DirectSkillEffect(effect));
			track.F143659E = false;
			// Shape tracks always use F142659E 5.
			track.F142659E = 5;
			track.startX = startX;
			track.startY = startZ;
			track.endX = endX;
			track.endY = endZ;
			P9114.EffectTrackManage.MAFD2(P9114, track);
		}

		public void M146D8B8(TrackInfo hitContext, List<EffectTarget> targets)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				LaunchTargetHit(targets[i], hitContext);
			}
		}

		private void LaunchTargetHit(EffectTarget hit, TrackInfo hitContext, List<AI_FightUnit> groupBigModels = null)
		{
			AI_FightUnit target = hit.Target;
			SkillEffect effect = hit.Effect;
			SkillTrack track = null;
			if (effect.SkillArriveObj != null && effect.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Fly)
			{
				bool flyToGrid = false;
				// A hit with no target unit always flies to its grid.
				if (hit.Target == null)
				{
					flyToGrid = true;
				}
				else
				{
					switch (effect.SkillRange.RangeType)
					{
					case RangeTypeEnum.Grid:
					case RangeTypeEnum.GridFlyHit:
					case RangeTypeEnum.Shape:
					case RangeTypeEnum.UserSelGrid:
						flyToGrid = true;
						break;
					}
				}
				if (flyToGrid)
				{
					GridFlyTrack gridTrack = PrivaLix.Create<GridFlyTrack>(new GridFlyTrack());
					track = gridTrack;
					if (hit.Grid != null)
					{
						gridTrack.F16565D8 = hit.Grid;
					}
					track.F144659E = groupBigModels;
				}
				else
				{
					track = PrivaLix.Create<FlyTrack>(new FlyTrack());
					track.F144659E = groupBigModels;
				}
			}
			else if (effect.SkillArriveObj != null && effect.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Angle)
			{
				DirectTrack angleTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = angleTrack;
				angleTrack.ExistTime = effect.SkillArriveObj.FeichuYanchi + hit.Index * effect.SkillArriveObj.ArriveTime;
				if (target == null)
				{
					angleTrack.AddListeningGrid(hit.Grid);
				}
				track.F144659E = groupBigModels;
			}
			else
			{
				DirectTrack directTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = directTrack;
				if (target == null)
				{
					directTrack.AddListeningGrid(hit.Grid);
				}
				track.F144659E = groupBigModels;
			}
			if (track != null)
			{
				track.F64F9 = this;
				track.F13964F9 = target;
				track.F6599 = hitContext;
				track.F659E = PrivaLix.Create<DirectSkillEffect>(new DirectSkillEffect(effect));
				track.F143659E = false;
				if (effect.SkillRange.RangeType == RangeTypeEnum.Grid)
				{
					track.F143659E = true;
				}
				// Target hits carry their own Factor value in F142659E.
				track.F142659E = hit.Factor;
				P9114.EffectTrackManage.MAFD2(P9114, track);
			}
		}

		public float M148D8B8(FightGrid destination, UnitShape mover, List<DrawActorBase> mounts)
		{
			if (F2547206)
			{
				SwapJinYuan(true);
				F2547206 = false;
			}
			P9276 = HeroST.Moveing;
			// Soldiers drop any queued skills and move through F2367 without mounts.
			if (P9691B2 == UnitType.Soldiers)
			{
				F2417226.Clear();
			}
			float speed = P989276;
			float stepLength = speed * TEEAF.PA39F;
			float duration;
			if (P9691B2 == UnitType.Soldiers)
			{
				duration = mover.fxWorldActor.AddArcMoveTo(CurrTime, P9256.F528C, P9256.F4449993, destination.F528C, destination.F4449993, stepLength, out F2447226, out F7227);
			}
			else
			{
				duration = mover.TimeNeededToMove(CurrTime, P9256.F528C, P9256.F4449993, destination.F528C, destination.F4449993, stepLength, out F2447226, out F7227);
				if (mounts != null)
				{
					for (int i = 0; i < mounts.Count; i++)
					{
						mounts[i].AddMoveTo(CurrTime, P9256.F528C, P9256.F4449993, destination.F528C, destination.F4449993, stepLength, out F2447226, out F7227);
					}
				}
			}
			ReduceTime(duration);
			return duration;
		}

		protected bool M149D8B8()
		{
			if (F2417226.Count < 1)
			{
				return false;
			}
			// The head is removed only after it has been cast, so P91FC stays true while the cast
			// runs.
			CachedSkill next = F2417226[0];
			M141D8B8(next.F25971FF, next.F26171DC, next.F71DC);
			F2417226.RemoveAt(0);
			return true;
		}

		public bool P91FC => F2417226.Count > 0;

		/// <summary>
		/// A range of 3 or less counts as close range.
		/// </summary>
		public bool P91DC => P979192 <= 3;

		/// <summary>
		/// A unit counts as dead as soon as P128360E is zero or below. Everything that checks P91B2
		/// follows from this one rule.
		/// </summary>
		public virtual bool P91B2 => P128360E <= 0;

		public bool P9192 => P9174 != null && !P9174.P91B2;

		public HeroST P9276
		{
			get
			{
				return F2437226;
			}
			set
			{
				F2437226 = value;
			}
		}

		public virtual FightGrid P9256 => currentGrid;

		public FightGrid MD858()
		{
			return P9256;
		}

		public virtual AI_FightUnit P9174
		{
			get
			{
				return targetUnit;
			}
			set
			{
				targetUnit = value;
				PassTargetToFollowers();
			}
		}

		public virtual void OnAttrChanged()
		{
		}

		public static int M151D858(Skill[] skills, int defaultSkillId, int skillId)
		{
			int count = skills.Length;
			for (int i = 0; i < count; i++)
			{
				Skill skill = skills[i];
				if (skill != null && skill.id == skillId)
				{
					return i;
				}
			}
			// An id that is not in the array but equals defaultSkillId maps to index 0. Otherwise
			// the result is -1.
			if (skillId == defaultSkillId)
			{
				return 0;
			}
			return -1;
		}

		public string M152D858(int skillId)
		{
			int index = M151D858(P103364D, P360E, skillId);
			if (index < 0)
			{
				// Unknown skills have no action name.
				return null;
			}
			return P364A[index];
		}

		/// <summary>
		/// At most two followers are allowed. A third one throws.
		/// </summary>
		public void M153D858(AI_FightUnit follower)
		{
			if (firstFollower == null)
			{
				firstFollower = follower;
			}
			else if (secondFollower == null)
			{
				secondFollower = follower;
			}
			else
			{
				throw PrivaLix.Create<Exception>(new Exception("SetContextFindEnemyUnit 没有联想空位！"));
			}
		}

		public bool M154D858(AI_FightUnit unit)
		{
			if (firstFollower != unit)
			{
				return secondFollower == unit;
			}
			return true;
		}

		private void HandleDeath(AI_FightUnit killer, float time)
		{
			// F7206 runs M4074 only while F459594 is below 4.
			if ((int)F7206.F459594 < 4)
			{
				F7206.M4074();
			}
			// Followers are released before OnDie so they search for a new target themselves.
			ReleaseFollower(ref firstFollower);
			ReleaseFollower(ref secondFollower);
			OnDie(killer, time);
			if (killer != null)
			{
				P9114.Event.MD836(killer.F7206, this);
			}
		}

		private void ReleaseFollower(ref AI_FightUnit follower)
		{
			// A dead follower keeps its slot.
			if (follower == null || follower.P91B2)
			{
				return;
			}
			follower.M131D814();
			follower = null;
		}

		protected bool ME515(UnitShape mover, DrawOverheadPanel state)
		{
			if (P9192)
			{
				return true;
			}
			// Waiting on a neighbour through F7226, or F2397141 being set, blocks a new search.
			if (!F7226 && !F2397141)
			{
				M131D814();
				if (P9192)
				{
					return true;
				}
			}
			return false;
		}

		public int P128360E
		{
			get
			{
				return hpStore.ME518(0);
			}
			set
			{
				hpStore.ME517(value);
			}
		}

		/// <summary>
		/// Holds one value as raw bytes from BitConverter. The int and uint accessors read the
		/// first 4 bytes. The float accessors store the value widened to a double, so they need 8
		/// bytes.
		/// </summary>
		public class ByteValue
		{
			private byte[] bytes;

			public ByteValue(int value)
			{
				bytes = BitConverter.GetBytes(value);
			}

			public ByteValue(double value)
			{
				bytes = BitConverter.GetBytes(value);
			}

			public int ME518(int defaultValue)
			{
				return BitConverter.ToInt32(bytes, 0);
			}

			public void ME517(int value)
			{
				bytes = BitConverter.GetBytes(value);
			}

			public float ME4F6(float defaultValue)
			{
				float result = 0f;
				try
				{
					result = (float)BitConverter.ToDouble(bytes, 0);
				}
				catch
				{
					CLog.LogError("_CurrByte  _Out(float o)");
				}
				return result;
			}

			public void M161E4F6(float value)
			{
				try
				{
					bytes = BitConverter.GetBytes((double)value);
				}
				catch
				{
					CLog.LogError("_CurrByte" + value);
					bytes = BitConverter.GetBytes(0f);
				}
			}

			public uint M162E4F6(uint defaultValue)
			{
				return BitConverter.ToUInt32(bytes, 0);
			}

			public void M163E4F6(uint value)
			{
				bytes = BitConverter.GetBytes(value);
			}
		}

		protected class CachedSkill
		{
			public Skill F25971FF;

			public bool F71DC;

			public bool F26171DC;
		}
	}
}
