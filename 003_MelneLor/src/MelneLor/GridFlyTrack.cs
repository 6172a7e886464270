/*
 * Flies a projectile at a fixed point near a target grid rather than at a moving unit. OnJoin
 * computes a jittered end point and the flight time, and queues the fly fx's whole straight or
 * arced path up front; Update samples pass-through hits along that line and, once the flight time
 * has elapsed, hits the unit nearest the target grid. The fx goes back to the AudioFXCache once
 * the track is inactive.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class GridFlyTrack : SkillTrack
	{
		private FlyingFx flyAudioFx;

		private float launchDelay;

		private float joinTime;

		private float directionX;

		private float directionY;

		private float flyDuration;

		private float totalDuration;

		private bool arrived;

		public FightGrid TargetGrid;

		private SkillAreaSampler hitDetector;

		private float startX;

		private float startY;

		private float endX;

		private float endY;

		/// <summary>
		/// True on every update from the end of flight until Update sets arrived, so the landing
		/// runs once.
		/// </summary>
		public bool HasJustArrived
		{
			get
			{
				return this.CurrTime - this.joinTime - this.launchDelay >= this.flyDuration && !this.arrived;
			}
		}

		public override bool IsActive
		{
			get
			{
				return this.CurrTime - this.joinTime - this.launchDelay < this.totalDuration;
			}
		}

		public GridFlyTrack()
		{
		}

		public override void Update(float deltaTime)
		{
			this.ReduceAllTime();
			if (this.hitDetector != null && this.CurrTime - this.joinTime >= this.launchDelay)
			{
				// The sample point moves linearly from start to end over totalDuration, clamped at
				// the end; e.g. 0.5 seconds into a 2 second duration samples the midpoint.
				float progress = Math.Min((this.CurrTime - this.joinTime - this.launchDelay) / this.totalDuration, 1f);
				float x = DP_TweenFuncs.Tween_Linear_Float(this.startX, this.endX, progress);
				float y = DP_TweenFuncs.Tween_Linear_Float(this.startY, this.endY, progress);
				this.hitDetector.UpdateRange(this.CurrTime, x, y, delegate(AI_FightUnit e)
				{
					this.ApplyEffect(e, true);
				});
			}
			if (this.HasJustArrived)
			{
				this.arrived = true;
				this.Target = this.TargetGrid.NearestUnit(this.CurrTime, this.Caster.OwnerBattlefield.GridMap);
				// A target already hit by the sampler is not hit again; on a landing hit
				// totalDuration is cut to flyDuration, so the track goes inactive and drops its fx
				// in this same update.
				if (this.Target != null && (this.hitDetector == null || !this.hitDetector.Contains(this.Target)))
				{
					this.totalDuration = this.flyDuration;
					this.ApplyEffect(this.Target, false);
				}
			}
			if (!this.IsActive && this.flyAudioFx != null)
			{
				this.Caster.OwnerBattlefield.AudioFXCache.DropFX(this.flyAudioFx);
				this.flyAudioFx = null;
			}
		}

		private void ApplyEffect(AI_FightUnit target, bool isPassHit)
		{
			// Dead units and units already recorded by TryRecordHit are skipped.
			if (target.IsDead || !this.TryRecordHit(target))
			{
				return;
			}
			// Nothing applies after the fight has ended. Pass-through hits ignore actors with the
			// caster's value of Flag.
			if (this.Caster.OwnerBattlefield.FightST >= FightST.FightEnd || (isPassHit && target.Flag == this.Caster.Flag))
			{
				return;
			}
			SkillRangeInfo rangeInfo = this.Effect.RangeInfo;
			if (RangeTriggerMatch.IsTarget(this.Caster, target, false, rangeInfo.SubRange, rangeInfo.IsSelf, rangeInfo._2rdSubRangeIntArray, rangeInfo._2rdSubRangeFloat, rangeInfo.HeroOrArmy, true))
			{
				this.Effect.DoSkillEffect(this.CurrTime, this.Caster, target, this.Context.Skill, this.Context.Level, (isPassHit ? true : this.IsPassHit), this.directionX, this.directionY, this.Context.Skill.ArmyDeadType, this.Factor);
				if (target.IsDead)
				{
					this.Context.PlayArmyDeadAudio(target as AI_Soldier, this.ownerBattlefield.TotalLostTime);
				}
			}
		}

		public override void OnJoin(AI_Battlefield battlefield, float time)
		{
			base.OnJoin(battlefield, time);
			this.joinTime = this.CurrTime;
			SkillArriveInfo arriveInfo = this.Effect.ArriveInfo;
			AudioFxInfo feixingwuAudioFxObj = arriveInfo.FeixingwuAudioFxObj;
			TexiaoInfo texiaoInfo = (feixingwuAudioFxObj != null && feixingwuAudioFxObj.Texiaos.Length > 0) ? feixingwuAudioFxObj.Texiaos[0] : null;
			this.startX = this.Caster.OwnerGrid.X;
			this.startY = this.Caster.OwnerGrid.Z;
			if (this.TargetGrid == null)
			{
				this.TargetGrid = this.Target.OwnerGrid;
			}
			// The end point is shifted back in X by the first fx entry's OffSetX minus OffSetXEnd,
			// when such an entry exists.
			this.endX = this.TargetGrid.X - ((texiaoInfo == null) ? 0f : (texiaoInfo.OffSetX - texiaoInfo.OffSetXEnd));
			this.endY = this.TargetGrid.Z;
			float scatter = BaseMap.ColumnSpacing / 2f;
			int scatterRange = (int)(scatter * 100f);
			// Each axis is jittered by RandomInt(0, scatterRange) / 100 - scatter; with
			// ColumnSpacing 2, scatter is 1 and range 100, and a roll of 30 moves the end by -0.7.
			this.endX += battlefield.RandomInt(0, scatterRange) / 100f - scatter;
			this.endY += battlefield.RandomInt(0, scatterRange) / 100f - scatter;
			float heightOffset = (texiaoInfo == null) ? 0f : (texiaoInfo.OffSetYEnd - texiaoInfo.OffSetY);
			float distance = AIExtension.Distance(this.startX, this.startY, this.endX, this.endY);
			AIExtension.Subtract(this.startX, this.startY, this.endX, this.endY, out this.directionX, out this.directionY);
			AIExtension.Normalize(ref this.directionX, ref this.directionY);
			// Speed is FlySpeed columns per second, or one column per second when FlySpeed is 0;
			// flight time is distance divided by it.
			float speed = (arriveInfo.FlySpeed != 0f) ? (arriveInfo.FlySpeed * BaseMap.ColumnSpacing) : BaseMap.ColumnSpacing;
			float flyTime = distance / speed;
			this.launchDelay = arriveInfo.FeichuYanchi;
			this.flyDuration = flyTime;
			this.totalDuration = this.flyDuration;
			if (feixingwuAudioFxObj != null)
			{
				float launchTime = this.CurrTime + this.launchDelay;
				this.flyAudioFx = battlefield.AudioFXCache.AddFX(feixingwuAudioFxObj.ID, launchTime, this.startX, this.startY, arriveInfo.Gensui, this.directionX, this.directionY);
				this.FlyFxActor = this.flyAudioFx.Actor;
				if (arriveInfo.FlyArc > 0f)
				{
					// The arc adds 3 / FlySpeed seconds (3 at default speed) to the flight, plus 1 more
					// second of lifetime below.
					float extraTime = 3f * BaseMap.ColumnSpacing / speed;
					this.totalDuration += extraTime;
					float unit = BaseMap.ColumnSpacing;
					// Arc height grows with distance up to 12 columns: 6 columns gives half of
					// FlyArc, and 12 or more gives all of it.
					float arcScale = distance / (12f * unit);
					if (arcScale > 1f)
					{
						arcScale = 1f;
					}
					float arcHeight = arriveInfo.FlyArc * arcScale;
					// The arc's end is offset by 0.2 of a column along the stored direction and
					// lasts flyTime plus the extra time.
					this.FlyFxActor.AddMountParabolicTrajectory(launchTime, this.startX, this.startY, this.endX + this.directionX * unit * 0.2f, this.endY + this.directionY * unit * 0.2f, arcHeight, heightOffset, flyTime + extraTime);
					// An extra second keeps the track, and so its fx, alive after the arc ends.
					this.totalDuration += 1f;
				}
				else
				{
					this.FlyFxActor.AddToX(MakingUpFunc.Linear, launchTime, this.startX, this.endX, flyTime);
					this.FlyFxActor.AddToZ(MakingUpFunc.Linear, launchTime, this.startY, this.endY, flyTime);
				}
			}
			if (this.Effect.RangeInfo.RangeType == RangeTypeEnum.GridFlyHit)
			{
				this.hitDetector = PrivaLix.Create<SkillAreaSampler>(new SkillAreaSampler(this.startX, this.startY, this.Caster.OwnerBattlefield.GridMap, null, null));
			}
		}
	}
}
