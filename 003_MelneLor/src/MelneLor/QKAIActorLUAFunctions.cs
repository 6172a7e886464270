/*
 * Finds which units a skill reaches, either along a flight path or at watched units and grid
 * cells. ShapeTrack.OnJoin works out the flight direction, duration and launch delay, starts the
 * optional flying effect, and builds a SkillAreaSampler that shares its includedArmies set. Each
 * ShapeTrack.Update then places the projectile by linear interpolation between the start and end
 * points. It feeds that point to the sampler, which reports each newly reached unit once so the
 * skill can be applied to it. DirectTrack.OnJoin records the caster's grid position and the
 * lifetime; once that lifetime has run out, Update applies the effect to the watched units and to
 * the nearest unit of each watched cell. In both tracks OnJoin must run before Update, because
 * Update reads the timing fields that OnJoin sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelneLor {
    /// <summary>
    /// 技能影响区计算算法
    /// </summary>
    internal class SkillAreaSampler {
        /// <summary>
        /// Units already reported. When the constructor receives a set, this is that same instance,
        /// so the units added here are also seen through the caller's reference.
        /// </summary>
        private HashSet<AI_FightUnit> armies = null;
        /// <summary>
        /// Last sampled point. It advances only in whole steps, so any distance shorter than one
        /// step carries over to the next call.
        /// </summary>
        private float previousX = -1;
        private float previousY = -1;
        private GridMap gridMap = null;

        /// <summary>
        /// excludedArmy goes into the set before sampling starts, so it is never passed to the
        /// callback.
        /// </summary>
        public SkillAreaSampler(float currentSituationX, float currentSituationY, GridMap map, AI_FightUnit excludedArmy, HashSet<AI_FightUnit> previousHashset) {
            this.armies = previousHashset == null ? PrivaLix.Create<HashSet<AI_FightUnit>>(new HashSet<AI_FightUnit>()) : previousHashset;
            if (excludedArmy != null)
                this.armies.Add(excludedArmy);
            this.previousX = currentSituationX;
            this.previousY = currentSituationY;
            this.gridMap = map;
        }

        /// <summary>
        /// current is the time passed to NearestUnit. Only the positions between the last sample
        /// and (currx, curry) are visited.
        /// </summary>
        public void UpdateRange(float current, float currx, float curry, Action<AI_FightUnit> callback) {
            float dfs = AIExtension.Distance(previousX, previousY, currx, curry);
            // The step is the cell edge length times 0.866. With an edge of 10 the step is 8.66,
            // so a move of 20 gives i = 2 samples, advances 17.32 and leaves 2.68 for the next
            // call.
            float del = SData_MapConstantData.Single.TerrainCellBianchang * 0.866f;
            // Returns without moving the sample point, so small movements add up over calls until
            // one full step is reached.
            if (dfs < del)
                return;
            int i = (int)(dfs / del);
            float dx = currx - previousX;
            float dy = curry - previousY;

            // Normalizing and then scaling makes each step exactly del long along the direction of
            // travel.
            AIExtension.Normalize(ref dx, ref dy);
            dx *= del;
            dy *= del;

            for (int x = 0; x < i; x++) {
                previousX += dx;
                previousY += dy;
                gridMap.WorldToGrid(previousX, previousY, out int fx, out int fy);

                FightGrid bm = gridMap.GetCell(fx, fy);
                // Cells outside the map give null and are skipped.
                if (bm != null) {
                    AI_FightUnit army = bm.NearestUnit(current, gridMap);
                    // The set check makes the callback fire at most once per unit for the
                    // sampler's lifetime.
                    if (army != null && !armies.Contains(army)) {
                        armies.Add(army);
                        callback(army);
                    }
                }

            }
        }

        public bool Contains(AI_FightUnit army) {
            return armies.Contains(army);
        }
    }

    /// <summary>
    /// 飞行技能特效，飞过路径上的单位受到技能效果
    /// </summary>
    public class ShapeTrack : SkillTrack {
        /// <summary>
        /// Returned to the AudioFXCache and cleared once the track is no longer active.
        /// </summary>
        private FlyingFx feixingwuAFX;
        /// <summary>
        /// Launch delay taken from FeichuYanchi; no sampling happens until this much time has
        /// passed since joining.
        /// </summary>
        private float feichuRFSTime;
        private float feichuTime;
        /// <summary>
        /// xDistance and yDistance hold the normalized result of Subtract on the start and end
        /// points, and are passed to every DoSkillEffect call.
        /// </summary>
        private float xDistance;
        private float yDistance;
        private float flyTime;
        /// <summary>
        /// Set equal to flyTime; it is both the interpolation divisor and the IsActive window.
        /// </summary>
        private float arriveDeltaTime;
        /// <summary>
        /// Latch that makes HasJustArrived true only until the first Update that sees it.
        /// </summary>
        private bool isOwnerMoved;

        private SkillAreaSampler feixingwuRangeUpdater;
        /// <summary>
        /// Assigned before OnJoin and shared with the sampler. When it is null, the sampler makes
        /// its own set.
        /// </summary>
        public HashSet<AI_FightUnit> includedArmies;
        public float startX;
        public float startY;
        public float endX;
        public float endY;

        public ShapeTrack() : base()
        { }

        public override void Update(float deltaTime) {
            ReduceAllTime();

            if (feixingwuRangeUpdater != null && CurrTime - feichuTime >= feichuRFSTime) {
                // Fraction of the flight completed. With a delay of 0.2, arriveDeltaTime 1 and 0.7
                // elapsed since joining, t = 0.5 (the midpoint). It is clamped to 1 so the point
                // stops at the end.
                float t = Math.Min((CurrTime - feichuTime - feichuRFSTime) / arriveDeltaTime, 1.0f);
                var nowPX = DP_TweenFuncs.Tween_Linear_Float(startX, endX, t);
                var nowPY = DP_TweenFuncs.Tween_Linear_Float(startY, endY, t);
                feixingwuRangeUpdater.UpdateRange(CurrTime, nowPX, nowPY, delegate (AI_FightUnit army) {
                    // checkCamp is false, so units of the caster's own flag are not filtered here;
                    // only IsTarget decides.
                    ApplySkillToTarget(army, false);
                });
            }

            if (HasJustArrived)
                isOwnerMoved = true;

            // Clearing the field keeps the effect from being dropped a second time on later
            // updates.
            if (!IsActive && feixingwuAFX != null) {
                Caster.OwnerBattlefield.AudioFXCache.DropFX(feixingwuAFX);
                feixingwuAFX = null;
            }
        }

        private void ApplySkillToTarget(AI_FightUnit army, bool checkCamp) {
            // Skips units that are dead, and units for which TryRecordHit returns false.
            if (army.IsDead || !TryRecordHit(army)) {
                return;
            }
            if (Caster.OwnerBattlefield.FightST >= FightST.FightEnd || (checkCamp && army.Flag == Caster.Flag))
                return;

            SkillRangeInfo skillRange = Effect.RangeInfo;

            // The unit must match the skill's range filters before any effect is applied.
            if (RangeTriggerMatch.IsTarget(Caster, army, false, skillRange.SubRange, skillRange.IsSelf, skillRange._2rdSubRangeIntArray, skillRange._2rdSubRangeFloat, skillRange.HeroOrArmy, true)) {
                Effect.DoSkillEffect(CurrTime, Caster, army, Context.Skill, Context.Level, checkCamp || IsPassHit, xDistance, yDistance, Context.Skill.ArmyDeadType, Factor);

                if (army.IsDead) {
                    Context.PlayArmyDeadAudio(army as AI_Soldier, ownerBattlefield.TotalLostTime);
                }
            }
        }

        public bool HasJustArrived {
            get {
                // Becomes true once flyTime has elapsed after the launch delay, and stays true
                // until Update sets isOwnerMoved.
                return CurrTime - feichuTime - feichuRFSTime >= flyTime && !isOwnerMoved;
            }
        }

        /// <summary>
        /// Active for arriveDeltaTime, the flight time, after the launch delay.
        /// </summary>
        public override bool IsActive {
            get {
                return CurrTime - feichuTime - feichuRFSTime < arriveDeltaTime;
            }
        }

        /// <summary>
        /// Sets every timing field that Update relies on. startX, startY, endX, endY and
        /// includedArmies must be assigned before this runs.
        /// </summary>
        public override void OnJoin(AI_Battlefield battlefield, float time) {
            base.OnJoin(battlefield, time);
            feichuTime = CurrTime;
            SkillArriveInfo skillArriveInfo = Effect.ArriveInfo;
            AudioFxInfo audioFx = skillArriveInfo.FeixingwuAudioFxObj;

            float distance = AIExtension.Distance(startX, startY, endX, endY);

            AIExtension.Subtract(startX, startY, endX, endY, out xDistance, out yDistance);
            AIExtension.Normalize(ref xDistance, ref yDistance);

            // A FlySpeed of 0 falls back to one grid unit (ColumnSpacing) per time unit. Otherwise
            // FlySpeed is in grid units per time unit.
            float reallyFlySpeed = skillArriveInfo.FlySpeed == 0 ? BaseMap.ColumnSpacing : skillArriveInfo.FlySpeed * BaseMap.ColumnSpacing;

            // With a distance of 300, ColumnSpacing 100 and FlySpeed 2, the speed is 200 and the
            // duration 1.5. With FlySpeed 0 the speed is 100 and the duration 3.
            float flyDuration = distance / reallyFlySpeed;
            feichuRFSTime = skillArriveInfo.FeichuYanchi;
            flyTime = flyDuration;
            arriveDeltaTime = flyTime;

            if (audioFx != null) {
                // The effect starts after the launch delay and moves linearly over the same
                // duration that the hit sampling uses, so the visible flight and the hits stay in
                // step.
                float intendedStartTime = feichuTime + feichuRFSTime;
                feixingwuAFX = battlefield.AudioFXCache.AddFX(audioFx.ID, intendedStartTime, startX, startY, skillArriveInfo.Gensui, xDistance, yDistance);
                FlyFxActor = feixingwuAFX.Actor;
                FlyFxActor.AddToX(MakingUpFunc.Linear, intendedStartTime, startX, endX, flyDuration);
                FlyFxActor.AddToZ(MakingUpFunc.Linear, intendedStartTime, startY, endY, flyDuration);
            }

            // The sampler starts at the launch point with no excluded unit.
            feixingwuRangeUpdater = PrivaLix.Create<SkillAreaSampler>(new SkillAreaSampler(startX, startY, Caster.OwnerBattlefield.GridMap, null, includedArmies));
        }
    }

    /// <summary>
    /// Hits watched units and watched grid cells once, on the update at which ExistTime (measured from joining) has
    /// run out; EffectTrackManage drops the track on that same update.
    /// </summary>
    public class DirectTrack : SkillTrack {
        /// <summary>
        /// 小于0时取技能到达配置中的时间
        /// </summary>
        public float ExistTime = -1;
        /// <summary>
        /// Join time. PlayArmyDeadAudio is given startTime + ExistTime, the moment the track
        /// expires.
        /// </summary>
        private float startTime;
        /// <summary>
        /// Caster grid position at join. Every effect offset is measured from this point, not from
        /// where the caster is later.
        /// </summary>
        private float ownerStartPosX;
        private float ownerStartPosY;
        /// <summary>
        /// Hash sets, so adding the same unit or cell twice has no extra effect.
        /// </summary>
        private HashSet<AI_FightUnit> listeningArmies = PrivaLix.Create<HashSet<AI_FightUnit>>(new HashSet<AI_FightUnit>());
        private HashSet<FightGrid> listeningGrids = PrivaLix.Create<HashSet<FightGrid>>(new HashSet<FightGrid>());

        public DirectTrack() : base()
        { }

        public override void Update(float deltaTime) {
            ReduceAllTime();

            // Runs on every update after expiry while the fight has not ended; TryRecordHit is
            // what stops a unit being hit again.
            if (!IsActive && Caster.OwnerBattlefield.FightST < FightST.FightEnd) {
                //遍历监听的
                foreach (AI_FightUnit army in listeningArmies) {
                    // Watched units are not passed through IsTarget, unlike the units found
                    // through watched cells.
                    if (army.IsDead || !TryRecordHit(army)) {
                        continue;
                    }
                    // Offset from the caster's starting position to the unit's current grid
                    // position.
                    float deltaX = army.OwnerGrid.X - ownerStartPosX;
                    float deltaY = army.OwnerGrid.Z - ownerStartPosY;
                    Effect.DoSkillEffect(CurrTime, Caster, army, Context.Skill, Context.Level, IsPassHit, deltaX, deltaY, Context.Skill.ArmyDeadType, Factor);

                    if (army.IsDead) {
                        Context.PlayArmyDeadAudio(army as AI_Soldier, startTime + ExistTime);
                    }
                }

                foreach (FightGrid grid in listeningGrids) {
                    // The cell's nearest unit at CurrTime is chosen, so the unit hit depends on
                    // who occupies the cell when the track expires.
                    AI_FightUnit army = grid.NearestUnit(CurrTime, Caster.OwnerBattlefield.GridMap);
                    if (army == null || !TryRecordHit(army)) {
                        continue;
                    }
                    SkillRangeInfo skillRange = Effect.RangeInfo;
                    if (RangeTriggerMatch.IsTarget(Caster, army, false, skillRange.SubRange, skillRange.IsSelf,
                        skillRange._2rdSubRangeIntArray, skillRange._2rdSubRangeFloat, skillRange.HeroOrArmy, true)) {
                        // The offset uses the cell's position, not the unit's.
                        float deltaX = grid.X - ownerStartPosX;
                        float deltaY = grid.Z - ownerStartPosY;
                        Effect.DoSkillEffect(CurrTime, Caster, army, Context.Skill, Context.Level, IsPassHit, deltaX, deltaY, Context.Skill.ArmyDeadType, Factor);

                        if (army.IsDead) {
                            Context.PlayArmyDeadAudio(army as AI_Soldier, startTime + ExistTime);
                        }
                    }
                }
            }
        }

        public override void OnJoin(AI_Battlefield battlefield, float time) {
            base.OnJoin(battlefield, time);
            startTime = CurrTime;
            // A negative ExistTime takes ArriveTime, or 0 if there is no ArriveInfo. With 0,
            // IsActive is already false on the first Update, so the hits happen then.
            if (ExistTime < 0)
                ExistTime = Effect.ArriveInfo == null ? 0 : Effect.ArriveInfo.ArriveTime;

            // The primary target is always watched when one is set.
            if (Target != null) {
                listeningArmies.Add(Target);
            }
            ownerStartPosX = Caster.OwnerGrid.X;
            ownerStartPosY = Caster.OwnerGrid.Z;
        }

        /// <summary>
        /// Only units added before the track expires can be hit.
        /// </summary>
        public void AddListeningArmy(AI_FightUnit army) {
            listeningArmies.Add(army);
        }

        public void AddListeningGrid(FightGrid grid) {
            listeningGrids.Add(grid);
        }

        public override bool IsActive {
            get {
                return CurrTime - startTime < ExistTime;
            }
        }
    }
}
