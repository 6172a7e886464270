/*
 * Holds the combat logic that every battlefield unit shares: HP loss and healing with death
 * handling, grid occupancy and timed movement, target search with neighbour-following, and skill
 * selection, queuing and casting. Subclasses supply stats, skills and visuals through the abstract
 * members, and this class drives the flow. AttackEnemy picks a skill and queues it with
 * AddCacheSkill. CastCachedSkill later hands the queue head to CastSkill, which collects targets
 * and registers tracks with the battlefield's EffectTrackManage through LaunchTargetHit,
 * LaunchBoxHit and LaunchShapeTrack. Units share state through FightGrid.Unit cells written by
 * SetGridObj and SetGridObjFast, and through up to two follower slots that receive this unit's
 * Enemy whenever it is assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MelneLor
{
	public abstract class AI_FightUnit : AI_Object
	{
		/// <summary>
		/// While this is true, EnsureEnemy does not start a new SearchEnemy.
		/// </summary>
		public bool IsInFindEnemyQueue;

		/// <summary>
		/// Set by TryFollowNeighbor after this unit registers as a neighbour's follower. It is
		/// cleared in PassTargetToFollowers whenever this unit's Enemy is assigned, which includes
		/// the leader handing its target down.
		/// </summary>
		protected bool waitingForNeighbor;

		/// <summary>
		/// Backing field for State.
		/// </summary>
		public HeroST _state;

		/// <summary>
		/// DirX and DirZ hold the facing direction. They are written as out values by the movement
		/// calls and by the facing code in CastSkill and FaceSkillTarget. GetCehouGrids, the sound
		/// helpers and the shape sweeps read them.
		/// </summary>
		public float DirX;

		public float DirZ;

		/// <summary>
		/// In Kuafu fights, Add_HP caps HP at this fraction of FinalMaxHP. For example, 0.5 with a
		/// FinalMaxHP of 1000 caps healing at 500. The default of 1 keeps the full cap.
		/// </summary>
		public float XianzhiHpMaxBfb = 1f;

		/// <summary>
		/// The grid named by the latest SetOwnerGrid call, which OwnerGrid returns. It can be null
		/// after the unit is evicted by SetGridObj.
		/// </summary>
		private FightGrid currentGrid;

		/// <summary>
		/// moveStartTime and moveDuration bound the interpolation window that GetWorldPos uses
		/// between previousGrid and currentGrid.
		/// </summary>
		private float moveStartTime;

		private float moveDuration;

		/// <summary>
		/// Backing field for Enemy. Assign through the Enemy setter so that followers receive the
		/// target too.
		/// </summary>
		private AI_FightUnit targetUnit;

		public ArmySquare OwnerArmySquare;

		/// <summary>
		/// firstFollower and secondFollower are the two slots for units waiting to copy this unit's
		/// target. SetContextFindEnemyUnit fills them. PassTargetToFollowers and ReleaseFollower
		/// empty them.
		/// </summary>
		private AI_FightUnit firstFollower;

		private AI_FightUnit secondFollower;

		/// <summary>
		/// The HP store starts at 100 and is overwritten through CurrHP. Reads and writes go only
		/// through GetInt and SetInt.
		/// </summary>
		private ByteValue hpStore = new ByteValue(100);

		/// <summary>
		/// True while the JinYuan swap for JinshenSkill is in effect. CastSkill sets it. MoveTo,
		/// ResumeMoving and casting any other skill undo the swap and clear it.
		/// </summary>
		public bool IsJinshenModel = false;

		protected FightGrid previousGrid;

		/// <summary>
		/// Read only by DoReadyEnter.
		/// </summary>
		public bool IndentPos = false;

		/// <summary>
		/// SearchEnemy takes a live storedAttacker first and then clears this field, so it is used
		/// at most once.
		/// </summary>
		protected AI_FightUnit storedAttacker;

		public bool IsFirstMove = true;

		public abstract float WaitTime
		{
			get;
		}

		protected abstract void OnDie(AI_FightUnit killer, float time);

		public abstract ActionRestriction ActionsLimit
		{
			get;
		}

		protected abstract void PlayExplodedDieEffect(AI_FightUnit killer);

		protected abstract void PlayEscapeEffect(float time, float speed);

		protected abstract void PlayCommonDieEffect(AI_FightUnit killer);

		protected abstract void PlayFlyDieEffect(AI_FightUnit killer, byte flyPower);

		public abstract AI_FightUnit FindEnemy(bool option);

		public abstract AI_Battlefield OwnerBattlefield
		{
			get;
		}

		public abstract int DataID
		{
			get;
		}

		public abstract void DoAI();

		public abstract void Wait(float seconds);

		public abstract ArmyFlag Flag
		{
			get;
		}

		public abstract UnitType UnitType
		{
			get;
		}

		public abstract int AtkRange
		{
			get;
		}

		public abstract float FinalSpeed
		{
			get;
		}

		public abstract int FinalMaxHP
		{
			get;
		}

		public abstract int FinalBishaGL
		{
			get;
		}

		public abstract float FinalNu
		{
			get;
		}

		public abstract void HitMe(AI_FightUnit attacker);

		public abstract void PlayHitAction(string action, float dirX, float dirZ);

		public abstract void SwapJinYuan(bool restore);

		public abstract Skill[] BishaSkills
		{
			get;
		}

		public abstract Skill[] SkillObjs
		{
			get;
		}

		public abstract Skill JinshenSkill
		{
			get;
		}

		public abstract short ModelRange
		{
			get;
		}

		public abstract string[] SkillAtks
		{
			get;
		}

		public abstract short[] SkillLevels
		{
			get;
		}

		public abstract void MountActor(float time, DrawActorBase actor);

		public abstract short SuperSkillCountWeight
		{
			get;
		}

		public abstract int Level
		{
			get;
		}

		public abstract FightAttr Speed
		{
			get;
		}

		public abstract FightAttr MaxHP
		{
			get;
		}

		public abstract FightAttr Wugong
		{
			get;
		}

		public abstract FightAttr Fagong
		{
			get;
		}

		public abstract FightAttr Fafang
		{
			get;
		}

		public abstract I_AAttr Tipo
		{
			get;
		}

		public abstract I_AAttr Wuli
		{
			get;
		}

		public abstract I_AAttr Zhili
		{
			get;
		}

		public abstract I_AAttr Tongshuai
		{
			get;
		}

		public abstract I_AAttr NengliangHuifu
		{
			get;
		}

		public abstract I_AAttr HPHuifu
		{
			get;
		}

		public abstract FightAttr Nu
		{
			get;
		}

		public abstract FightAttr Wufang
		{
			get;
		}

		public abstract RateAttr AddFYL
		{
			get;
		}

		public abstract RateAttr AddBSGL
		{
			get;
		}

		public abstract int ID
		{
			get;
		}

		public abstract int JinshenSkillID
		{
			get;
		}

		public abstract EffectBuffManager EffectBuffManage
		{
			get;
		}

		/// <summary>
		/// Queue of skills waiting for CastCachedSkill. AddCacheSkill puts IsShouDong skills at the
		/// head and appends the rest.
		/// </summary>
		protected List<CachedSkill> cachedSkills = PrivaLix.Create<List<CachedSkill>>(new List<CachedSkill>());

		/// <summary>
		/// Scratch list for AttackEnemy's weighted roll. It is cleared before every roll.
		/// </summary>
		private List<KeyValuePair<int, short>> extraSkillWeights = PrivaLix.Create<List<KeyValuePair<int, short>>>(new List<KeyValuePair<int, short>>());

		/// <summary>
		/// Returns None when the effect has no PiaoXue. Otherwise it returns the value 1 for
		/// General skills and 2 for any other skill type.
		/// </summary>
		public static PiaoXueType GeneratePiaoxueType(Skill skill, SkillEffect effect)
		{
			if (!effect.PiaoXue)
			{
				return PiaoXueType.None;
			}
			return (PiaoXueType)((skill.SkillType != SkillType.General) ? 2 : 1);
		}

		/// <summary>
		/// Does nothing for units that are already dead or when the battlefield FightST is 10 or
		/// more. Otherwise it subtracts damage, credits hero attackers, and on death runs
		/// HandleDeath, one die effect and OnUnityDie, in that order.
		/// </summary>
		public virtual void Lost_HP(int damage, AI_FightUnit attacker, DieEffect dieEffect, bool option, PiaoXueType piaoXue, byte flyPower)
		{
			if (IsDead || (int)OwnerBattlefield.FightST >= 10)
			{
				return;
			}
			if (attacker != null)
			{
				AI_Hero hero = AI_Hero.As(attacker);
				if (hero != null)
				{
					// The credited amount is limited to the HP left, so overkill is not counted.
					// For example, 30 HP taking 50 damage credits 30.
					int hits = System.Math.Min(CurrHP, damage);
					hero.AddHitCount(hits);
					// Hero-hit statistics count only when the victim is a Hero and the attacker's
					// ID differs from the victim's.
					if (attacker.ID != ID && UnitType == UnitType.Hero)
					{
						hero.AddHeroHits(hits);
					}
				}
			}
			// HP never stays negative, so IsDead's test for zero or below holds after the clamp.
			CurrHP -= damage;
			if (CurrHP < 0)
			{
				CurrHP = 0;
			}
			if (IsDead)
			{
				// Death timing comes from the attacker's battlefield TotalLostTime. With no
				// attacker, the unit's own battlefield is used.
				float totalLostTime = (attacker != null ? attacker : this).OwnerBattlefield.TotalLostTime;
				HandleDeath(attacker, totalLostTime);
				// Putong, Taopao and Baozha have their own effects. Any other DieEffect falls to
				// the fly effect with flyPower.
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
				default:
					PlayFlyDieEffect(attacker, flyPower);
					break;
				}
				// The battlefield is told about the death only after the die effect has been
				// queued.
				OwnerBattlefield.OnUnityDie(this);
			}
		}

		/// <summary>
		/// Dead units are never healed. The cap is FinalMaxHP, scaled by XianzhiHpMaxBfb in Kuafu
		/// fights. Healing that passes the cap is split into the part applied and the overflow. For
		/// example, 900 HP healed by 200 with a cap of 1000 applies 100 and overflows 100. Hero
		/// healers get both numbers only when countStats is true.
		/// </summary>
		public virtual void Add_HP(AI_FightUnit healer, int amount, bool option, bool countStats = true)
		{
			if (!IsDead)
			{
				int maxHp = FinalMaxHP;
				if (ownerBattlefield.GetFightParameter().fightType == FightType.Kuafu)
				{
					Debug.Log((object)("-------------------xianzhibaifenbi------------------------" + XianzhiHpMaxBfb + ">>>>>>>" + FinalMaxHP));
					maxHp = Convert.ToInt32(XianzhiHpMaxBfb * (float)FinalMaxHP);
				}
				CurrHP += amount;
				int healed = 0;
				int overflow = 0;
				if (CurrHP > maxHp)
				{
					overflow = CurrHP - maxHp;
					healed = amount - overflow;
					CurrHP = maxHp;
				}
				else
				{
					overflow = 0;
					healed = amount;
				}
				if (healer != null)
				{
					AI_Hero hero;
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

		/// <summary>
		/// Does nothing for a dead unit. In Kuafu fights with forceDie, the unit really dies: HP
		/// goes to 0, heroes show an HP change, and HandleDeath runs. Otherwise HP is left as it
		/// is, and a hero only has RemoveTX applied. In both cases the escape effect plays and
		/// OnUnityDie removes the unit from the battlefield.
		/// </summary>
		public void DoEscape(AI_FightUnit killer, float time, bool forceDie, float speed)
		{
			if (!IsDead)
			{
				// True when the fight type is not Kuafu.
				bool notCrossServer = AI_Single.Battlefield.GetFightParameter().fightType != FightType.Kuafu;
				if (forceDie && !notCrossServer)
				{
					CurrHP = 0;
					if (UnitType == UnitType.Hero)
					{
						// The last argument is the killer's square hero DataID, or 0 when there is
						// no killer.
						OwnerArmySquare.OverheadPanel.AddHPChange(time, 0, 0f, AI_Hero.As(killer) != null, true, (killer == null) ? 0 : killer.OwnerArmySquare.Hero.DataID);
					}
					HandleDeath(killer, time);
				}
				else if (UnitType == UnitType.Hero)
				{
					((AI_Hero)this).RemoveTX(time);
				}
				PlayEscapeEffect(time, speed);
				OwnerBattlefield.OnUnityDie(this);
			}
		}

		/// <summary>
		/// Returns false and switches back to Moveing when Enemy is null or dead, so AttackEnemy
		/// stops before using Enemy.
		/// </summary>
		public bool CheckEnemy(UnitShape mover)
		{
			if (!IsEnemyValid)
			{
				State = HeroST.Moveing;
				return false;
			}
			return true;
		}

		/// <summary>
		/// On a move within the same row, the unit takes the speed of an ally in the cell two
		/// columns away in the direction of travel. For example, a move right from column 4 checks
		/// column 6. Moves that change row always use FinalSpeed. The method also updates grid
		/// occupancy, unlike MoveTo.
		/// </summary>
		protected void MoveKeepingPace(FightGrid destination, UnitShape mover, List<DrawActorBase> mounts)
		{
			int row = OwnerGrid.Row;
			int column = OwnerGrid.Column;
			float speed = FinalSpeed;
			if (destination.Row == row)
			{
				if (destination.Column > column)
				{
					FightGrid aheadGrid = OwnerBattlefield.GridMap.GetCell(column + 2, row);
					if (aheadGrid != null && aheadGrid.IsOccupied && aheadGrid.Unit.Flag == Flag)
					{
						speed = aheadGrid.Unit.FinalSpeed;
					}
				}
				else
				{
					FightGrid behindGrid = OwnerBattlefield.GridMap.GetCell(column - 2, row);
					if (behindGrid != null && behindGrid.IsOccupied && behindGrid.Unit.Flag == Flag)
					{
						speed = behindGrid.Unit.FinalSpeed;
					}
				}
			}
			// The step length is the unit speed times the grid step ColumnSpacing.
			float stepLength = speed * BaseMap.ColumnSpacing;
			// The mover returns the move duration and writes the new facing into DirX and DirZ.
			// Each mount call then writes the same out values again.
			float duration = mover.TimeNeededToMove(CurrTime, OwnerGrid.X, OwnerGrid.Z, destination.X, destination.Z, stepLength, out DirX, out DirZ);
			if (mounts != null)
			{
				for (int i = 0; i < mounts.Count; i++)
				{
					mounts[i].AddMoveTo(CurrTime, OwnerGrid.X, OwnerGrid.Z, destination.X, destination.Z, stepLength, out DirX, out DirZ);
				}
			}
			// The order matters. The reservation is cleared on the old grid while OwnerGrid still
			// points at it, then the position is moved, then the new grid is reserved. Swapping
			// the first two steps would clear the destination instead.
			SetGridObjFast(null);
			SetOwnerGrid(destination, CurrTime, duration);
			SetGridObjFast(this);
			// The move duration is charged through ReduceTime, so the unit's next action waits for
			// the move to finish.
			ReduceTime(duration);
		}

		/// <summary>
		/// Only records the position and timing. FightGrid.Unit is not touched, so callers pair
		/// this with SetGridObj or SetGridObjFast.
		/// </summary>
		public void SetOwnerGrid(FightGrid grid, float startTime, float duration)
		{
			// The previous grid is kept in previousGrid as the start point for interpolation in GetWorldPos.
			// A null OwnerGrid keeps the older previousGrid.
			if (OwnerGrid != null)
			{
				previousGrid = OwnerGrid;
			}
			currentGrid = grid;
			moveStartTime = startTime;
			moveDuration = duration;
		}

		/// <summary>
		/// Interpolates linearly between previousGrid and currentGrid. For example, with x going
		/// from 0 to 10, a start time of 2, a duration of 4 and time 3, progress is 0.25 and x is
		/// 2.5. A zero duration never divides, because any time at or after the start takes the
		/// first branch.
		/// </summary>
		public void GetWorldPos(float time, out float x, out float z)
		{
			if (previousGrid == null || time >= moveStartTime + moveDuration)
			{
				x = currentGrid.X;
				z = currentGrid.Z;
			}
			else if (time <= moveStartTime)
			{
				x = previousGrid.X;
				z = previousGrid.Z;
			}
			else
			{
				float progress = (time - moveStartTime) / moveDuration;
				x = previousGrid.X + (currentGrid.X - previousGrid.X) * progress;
				z = previousGrid.Z + (currentGrid.Z - previousGrid.Z) * progress;
			}
		}

		/// <summary>
		/// Writes occupant into the footprint cells with no occupancy check and no eviction, so any
		/// unit already in those cells is overwritten. Passing null clears the footprint. Cells are
		/// found from the current OwnerGrid, which must therefore not be null.
		/// </summary>
		public void SetGridObjFast(AI_FightUnit occupant)
		{
			// Units with a ModelRange body size occupy several grids. The offset table is chosen by
			// row parity, 1 - row % 2, because odd and even rows are staggered.
			if (ModelRange > 0)
			{
				// GetCell returns null for cells off the map, and those cells are skipped.
				DamoxingYindaoInfo.Offset[] body = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(ModelRange, 1 - OwnerGrid.Row % 2);
				int count = body.Length;
				for (int i = 0; i < count; i++)
				{
					DamoxingYindaoInfo.Offset offset = body[i];
					FightGrid grid = OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column + offset.offsetX, OwnerGrid.Row + offset.offsetZ);
					if (grid != null)
					{
						grid.Unit = occupant;
					}
				}
				// The ring of size ModelRange - 1 is also written, both when occupying and when
				// clearing.
				{
					DamoxingYindaoInfo.Offset[] body2 = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(ModelRange - 1, 1 - OwnerGrid.Row % 2);
					count = body2.Length;
					for (int j = 0; j < count; j++)
					{
						DamoxingYindaoInfo.Offset offset2 = body2[j];
						FightGrid grid2 = OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column + offset2.offsetX, OwnerGrid.Row + offset2.offsetZ);
						if (grid2 != null)
						{
							grid2.Unit = occupant;
						}
					}
				}
			}
			else
			{
				OwnerGrid.Unit = occupant;
			}
		}

		/// <summary>
		/// Returns false only when occupant is non-null, force is false and some footprint cell is
		/// already taken. With force, each unit in the way is evicted before the cell is written.
		/// Passing null clears the footprint and always succeeds.
		/// </summary>
		public bool SetGridObj(AI_FightUnit occupant, bool force)
		{
			// The first pass only checks the footprint from size ModelRange down to 0 and changes
			// nothing. A refusal therefore leaves the map untouched.
			if (ModelRange > 0)
			{
				for (int size = ModelRange; size >= 0; size--)
				{
					DamoxingYindaoInfo.Offset[] body = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size, 1 - OwnerGrid.Row % 2);
					int count = body.Length;
					for (int i = 0; i < count; i++)
					{
						DamoxingYindaoInfo.Offset offset = body[i];
						FightGrid grid = OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column + offset.offsetX, OwnerGrid.Row + offset.offsetZ);
						if (occupant != null && grid != null && grid.Unit != null && !force)
						{
							return false;
						}
					}
				}
				// Unlike SetGridObjFast, this pass writes every size from ModelRange down to 0.
				for (int size2 = ModelRange; size2 >= 0; size2--)
				{
					DamoxingYindaoInfo.Offset[] body2 = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size2, 1 - OwnerGrid.Row % 2);
					int count2 = body2.Length;
					for (int j = 0; j < count2; j++)
					{
						DamoxingYindaoInfo.Offset offset2 = body2[j];
						FightGrid grid2 = OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column + offset2.offsetX, OwnerGrid.Row + offset2.offsetZ);
						if (grid2 != null)
						{
							if (grid2.Unit != null && occupant != null)
							{
								AI_FightUnit evictedUnit = grid2.Unit;
								// The evicted unit first clears its own footprint and then loses
								// its grid. Only after that is this cell written with the new
								// occupant.
								evictedUnit.SetGridObj(null, true);
								evictedUnit.SetOwnerGrid(null, 0f, 0f);
							}
							grid2.Unit = occupant;
						}
					}
				}
			}
			else
			{
				// Single-cell units check and write only OwnerGrid.
				if (occupant != null && OwnerGrid.Unit != null)
				{
					if (force)
					{
						AI_FightUnit evictedUnit = OwnerGrid.Unit;
						evictedUnit.SetGridObj(null, true);
						// The evicted unit's own clear empties this grid, so the unit is kept
						// aside to reset its position.
						evictedUnit.SetOwnerGrid(null, 0f, 0f);
					}
					else
					{
						return false;
					}
				}
				// OwnerGrid can be null after this unit has itself been evicted.
				if (OwnerGrid != null)
				{
					OwnerGrid.Unit = occupant;
				}
			}
			return true;
		}

		/// <summary>
		/// Hands the unit to the battlefield's shared find-enemy cache, the last fallback in
		/// SearchEnemy.
		/// </summary>
		public void AddToFindEnemy()
		{
			OwnerBattlefield.AddToFindEnemyCache(this);
		}

		/// <summary>
		/// Places the shape on its grid, with the x position shifted when IndentPos is set. It then
		/// plays a move from one DirX/DirZ step behind with a step length of 10000, and stops
		/// forward motion. For the square's flag leader, it also creates the flag actor, moved
		/// along the same short path.
		/// </summary>
		public virtual void DoReadyEnter(float time, UnitShape mover)
		{
			float x = OwnerGrid.X;
			float z = OwnerGrid.Z;
			// With IndentPos set, the x position is shifted by an amount that depends on the army
			// side.
			if (IndentPos)
			{
				x += AIExtension.GetPositionMidLine(Flag);
			}
			float fromZ = z - DirZ;
			float fromX = x - DirX;
			mover.SetPosition(OwnerBattlefield, time, x, 0f, z);
			mover.TimeNeededToMove(time, fromX, fromZ, x, z, 10000f, out float _, out float _);
			mover.StopGoForward(time);
			AI_Soldier leader = this as AI_Soldier;
			// Only the leader of OwnerArmySquare spawns an escort. The escort becomes the only entry in
			// FlagMounts.
			if (leader != null && OwnerArmySquare.mFlagHeroActor == leader)
			{
				float startTime = time;
				// The flag side byte is 0 for Attacker and 1 for the other side.
				SquareFlogEvInfo escort = DrawActorFactory.CreateFlag(OwnerBattlefield, startTime, (byte)((Flag == ArmyFlag.Attacker) ? 0 : 1));
				escort.AddActiveInstance(startTime);
				escort.AddMoveTo(startTime, fromX, fromZ, x, z, 1000f, out float _, out float _);
				OwnerArmySquare.FlagActor = escort;
				OwnerArmySquare.FlagMounts.Clear();
				OwnerArmySquare.FlagMounts.Add(escort);
			}
		}

		/// <summary>
		/// Target search, in priority order: first a stored live storedAttacker, then an adjacent enemy
		/// for close range units or a same-row enemy for ranged units, then following an allied
		/// neighbour, and last the shared find-enemy cache.
		/// </summary>
		protected void SearchEnemy()
		{
			ArmyFlag enemyFlag = AIExtension.GetOpponentFlag(Flag);
			GridMap gridMap = OwnerBattlefield.GridMap;
			int column = OwnerGrid.Column;
			int row = OwnerGrid.Row;
			if (storedAttacker != null && !storedAttacker.IsDead)
			{
				Enemy = storedAttacker;
				storedAttacker = null;
				State = HeroST.Fighting;
				// Each successful pick switches to Fighting and charges a 0.1 delay through
				// ReduceTime.
				ReduceTime(0.1f);
				return;
			}
			if (IsMelee)
			{
				// Melee units scan neighbour directions 3 through 8 and take the first live enemy
				// found.
				for (int i = 3; i < 9; i++)
				{
					FightGrid grid = gridMap.GetNeighbor(column, row, i);
					if (grid == null || !grid.IsOccupied)
					{
						continue;
					}
					FightGrid neighbor = grid;
					if (!neighbor.Unit.IsDead && neighbor.Unit.Flag == enemyFlag)
					{
						Enemy = neighbor.Unit;
						State = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
				}
			}
			else
			{
				int range = AtkRange;
				// Ranged units scan from the farthest offset inward, checking right before left at
				// each offset, so the farthest enemy in the row wins. For example, with AtkRange 3
				// the order is +3, -3, +2, -2, +1, -1.
				for (int offset = range; offset > 0; offset--)
				{
					FightGrid rightGrid = gridMap.GetCell(column + offset, row);
					if (rightGrid != null && rightGrid.IsOccupied && rightGrid.Unit.Flag == enemyFlag && !rightGrid.Unit.IsDead)
					{
						Enemy = rightGrid.Unit;
						State = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
					FightGrid leftGrid = gridMap.GetCell(column - offset, row);
					if (leftGrid != null && leftGrid.IsOccupied && leftGrid.Unit.Flag == enemyFlag && !leftGrid.Unit.IsDead)
					{
						Enemy = leftGrid.Unit;
						State = HeroST.Fighting;
						ReduceTime(0.1f);
						return;
					}
				}
			}
			// The right neighbour is tried first. Only when both neighbours fail does the unit
			// join the battlefield cache.
			if (!TryFollowNeighbor(OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column + 1, OwnerGrid.Row)) && !TryFollowNeighbor(OwnerBattlefield.GridMap.GetCell(OwnerGrid.Column - 1, OwnerGrid.Row)))
			{
				AddToFindEnemy();
			}
		}

		/// <summary>
		/// Returns true when the unit either copied a live ally's valid target and resumed moving,
		/// or registered as that ally's follower. Returns false for a missing, dead or hostile
		/// neighbour, or one already following this unit.
		/// </summary>
		private bool TryFollowNeighbor(FightGrid grid)
		{
			if (grid == null)
			{
				return false;
			}
			AI_FightUnit neighbor = grid.Unit;
			if (neighbor == null || neighbor.Flag != Flag || neighbor.IsDead)
			{
				return false;
			}
			if (neighbor.IsEnemyValid)
			{
				Enemy = neighbor.Enemy;
				ResumeMoving();
				return true;
			}
			// The unit registers with the neighbour only when the neighbour is not already one of
			// this unit's followers. waitingForNeighbor then marks the unit as waiting, so EnsureEnemy will not search
			// again.
			if (!IsInContextFindEnemy(neighbor))
			{
				// SetContextFindEnemyUnit throws when the neighbour already has two followers.
				neighbor.SetContextFindEnemyUnit(this);
				waitingForNeighbor = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs on every assignment to Enemy, including null. Each follower gets the target once
		/// and its slot is freed, and the waiting flag is reset.
		/// </summary>
		private void PassTargetToFollowers()
		{
			// Followers get the new value even when it is null. Their own Enemy setters pass it on
			// to their followers in turn.
			if (firstFollower != null)
			{
				firstFollower.Enemy = Enemy;
				firstFollower = null;
			}
			if (secondFollower != null)
			{
				secondFollower.Enemy = Enemy;
				secondFollower = null;
			}
			waitingForNeighbor = false;
		}

		/// <summary>
		/// IsShouDong skills go to the head of the queue and are cast next. Other skills are cast
		/// in the order they arrive.
		/// </summary>
		public void AddCacheSkill(Skill skill, bool forceAddEffects, bool playTriggerSound)
		{
			CachedSkill item = PrivaLix.Create<CachedSkill>(new CachedSkill
			{
				Skill = skill,
				PlayTriggerSound = playTriggerSound,
				ForceAddEffects = forceAddEffects
			});
			if (skill.IsShouDong)
			{
				cachedSkills.Insert(0, item);
			}
			else
			{
				cachedSkills.Add(item);
			}
		}

		/// <summary>
		/// Switches to Moveing after a 0.1 delay and undoes any JinYuan swap.
		/// </summary>
		private void ResumeMoving()
		{
			State = HeroST.Moveing;
			ReduceTime(0.1f);
			// Restores the JinYuan swap made for JinshenSkill before the unit moves.
			if (IsJinshenModel)
			{
				SwapJinYuan(true);
				IsJinshenModel = false;
			}
		}

		/// <summary>
		/// Checks the target and range, calls HitMe on the enemy, and then picks one skill to
		/// queue. A special skill is tried first, with a single-candidate shortcut or a weighted
		/// roll. If none is picked, or its trigger fails, the unit uses JinshenSkill or
		/// SkillObjs[0].
		/// </summary>
		protected void AttackEnemy(UnitShape mover)
		{
			if (!CheckEnemy(mover))
			{
				return;
			}
			// An enemy out of AtkRange sends the unit back to moving instead of attacking.
			if (!AIExtension.IsWithinCellRange(this, Enemy, AtkRange))
			{
				ResumeMoving();
				return;
			}
			Enemy.HitMe(this);
			Skill skill = null;
			int skillCount = BishaSkills.Length;
			// The special-skill chance is FinalBishaGL out of the 100 values 0 to 99. For example, 30
			// gives 30 in 100.
			if (skillCount > 0 && OwnerBattlefield.RandomInt(0, 99) < FinalBishaGL && ActionsLimit.CanUseSpecialSkill)
			{
				if (skillCount == 1)
				{
					skill = BishaSkills[0];
				}
				else
				{
					// The roll is taken from SuperSkillCountWeight plus the weights added by AddBisha buffs
					// whose skill this unit owns.
					short weighted = SuperSkillCountWeight;
					extraSkillWeights.Clear();
					EffectBuffManage.ForEachBuff(delegate(BuffEntry buff)
					{
						if (buff.Effect.Zhuangtai == SkillEffectBOOLST.AddBisha)
						{
							int skillId = buff.Effect._2ndZhuangtai;
							short weight = (short)buff.Effect._3rdZhuangtai;
							// A buff's weight counts only when its skill id resolves in SkillObjs,
							// or matches JinshenSkillID.
							if (SkillID2Index(SkillObjs, JinshenSkillID, skillId) >= 0)
							{
								extraSkillWeights.Add(PrivaLix.Create(new KeyValuePair<int, short>(skillId, weight)));
								weighted += weight;
							}
						}
					});
					int extraCount = extraSkillWeights.Count;
					// The roll falls in 0 to weighted - 1. If no candidate's running total passes
					// the roll, skill stays null and the normal-skill fallback below applies.
					int roll = OwnerBattlefield.RandomInt(0, weighted - 1);
					short accumulated = 0;
					for (int i = 0; i < skillCount; i++)
					{
						Skill candidate = BishaSkills[i];
						// Cumulative pick. Suppose SuperSkillCountWeight is 100, the candidate weights are 40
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
					// A special skill whose trigger fails is dropped, so the unit falls back to a
					// normal skill.
					if (skillTrigger != null && !CheckSkillTrigger(skillTrigger))
					{
						skill = null;
					}
				}
			}
			if (skill == null)
			{
				// When CanUseNormalSkill is false, the unit only waits for WaitTime and queues nothing.
				if (!ActionsLimit.CanUseNormalSkill)
				{
					ReduceTime(WaitTime);
					return;
				}
				// JinshenSkill is used when the IsAdjacent position test passes. Otherwise the first
				// skill in SkillObjs is used.
				if (JinshenSkill != null && AIExtension.IsAdjacent(OwnerGrid.Column, OwnerGrid.Row, Enemy.OwnerGrid.Column, Enemy.OwnerGrid.Row))
				{
					skill = JinshenSkill;
				}
				else
				{
					skill = SkillObjs[0];
				}
			}
			AddCacheSkill(skill, false, false);
		}

		/// <summary>
		/// Gives three grids around this unit's Enemy: the neighbour opposite this unit's facing
		/// and the two neighbours on either side of it. Directions wrap within 3 to 8. For example,
		/// a front of 3 gives a left of 8 and a right of 4, and a front of 8 gives a right of 3.
		/// </summary>
		public void GetCehouGrids(out FightGrid front, out FightGrid left, out FightGrid right)
		{
			GridMap gridMap = OwnerBattlefield.GridMap;
			FightGrid targetGrid = Enemy.OwnerGrid;
			int frontIndex = gridMap.DirectionFromVector(0f - DirX, 0f - DirZ);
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
			front = gridMap.GetNeighbor(targetGrid.Column, targetGrid.Row, frontIndex);
			left = gridMap.GetNeighbor(targetGrid.Column, targetGrid.Row, leftIndex);
			right = gridMap.GetNeighbor(targetGrid.Column, targetGrid.Row, rightIndex);
			// Off-map or blocked grids are returned as null.
			if (front == null || gridMap.IsBlocked(front))
			{
				front = null;
			}
			if (left == null || gridMap.IsBlocked(left))
			{
				left = null;
			}
			if (right == null || gridMap.IsBlocked(right))
			{
				right = null;
			}
		}

		/// <summary>
		/// Returns false for a null trigger or any trigger that is not BishaJi. The remaining cases
		/// test the type of Enemy, a percentage roll, position, or a range match.
		/// </summary>
		protected bool CheckSkillTrigger(SkillTriggerInfo trigger)
		{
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
				// Cehou passes when this unit stands on one of the three grids that GetCehouGrids
				// returns for its target.
				if (!IsEnemyValid)
				{
					return false;
				}
				Enemy.GetCehouGrids(out FightGrid front, out FightGrid left, out FightGrid right);
				FightGrid grid = OwnerGrid;
				return grid == front || grid == left || grid == right;
			}
			case ObjectTriggerEnum.Gailv:
				// Int_SubBishaTrigger acts as a percent. For example, 25 passes on rolls 0 to 24.
				return OwnerBattlefield.RandomInt(0, 99) < trigger.Int_SubBishaTrigger;
			case ObjectTriggerEnum.Hero:
				return IsEnemyValid && Enemy.UnitType == UnitType.Hero;
			case ObjectTriggerEnum.Soldiers:
				return IsEnemyValid && Enemy.UnitType == UnitType.Soldiers;
			default:
				return IsEnemyValid && RangeTriggerMatch.IsTarget(this, Enemy, false, trigger.BishaRangeTrigger, false, trigger.IntArray_SubBishaTrigger, trigger.Float_SubBishaTrigger, HeroOrArmyEnum.HeroAndSoldiers, true);
			}
		}

		/// <summary>
		/// Plays the sound at this unit's grid, aimed along DirX and DirZ.
		/// </summary>
		public void CreateShifaFX(AudioFxInfo sound)
		{
			AudioFxHelper.CreateAtPosition(CurrTime, sound, OwnerBattlefield, OwnerGrid.X, 0f, OwnerGrid.Z, DirX, DirZ, true);
		}

		/// <summary>
		/// The base targets are always collected. The AddTakeEffects targets are added only when
		/// forceAddEffects is set or AddSkillTrigger passes.
		/// </summary>
		protected virtual void SelectSkillTargets(Skill skill, List<EffectTarget> targets, List<BoxTarget> boxes, bool forceAddEffects, List<SkillRangeArea> shapeHits)
		{
			SkillLogic.CollectSkillTargets(skill, this, targets, boxes, shapeHits);
			if (!forceAddEffects && (skill.AddSkillTrigger == null || !CheckSkillTrigger(skill.AddSkillTrigger)))
			{
				return;
			}
			for (int i = 0; i < skill.AddTakeEffects.Length; i++)
			{
				SkillLogic.CollectEffectTargets(this, skill, skill.AddTakeEffects[i], targets, shapeHits);
			}
		}

		protected void FaceSkillTarget(List<EffectTarget> targets, List<BoxTarget> boxes, List<SkillRangeArea> shapeHits)
		{
			AI_FightUnit faceTarget = Enemy;
			// The facing target is taken from the first target hit, or else the first box hit, but
			// only when there are no shape hits. Otherwise Enemy is kept.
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
				AIExtension.Subtract(OwnerGrid.X, OwnerGrid.Z, faceTarget.OwnerGrid.X, faceTarget.OwnerGrid.Z, out DirX, out DirZ);
				AIExtension.Normalize(ref DirX, ref DirZ);
			}
		}

		/// <summary>
		/// A cast resolves the level, gets target lists, faces the target, swaps the model when
		/// needed, plays the action, sounds and popup, and then launches every hit under one
		/// TrackInfo. Non-passive casts end by charging AtkTime. Passive BeiDongChiXu casts skip
		/// the facing, presentation and time charge.
		/// </summary>
		protected void CastSkill(Skill skill, bool forceAddEffects, bool playTriggerSound)
		{
			// SkillID2Index returns -1 when the skill is not found. A level below 1 makes the unit wait
			// instead of casting.
			int skillIndex = SkillID2Index(SkillObjs, JinshenSkillID, skill.id);
			short skillLevel = SkillLevels[skillIndex];
			if (skillLevel < 1)
			{
				Wait(WaitTime);
				OwnerBattlefield.EffectTrackManage.HoldFor(0.0001f);
				return;
			}
			List<EffectTarget> targets;
			List<BoxTarget> boxes;
			List<SkillRangeArea> shapeHits;
			if (skill.IsShouDong)
			{
				// IsShouDong skills use the hero's prepared target lists, so only AI_Hero units
				// can cast them.
				AI_Hero hero = (AI_Hero)this;
				targets = hero.ShoudongTargetList;
				boxes = hero.ShoudongBoxList;
				shapeHits = hero.ShoudongShapeHitList;
			}
			else
			{
				// Shaped hero skills turn toward the target before targets are selected, because
				// selection depends on DirX and DirZ.
				if (UnitType == UnitType.Hero && skill.HasShape)
				{
					if (!skill.IsShouDong && Enemy != null)
					{
						AIExtension.Subtract(OwnerGrid.X, OwnerGrid.Z, Enemy.OwnerGrid.X, Enemy.OwnerGrid.Z, out DirX, out DirZ);
						AIExtension.Normalize(ref DirX, ref DirZ);
					}
					((AI_Hero)this).CorrectDir();
				}
				targets = PrivaLix.Create<List<EffectTarget>>(new List<EffectTarget>());
				boxes = PrivaLix.Create<List<BoxTarget>>(new List<BoxTarget>());
				shapeHits = PrivaLix.Create<List<SkillRangeArea>>(new List<SkillRangeArea>());
				SelectSkillTargets(skill, targets, boxes, forceAddEffects, shapeHits);
			}
			bool isPassive = skill.SkillType == SkillType.BeiDongChiXu;
			// With nothing to hit, a non-manual cast ends here. Active skills wait 0.3 first, and
			// passive ones return at once. Manual casts go on even with empty lists.
			if (targets.Count < 1 && boxes.Count < 1 && shapeHits.Count < 1 && !skill.IsShouDong)
			{
				if (!isPassive)
				{
					Wait(0.3f);
					OwnerBattlefield.EffectTrackManage.HoldFor(0.0001f);
				}
				return;
			}
			AI_Hero caster = this as AI_Hero;
			if (!isPassive)
			{
				if (shapeHits.Count < 1)
				{
					FaceSkillTarget(targets, boxes, shapeHits);
				}
				// Casting JinshenSkill swaps JinYuan once. Any other skill swaps it back.
				if (skill == JinshenSkill)
				{
					if (!IsJinshenModel)
					{
						SwapJinYuan(false);
						IsJinshenModel = true;
					}
				}
				else if (IsJinshenModel)
				{
					SwapJinYuan(true);
					IsJinshenModel = false;
				}
				// The action plays only for a valid skill index, a FightST below 10 and a nonzero
				// AtkTime.
				if (skillIndex >= 0 && skillIndex < SkillAtks.Length && (int)OwnerBattlefield.FightST < 10 && skill.AtkTime != 0f)
				{
					string action = SkillAtks[skillIndex];
					if (action != null)
					{
						PlayHitAction(action, DirX, DirZ);
					}
				}
				if (playTriggerSound)
				{
					AudioFxInfo triggerSound = skill.ChufaAudioFxObj;
					CreateShifaFX(triggerSound);
				}
				AudioFxInfo shifaAudioFxObj = skill.ShifaAudioFxObj;
				// ShoudongUserRange skills play their cast sound at the hero's GetSDGrid grid
				// instead of the caster's own grid.
				if (skill.SkillType != SkillType.ShoudongUserRange)
				{
					CreateShifaFX(shifaAudioFxObj);
				}
				else
				{
					FightGrid sDGrid = caster.GetSDGrid();
					AudioFxHelper.CreateAtPosition(CurrTime, shifaAudioFxObj, OwnerBattlefield, sDGrid.X, 0f, sDGrid.Z, DirX, DirZ, true);
				}
				if (caster != null)
				{
					DPKey_PopupText.textType textType = DPKey_PopupText.textType.None;
					// Attacker heroes show a popup for Unique, Texing and manual skills. The other
					// side shows one only for manual skills. Skills with no name never show one.
					if (caster.Flag == ArmyFlag.Attacker)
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
						caster.OwnerArmySquare.OverheadPanel.AddPopupText(CurrTime, skill.Name, textType);
					}
				}
			}
			// All hits of this cast share one TrackInfo.
			TrackInfo deadAudioFilter = PrivaLix.Create<TrackInfo>(new TrackInfo(ownerBattlefield, CurrTime, skill, skillLevel));
			CreateEffectTrack(deadAudioFilter, targets);
			LaunchBoxHits(deadAudioFilter, boxes);
			CreateShapeTrack(deadAudioFilter, shapeHits);
			// Manual skills on the Attacker side get a brightness tween on the hero and its panel,
			// and the track manager holds for ShoudongBianliangYanchi.
			if (skill.IsShouDong && Flag == ArmyFlag.Attacker)
			{
				caster.Shape.ApplyTween(MakingUpFunc.SlowDown, CurrTime, HightBrightness, NormalBrightness, 0.3f);
				caster.OwnerArmySquare.OverheadPanel.AddBrightnessTo(MakingUpFunc.SlowDown, CurrTime, HightBrightness, NormalBrightness, 0.3f);
				caster.SpotlightShape.M5E38(CurrTime);
				OwnerBattlefield.EffectTrackManage.HoldFor(MonoEX.Singleton<SData_FightKeyValue>.Single.ShoudongBianliangYanchi);
			}
			if (caster != null)
			{
				OwnerBattlefield.Event.SkillRelease(caster, skill);
			}
			if (!isPassive)
			{
				// Only active casts charge AtkTime, so passive skills do not use up the unit's
				// turn time.
				ReduceTime(skill.AtkTime);
				OwnerArmySquare.M4076(CurrTime);
			}
		}

		private void LaunchBoxHits(TrackInfo hitContext, List<BoxTarget> boxes)
		{
			for (int i = 0; i < boxes.Count; i++)
			{
				LaunchBoxHit(boxes[i], hitContext);
			}
		}

		/// <summary>
		/// Turns one box hit into a track chosen by arrive type: a grid or free fly track, an
		/// angle-timed direct track, or a plain direct track. A direct track with no target listens
		/// on the hit grid. groupBigModels is shared by all hits of one shape.
		/// </summary>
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
						gridTrack.TargetGrid = boxHit.Grid;
					}
					track.GroupBigModels = groupBigModels;
					break;
				}
				default:
					track = PrivaLix.Create<FlyTrack>(new FlyTrack());
					track.GroupBigModels = groupBigModels;
					break;
				}
			}
			else if (box.SkillArriveObj != null && box.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Angle)
			{
				DirectTrack angleTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = angleTrack;
				// Angle arrivals are staggered by index. For example, FeichuYanchi 0.2, ArriveTime
				// 0.1 and Index 3 give an ExistTime of 0.5.
				angleTrack.ExistTime = box.SkillArriveObj.FeichuYanchi + boxHit.Index * box.SkillArriveObj.ArriveTime;
				if (target == null)
				{
					angleTrack.AddListeningGrid(boxHit.Grid);
				}
				track.GroupBigModels = groupBigModels;
			}
			else
			{
				DirectTrack directTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = directTrack;
				if (target == null)
				{
					directTrack.AddListeningGrid(boxHit.Grid);
				}
				track.GroupBigModels = groupBigModels;
			}
			if (track != null)
			{
				track.Caster = this;
				track.Target = target;
				track.Effect = PrivaLix.Create<BoxSkillEffect>(new BoxSkillEffect(box, ownerBattlefield));
				track.IsPassHit = false;
				track.Context = hitContext;
				// Shape, Grid and GridFlyHit ranges set IsPassHit. All other ranges leave it false.
				if (box.SkillRange.RangeType == RangeTypeEnum.Shape)
				{
					track.IsPassHit = true;
				}
				if (box.SkillRange.RangeType == RangeTypeEnum.GridFlyHit || box.SkillRange.RangeType == RangeTypeEnum.Grid)
				{
					track.IsPassHit = true;
				}
				// Box tracks always use Factor 0.
				track.Factor = 0;
				OwnerBattlefield.EffectTrackManage.AddTrack(OwnerBattlefield, track);
			}
		}

		/// <summary>
		/// Every range area gets its own GroupBigModels list. A Shoudong360 rectangle is swept as
		/// lines of ShapeTracks. Any other shape walks the precomputed grid table in
		/// RangeShape.Grids, and long rectangles are stepped further along Direction.
		/// </summary>
		public void CreateShapeTrack(TrackInfo hitContext, List<SkillRangeArea> rangeHits)
		{
			TrackInfo deadAudioFilter = hitContext;
			GridMap gridMap = ownerBattlefield.GridMap;
			for (int i = 0; i < rangeHits.Count; i++)
			{
				SkillRangeArea rangeHit = rangeHits[i];
				bool isbox = rangeHit.BoxInfo != null;
				SkillRangeInfo skillRange = (isbox ? rangeHit.BoxInfo.SkillRange : rangeHit.Effect.SkillRange);
				bool is360 = rangeHit.SourceSkill.SkillType == SkillType.Shoudong360;
				List<AI_FightUnit> GroupBigModels = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
				RangeShape shape = rangeHit.Shape;
				int length = rangeHit.Length;
				byte column = rangeHit.Origin.Column;
				byte row = rangeHit.Origin.Row;
				int width = rangeHit.Width;
				AIDirection direction = rangeHit.Direction;
				XingzhuangEnum xingzhuang = skillRange.Xingzhuang;
				// A Shoudong360 rectangle is swept as parallel lines of ShapeTracks. One hitUnits
				// set is shared across all of those lines.
				if (is360 && xingzhuang == XingzhuangEnum.Rect)
				{
					float dirX = DirX;
					float dirZ = DirZ;
					float originX = rangeHit.Origin.X;
					float originZ = rangeHit.Origin.Z;
					float angle;
					if ((int)skillRange.Direction != 0)
					{
						// The sweep angle is measured from the +X axis. Adding DirectionRadian
						// wraps once past 2π.
						angle = AIExtension.AngleBetween(1f, 0f, dirX, dirZ) + skillRange.DirectionRadian;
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
						// Sideways origin offsets step by twice RowSpacing. Forward and back offsets
						// step by ColumnSpacing.
						float step = ((skillRange.YuandianDirection == SkillRangeDirection.Left || skillRange.YuandianDirection == SkillRangeDirection.Right) ? (BaseMap.RowSpacing * 2f) : BaseMap.ColumnSpacing);
						originX += offsetDirX * step * skillRange.YuandianDis;
						originZ += offsetDirZ * step * skillRange.YuandianDis;
					}
					HashSet<AI_FightUnit> hitUnits = PrivaLix.Create<HashSet<AI_FightUnit>>(new HashSet<AI_FightUnit>());
					// Each line runs length columns, that is length times ColumnSpacing, from its
					// start point along the sweep direction.
					float reach = (float)length * BaseMap.ColumnSpacing;
					float endX = originX + dirX * reach;
					float endZ = originZ + dirZ * reach;
					LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, originX, originZ, endX, endZ);
					// A quarter turn gives the sideways axis that the side lines are spaced along.
					float sideAngle = angle + 1.5707963f;
					if (sideAngle > (float)Math.PI * 2f)
					{
						sideAngle -= (float)Math.PI * 2f;
					}
					AIExtension.AngleToVector(sideAngle, out var sideX, out var sideZ);
					AIExtension.Normalize(ref sideX, ref sideZ);
					// Side lines are placed in pairs, one on each side. For example, width 5 gives
					// 2 pairs plus the centre line, 5 lines in all, with pair j set (j + 1)
					// RowSpacing from the centre.
					int sideCount = (width - 1) / 2;
					for (int j = 0; j < sideCount; j++)
					{
						float sideDistance = BaseMap.RowSpacing * (float)(j + 1);
						float startX = originX + sideX * sideDistance;
						float startZ = originZ + sideZ * sideDistance;
						// Lines with an even j start half a column forward, which follows the
						// staggered rows.
						if (j % 2 == 0)
						{
							startX += dirX * BaseMap.ColumnSpacing / 2f;
							startZ += dirZ * BaseMap.ColumnSpacing / 2f;
						}
						endX = startX + dirX * reach;
						endZ = startZ + dirZ * reach;
						LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, startX, startZ, endX, endZ);
						startX = originX - sideX * sideDistance;
						startZ = originZ - sideZ * sideDistance;
						if (j % 2 == 0)
						{
							startX += dirX * BaseMap.ColumnSpacing / 2f;
							startZ += dirZ * BaseMap.ColumnSpacing / 2f;
						}
						endX = startX + dirX * reach;
						endZ = startZ + dirZ * reach;
						LaunchShapeTrack(GroupBigModels, hitUnits, deadAudioFilter, rangeHit.Effect, startX, startZ, endX, endZ);
					}
					continue;
				}
				// Builds a BoxTarget or an EffectTarget for each grid that exists, depending on
				// whether the area came from a box, and launches it. Off-map grids are ignored.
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
				// The table is read up to length 8 for rectangles. Longer rectangles are extended
				// after the loop.
				int maxLength = ((xingzhuang != XingzhuangEnum.Rect) ? rangeHit.Length : Math.Min(length, 8));
				// Both bounds are inclusive, so Grids must have at least width + 1 columns and
				// maxLength + 1 entries each. Null entries are skipped.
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
							FightGrid grid = gridMap.GetCell(column + rangeGrid.OffsetX, row + rangeGrid.OffsetZ);
							hitGrid(grid, rangeGrid.AngleOrder, rangeGrid.flyRadian);
						}
					}
				}
				// Only rectangles of length 9 or more are extended. Each entry at index 9 from
				// column 1 to width seeds a walk along Direction for length - 9 more cells. For
				// example, length 12 adds 3 cells past the seed. Extended cells use AngleOrder 0.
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
						FightGrid grid2 = gridMap.GetCell(column + edgeGrid.OffsetX, row + edgeGrid.OffsetZ);
						hitGrid(grid2, edgeGrid.AngleOrder, edgeGrid.flyRadian);
						if (grid2 == null)
						{
							continue;
						}
						for (int extend = 9; extend < length; extend++)
						{
							grid2 = gridMap.GetCellInDirection(grid2.Column, grid2.Row, direction);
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

		/// <summary>
		/// All lines of one sweep share hitUnits and groupBigModels. The Z coordinates go into
		/// startY and endY.
		/// </summary>
		private void LaunchShapeTrack(List<AI_FightUnit> groupBigModels, HashSet<AI_FightUnit> hitUnits, TrackInfo hitContext, SkillEffect effect, float startX, float startZ, float endX, float endZ)
		{
			ShapeTrack track = PrivaLix.Create<ShapeTrack>(new ShapeTrack());
			track.GroupBigModels = groupBigModels;
			track.includedArmies = hitUnits;
			track.Caster = this;
			track.Context = hitContext;
			track.Effect = PrivaLix.Create<DirectSkillEffect>(new DirectSkillEffect(effect));
			track.IsPassHit = false;
			// Shape tracks always use Factor 5.
			track.Factor = 5;
			track.startX = startX;
			track.startY = startZ;
			track.endX = endX;
			track.endY = endZ;
			OwnerBattlefield.EffectTrackManage.AddTrack(OwnerBattlefield, track);
		}

		public void CreateEffectTrack(TrackInfo hitContext, List<EffectTarget> targets)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				LaunchTargetHit(targets[i], hitContext);
			}
		}

		/// <summary>
		/// Turns one effect target into a track. Fly arrivals fly to a grid when there is no target
		/// unit or the range is grid-like. Otherwise they use FlyTrack. Only Grid ranges set
		/// IsPassHit here, while box hits also set it for Shape and GridFlyHit ranges.
		/// </summary>
		private void LaunchTargetHit(EffectTarget hit, TrackInfo hitContext, List<AI_FightUnit> groupBigModels = null)
		{
			AI_FightUnit target = hit.Target;
			SkillEffect effect = hit.Effect;
			SkillTrack track = null;
			if (effect.SkillArriveObj != null && effect.SkillArriveObj.ArriveType == SkillArriveInfo.ArriveTypeEnum.Fly)
			{
				bool flyToGrid = false;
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
						gridTrack.TargetGrid = hit.Grid;
					}
					track.GroupBigModels = groupBigModels;
				}
				else
				{
					track = PrivaLix.Create<FlyTrack>(new FlyTrack());
					track.GroupBigModels = groupBigModels;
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
				track.GroupBigModels = groupBigModels;
			}
			else
			{
				DirectTrack directTrack = PrivaLix.Create<DirectTrack>(new DirectTrack());
				track = directTrack;
				if (target == null)
				{
					directTrack.AddListeningGrid(hit.Grid);
				}
				track.GroupBigModels = groupBigModels;
			}
			if (track != null)
			{
				track.Caster = this;
				track.Target = target;
				track.Context = hitContext;
				track.Effect = PrivaLix.Create<DirectSkillEffect>(new DirectSkillEffect(effect));
				track.IsPassHit = false;
				if (effect.SkillRange.RangeType == RangeTypeEnum.Grid)
				{
					track.IsPassHit = true;
				}
				// Target hits carry their own Factor.
				track.Factor = hit.Factor;
				OwnerBattlefield.EffectTrackManage.AddTrack(OwnerBattlefield, track);
			}
		}

		/// <summary>
		/// Starts the move animation, charges its duration and returns it. Unlike MoveKeepingPace,
		/// this does not change OwnerGrid or grid occupancy, so the caller must. Soldiers lose
		/// their queued skills, and their mounts are not moved.
		/// </summary>
		public float MoveTo(FightGrid destination, UnitShape mover, List<DrawActorBase> mounts)
		{
			if (IsJinshenModel)
			{
				SwapJinYuan(true);
				IsJinshenModel = false;
			}
			State = HeroST.Moveing;
			// Soldiers drop any queued skills and move along an arc (AddArcMoveTo) without mounts.
			if (UnitType == UnitType.Soldiers)
			{
				cachedSkills.Clear();
			}
			float speed = FinalSpeed;
			float stepLength = speed * BaseMap.ColumnSpacing;
			float duration;
			if (UnitType == UnitType.Soldiers)
			{
				duration = mover.fxWorldActor.AddArcMoveTo(CurrTime, OwnerGrid.X, OwnerGrid.Z, destination.X, destination.Z, stepLength, out DirX, out DirZ);
			}
			else
			{
				duration = mover.TimeNeededToMove(CurrTime, OwnerGrid.X, OwnerGrid.Z, destination.X, destination.Z, stepLength, out DirX, out DirZ);
				if (mounts != null)
				{
					for (int i = 0; i < mounts.Count; i++)
					{
						mounts[i].AddMoveTo(CurrTime, OwnerGrid.X, OwnerGrid.Z, destination.X, destination.Z, stepLength, out DirX, out DirZ);
					}
				}
			}
			ReduceTime(duration);
			return duration;
		}

		/// <summary>
		/// Returns false when the queue is empty. Otherwise it casts the head entry with its stored
		/// flags and returns true.
		/// </summary>
		protected bool CastCachedSkill()
		{
			if (cachedSkills.Count < 1)
			{
				return false;
			}
			// The head is removed only after it has been cast, so ExistCacheSkill stays true while the cast
			// runs.
			CachedSkill next = cachedSkills[0];
			CastSkill(next.Skill, next.ForceAddEffects, next.PlayTriggerSound);
			cachedSkills.RemoveAt(0);
			return true;
		}

		public bool ExistCacheSkill => cachedSkills.Count > 0;

		/// <summary>
		/// Units with AtkRange 3 or less search adjacent neighbours in SearchEnemy. Larger ranges
		/// scan along the row.
		/// </summary>
		public bool IsMelee => AtkRange <= 3;

		/// <summary>
		/// A unit counts as dead as soon as CurrHP is zero or below. Everything that checks IsDead
		/// follows from this one rule.
		/// </summary>
		public virtual bool IsDead => CurrHP <= 0;

		public bool IsEnemyValid => Enemy != null && !Enemy.IsDead;

		public HeroST State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		public virtual FightGrid OwnerGrid => currentGrid;

		public FightGrid GetOwnerGrid()
		{
			return OwnerGrid;
		}

		/// <summary>
		/// Every assignment, null included, is passed on to the followers and empties their slots.
		/// </summary>
		public virtual AI_FightUnit Enemy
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

		/// <summary>
		/// Returns the index of the first non-null skill with the id. An id not found but equal to
		/// defaultSkillId maps to 0, so the Jinshen skill shares slot 0 of the level and action
		/// tables. Any other miss returns -1.
		/// </summary>
		public static int SkillID2Index(Skill[] skills, int defaultSkillId, int skillId)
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
			if (skillId == defaultSkillId)
			{
				return 0;
			}
			return -1;
		}

		/// <summary>
		/// Returns null when the id does not resolve.
		/// </summary>
		public string GetSkillAtk(int skillId)
		{
			int index = SkillID2Index(SkillObjs, JinshenSkillID, skillId);
			if (index < 0)
			{
				return null;
			}
			return SkillAtks[index];
		}

		/// <summary>
		/// Fills the first free follower slot. With both slots taken it throws, and the message
		/// text is fixed.
		/// </summary>
		public void SetContextFindEnemyUnit(AI_FightUnit follower)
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

		/// <summary>
		/// True when unit is in either follower slot.
		/// </summary>
		public bool IsInContextFindEnemy(AI_FightUnit unit)
		{
			if (firstFollower != unit)
			{
				return secondFollower == unit;
			}
			return true;
		}

		/// <summary>
		/// Runs the death bookkeeping in order: it clears the square's modulus while JoinState is
		/// below 4, releases live followers so they search on their own, calls OnDie, and raises
		/// SquareKill only when there is a killer.
		/// </summary>
		private void HandleDeath(AI_FightUnit killer, float time)
		{
			// OwnerArmySquare runs ClearModulus only while JoinState is below 4.
			if ((int)OwnerArmySquare.JoinState < 4)
			{
				OwnerArmySquare.ClearModulus();
			}
			ReleaseFollower(ref firstFollower);
			ReleaseFollower(ref secondFollower);
			OnDie(killer, time);
			if (killer != null)
			{
				OwnerBattlefield.Event.SquareKill(killer.OwnerArmySquare, this);
			}
		}

		/// <summary>
		/// A live follower runs its own SearchEnemy and its slot is cleared.
		/// </summary>
		private void ReleaseFollower(ref AI_FightUnit follower)
		{
			if (follower == null || follower.IsDead)
			{
				return;
			}
			follower.SearchEnemy();
			follower = null;
		}

		/// <summary>
		/// Returns true when a valid enemy exists or an immediate search finds one. Returns false
		/// while waiting. The target then arrives later through a leader's Enemy assignment or the
		/// find-enemy cache.
		/// </summary>
		protected bool EnsureEnemy(UnitShape mover, DrawOverheadPanel state)
		{
			if (IsEnemyValid)
			{
				return true;
			}
			// Waiting on a neighbour through waitingForNeighbor, or IsInFindEnemyQueue being set, blocks a new search.
			if (!waitingForNeighbor && !IsInFindEnemyQueue)
			{
				SearchEnemy();
				if (IsEnemyValid)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// HP is kept as four BitConverter bytes, and the default argument to GetInt plays no part
		/// in the read.
		/// </summary>
		public int CurrHP
		{
			get
			{
				return hpStore.GetInt(0);
			}
			set
			{
				hpStore.SetInt(value);
			}
		}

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

			public int GetInt(int defaultValue)
			{
				return BitConverter.ToInt32(bytes, 0);
			}

			public void SetInt(int value)
			{
				bytes = BitConverter.GetBytes(value);
			}

			public float GetFloat(float defaultValue)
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

			public void SetFloat(float value)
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

			public uint GetUInt(uint defaultValue)
			{
				return BitConverter.ToUInt32(bytes, 0);
			}

			public void SetUInt(uint value)
			{
				bytes = BitConverter.GetBytes(value);
			}
		}

		/// <summary>
		/// One queued cast, with the arguments that CastCachedSkill passes to CastSkill.
		/// </summary>
		protected class CachedSkill
		{
			public Skill Skill;

			public bool PlayTriggerSound;

			public bool ForceAddEffects;
		}
	}
}
