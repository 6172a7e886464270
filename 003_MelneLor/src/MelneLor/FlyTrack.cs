/*
 * Moves a homing projectile from the caster's grid toward a target unit, re-aiming each update at
 * the target's current position, or its last known spot once it dies. OnJoin sets speed, delays
 * and start point and may spawn a fly fx and a pass-through hit sampler; Update advances the
 * projectile, applies pass hits along the way, and on arrival destroys the fx and applies the main
 * effect. The track stays active until it has arrived and applied that effect.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class FlyTrack : SkillTrack
	{
		private float launchDelay;

		private float arriveDelay;

		private float directionX;

		private float directionY;

		public HashSet<AI_FightUnit> HitUnits;

		private AudioFxInfo flyAudioFx;

		private float endOffsetX;

		private float flySpeed;

		private float positionX;

		private float positionY;

		private bool arrived;

		private bool effectApplied;

		private float arriveTime;

		private SkillAreaSampler hitDetector;

		private float targetX;

		private float targetY;

		private float joinTime;

		private float initialDirectionX;

		private float initialDirectionY;

		private FlyTrack.FlyState state;

		public override bool IsActive
		{
			get
			{
				return !this.arrived || !this.effectApplied;
			}
		}

		public FlyTrack()
		{
		}

		/// <summary>
		/// Shared by the arrival hit and pass-through hits: a unit already recorded by TryRecordHit
		/// is skipped, and pass hits must also match the range's sub-range filter before the effect
		/// runs.
		/// </summary>
		private void ApplyEffect(AI_FightUnit target, float dirX, float dirY, bool isPassHit)
		{
			if (!this.TryRecordHit(target))
			{
				return;
			}
			SkillRangeInfo rangeInfo = this.Effect.RangeInfo;
			if (isPassHit && !RangeTriggerMatch.IsTarget(this.Caster, target, false, rangeInfo.SubRange, rangeInfo.IsSelf, rangeInfo._2rdSubRangeIntArray, rangeInfo._2rdSubRangeFloat, rangeInfo.HeroOrArmy, true))
			{
				return;
			}
			// Pass hits are always flagged as pass hits; the arrival hit uses the track's
			// IsPassHit.
			this.Effect.DoSkillEffect(this.CurrTime, this.Caster, target, this.Context.Skill, this.Context.Level, (isPassHit ? true : this.IsPassHit), dirX, dirY, this.Context.Skill.ArmyDeadType, this.Factor);
			if (target.IsDead)
			{
				// The target is cast to AI_Soldier, so PlayArmyDeadAudio returns early for any
				// non-soldier.
				this.Context.PlayArmyDeadAudio(target as AI_Soldier, this.ownerBattlefield.TotalLostTime);
			}
		}

		public override void OnJoin(AI_Battlefield battlefield, float time)
		{
			base.OnJoin(battlefield, time);
			this.joinTime = this.CurrTime;
			this.targetX = this.Target.OwnerGrid.X;
			this.targetY = this.Target.OwnerGrid.Z;
			this.positionX = this.Caster.OwnerGrid.X;
			this.positionY = this.Caster.OwnerGrid.Z;
			SkillArriveInfo arriveInfo = this.Effect.ArriveInfo;
			this.flyAudioFx = arriveInfo.FeixingwuAudioFxObj;
			if (this.flyAudioFx == null || this.flyAudioFx.Texiaos.Length == 0 || this.flyAudioFx.Texiaos[0] == null)
			{
				this.endOffsetX = 0f;
			}
			else
			{
				this.endOffsetX = this.flyAudioFx.Texiaos[0].OffSetXEnd;
			}
			this.launchDelay = arriveInfo.FeichuYanchi;
			this.arriveDelay = arriveInfo.ArriveTime;
			// FlySpeed is in columns per second; 0 means one column per second, and 2 gives 2 *
			// ColumnSpacing.
			this.flySpeed = (arriveInfo.FlySpeed == 0f ? BaseMap.ColumnSpacing : arriveInfo.FlySpeed * BaseMap.ColumnSpacing);
			float xx = this.Target.OwnerGrid.X;
			float yy = this.Target.OwnerGrid.Z;
			float dirX = xx - this.positionX;
			float dirY = yy - this.positionY;
			AIExtension.Normalize(ref dirX, ref dirY);
			// Caster and target on the same spot give a zero vector, so the caster's facing is
			// used instead.
			if (dirX == dirY && dirX == 0f)
			{
				dirX = this.Caster.DirX;
				dirY = this.Caster.DirZ;
			}
			// The fly fx is only shown when the straight flight takes longer than
			// FlyXianshiMinTime; e.g. distance 3 at flySpeed 6 takes 0.5 seconds.
			if (this.flyAudioFx != null && AIExtension.Distance(this.positionX, this.positionY, xx, yy) / this.flySpeed > arriveInfo.FlyXianshiMinTime)
			{
				this.FlyFxActor = DrawActorFactory.CreateEffect(this.Caster.OwnerBattlefield, this.flyAudioFx.ID, 0f, arriveInfo.Gensui, this.positionX, 0f, this.positionY, dirX, dirY, this.CurrTime);
				this.FlyFxActor.AddActiveInstance(this.CurrTime);
			}
			this.initialDirectionX = dirX;
			this.initialDirectionY = dirY;
			if (this.Effect.RangeInfo.RangeType == RangeTypeEnum.ObjFlyHit)
			{
				this.hitDetector = PrivaLix.Create<SkillAreaSampler>(new SkillAreaSampler(this.positionX, this.positionY, this.Caster.OwnerBattlefield.GridMap, this.Target, this.HitUnits));
			}
		}

		public override void Update(float deltaTime)
		{
			this.ReduceAllTime();
			if (this.arrived)
			{
				if (this.effectApplied)
				{
					return;
				}
				// With a positive arriveDelay the effect waits after landing; e.g. arriveDelay 0.3
				// applies it on the first update at least 0.3 after arrival.
				if (this.CurrTime - this.arriveTime >= this.arriveDelay)
				{
					this.ApplyEffect(this.Target, this.directionX, this.directionY, false);
					this.effectApplied = true;
				}
			}
			else
			{
				if (this.state == FlyTrack.FlyState.Waiting)
				{
					if (this.CurrTime - this.joinTime < this.launchDelay)
					{
						return;
					}
					this.state = FlyTrack.FlyState.Flying;
				}
				float startX = this.positionX;
				float startY = this.positionY;
				float xx;
				float yy;
				if (!this.Target.IsDead)
				{
					this.Target.GetWorldPos(this.CurrTime, out xx, out yy);
					this.targetX = xx;
					this.targetY = yy;
				}
				else
				{
					xx = this.targetX;
					yy = this.targetY;
				}
				this.directionX = xx - startX;
				this.directionY = yy - startY;
				AIExtension.Normalize(ref this.directionX, ref this.directionY);
				// The goal is pulled back by endOffsetX along the approach: start (0,0), target
				// (10,0), offset 0.5 gives goal (9.5,0), and the direction is recomputed toward
				// it.
				xx -= this.endOffsetX * this.directionX;
				yy -= this.endOffsetX * this.directionY;
				this.directionX = xx - startX;
				this.directionY = yy - startY;
				AIExtension.Normalize(ref this.directionX, ref this.directionY);
				float step = this.flySpeed * deltaTime;
				// Arrival happens when the remaining distance fits in this update's step, snapping
				// to the goal instead of overshooting.
				if (AIExtension.Distance(startX, startY, xx, yy) <= step)
				{
					this.arrived = true;
					this.positionX = xx;
					this.positionY = yy;
				}
				else
				{
					this.positionX += this.directionX * step;
					this.positionY += this.directionY * step;
				}
				if (this.FlyFxActor != null)
				{
					// The fx is tweened linearly from the old to the new position over this
					// update's deltaTime.
					this.FlyFxActor.AddToX(MakingUpFunc.Linear, this.CurrTime, startX, this.positionX, deltaTime);
					this.FlyFxActor.AddToZ(MakingUpFunc.Linear, this.CurrTime, startY, this.positionY, deltaTime);
				}
				this.ReduceTime(deltaTime);
				if (this.hitDetector != null)
				{
					this.hitDetector.UpdateRange(this.CurrTime, this.positionX, this.positionY, delegate(AI_FightUnit f)
					{
						this.ApplyEffect(f, this.directionX, this.directionY, true);
					});
				}
				if (this.arrived)
				{
					if (this.FlyFxActor != null)
					{
						this.ownerBattlefield.WorldActor.AddDestroyInstance(this.CurrTime, this.FlyFxActor.ActorID);
					}
					if (this.arriveDelay > 0f)
					{
						this.arriveTime = this.CurrTime;
					}
					else
					{
						this.ApplyEffect(this.Target, this.directionX, this.directionY, false);
						this.effectApplied = true;
					}
				}
			}
		}

		private enum FlyState
		{
			Waiting,
			Flying
		}
	}
}
