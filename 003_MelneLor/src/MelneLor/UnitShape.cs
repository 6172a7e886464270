/*
 * Manages up to three scheduled render actors for one unit and writes timeline keys to them. These
 * are a main actor, a hero actor and a shadow actor. The constructor picks which actors to create
 * from BaoType and the loop flag, and schedules each one disabled at the start time. HotMoveBegin,
 * KnockBack, FlyAway and PlayFenshi cut the running keys, play the final motion, fade out and
 * schedule destruction. The remaining methods forward one key to fxWorldActor when it exists, and
 * otherwise to both the hero and shadow actors; when both of those answer, the shadow's return
 * value overwrites the hero's. Which fields are null therefore decides where every call goes, and
 * several methods null fields as their actors are destroyed.
 */
namespace MelneLor {
    public class UnitShape {
        /// <summary>
        /// 非英雄单位\打斗动画播放过的英雄单位的fxWorldActor
        /// </summary>
        public ChangeAvatarEvInfo fxWorldActor = null;

        /// <summary>
        /// 待播放打斗动画的英雄单位的fxWorldActor
        /// </summary>
        public ChangeAvatarEvInfo heroFxWorldActor = null;

        /// <summary>
        /// Created by the constructor for looping heroes, or later by KnockBack and FlyAway.
        /// PlayFenshi and the knock-back paths schedule its destruction without clearing it.
        /// </summary>
        public ChangeAvatarEvInfo shadowFxWorldActor = null;

        /// <summary>
        /// Passed unchanged to every CreateModel call.
        /// </summary>
        private byte playMode = 0;

        #region 特效相关方法

        /// <summary>
        /// Copy of IsShadowLoop. Together with isHero it picks the branch in KnockBack and FlyAway.
        /// </summary>
        private bool isLoop = false;
        private bool isHero = false;

        public UnitShape(AI_Battlefield battlefield, float startTime, string normalFxName, string shadowFxName,
            T7236 worldBasis, byte playMode, bool IsShadowLoop, bool hasShadow, int arrayIndexOfSDATA) {
            isLoop = IsShadowLoop;
            this.playMode = playMode;
            // normalFxName with "_t" appended, used as the second name in every CreateModel call
            // in the constructor.
            string tFxName = normalFxName + "_t";

            // BaoType is looked up only when hasShadow is set; otherwise it is Army, so units
            // without a shadow always take the non-hero branch.
            BaoType baot = hasShadow ? SData_Hero.Get(arrayIndexOfSDATA).BaoType : BaoType.Army;
            if (baot == BaoType.Hero) {
                isHero = true;
                // A looping hero gets both a hero actor and a shadow actor and leaves fxWorldActor
                // null. Every other case creates only fxWorldActor, with a material chosen by the
                // case.
                if (IsShadowLoop) {
                    heroFxWorldActor = DrawActorFactory.CreateModel(battlefield, AIDirection.Right, startTime, hasShadow, normalFxName, tFxName, playMode, AvatarMaterialType.FDD6E, true, hasShadow, arrayIndexOfSDATA);
                    shadowFxWorldActor = DrawActorFactory.CreateModel(battlefield, AIDirection.Right, startTime, false, shadowFxName, tFxName, playMode, AvatarMaterialType.F51A8, true, hasShadow, arrayIndexOfSDATA);
                    // Each created actor is scheduled disabled at startTime.
                    battlefield.WorldActor.AddDisableInstance(startTime, heroFxWorldActor.ActorID);
                    battlefield.WorldActor.AddDisableInstance(startTime, shadowFxWorldActor.ActorID);
                }
                else {
                    fxWorldActor = DrawActorFactory.CreateModel(battlefield, AIDirection.Right, startTime, hasShadow, normalFxName, tFxName, playMode, AvatarMaterialType.F7F9D, false, hasShadow, arrayIndexOfSDATA);
                    battlefield.WorldActor.AddDisableInstance(startTime, fxWorldActor.ActorID);
                }
            }
            else {
                isHero = false;
                if (IsShadowLoop) {
                    fxWorldActor = DrawActorFactory.CreateModel(battlefield, AIDirection.Right, startTime, hasShadow, normalFxName, tFxName, playMode, AvatarMaterialType.F3B3F, false, hasShadow, arrayIndexOfSDATA);
                    battlefield.WorldActor.AddDisableInstance(startTime, fxWorldActor.ActorID);
                }
                else {
                    fxWorldActor = DrawActorFactory.CreateModel(battlefield, AIDirection.Right, startTime, hasShadow, normalFxName, tFxName, playMode, AvatarMaterialType.FB02, false, hasShadow, arrayIndexOfSDATA);
                    battlefield.WorldActor.AddDisableInstance(startTime, fxWorldActor.ActorID);
                }
            }
        }

        /// <summary>
        /// Three rows of four names. FlyAway picks one row and plays its four entries in order.
        /// </summary>
        private static string[][] flyEffectTypes = { new string[] { "flya_1", "flyb_1", "flyc_1", "flyd_1" }, new string[] { "flya_2", "flyb_2", "flyc_2", "flyd_2" }, new string[] { "flya_3", "flyb_3", "flyc_3", "flyd_3" } };

        /// <summary>
        /// Moves the effect in a straight line 1.5 grid units (ColumnSpacing) sideways from the target's
        /// position while fading out, then removes it on arrival. Attackers move in the negative x
        /// direction.
        /// </summary>
        public void HotMoveBegin(float startTime, AI_FightUnit targetArmy, float playSpeed) {
            float speed = BaseMap.ColumnSpacing * 1.5f;
            float tx = targetArmy.OwnerGrid.X;
            float ty = targetArmy.OwnerGrid.Z;
            // Distance and speed both come from ColumnSpacing * 1.5. Only the distance is scaled by
            // playSpeed, so the travel time scales with playSpeed.
            float dx = playSpeed * speed;
            // Attackers negate the offset, so their effect moves toward negative x.
            if (targetArmy.Flag == ArmyFlag.Attacker) {
                dx = -dx;
            }

            FightWorldActor wa = targetArmy.OwnerBattlefield.WorldActor;
            // With a main actor, that actor is moved and faded, and any hero or shadow actor is
            // destroyed at the same arrival time and cleared. Otherwise the hero and shadow actors
            // move together, and both are faded over the hero's duration.
            if (fxWorldActor != null) {
                fxWorldActor.AddCutKeys(startTime);
                // dti is the move duration returned by AddMoveTo. With ColumnSpacing 100 and
                // playSpeed 2, speed is 150 and the target lies 300 to the side.
                float dti = fxWorldActor.AddMoveTo(startTime, tx, ty, tx + dx, ty, speed, out _, out _);
                float realArriveTime = startTime + dti;
                fxWorldActor.AddAlphaTo(MakingUpFunc.Linear, startTime, 1f, 0f, dti);
                wa.AddDestroyInstance(realArriveTime, fxWorldActor.ActorID);
                fxWorldActor.IsEnabled = false;

                if (heroFxWorldActor != null) {
                    wa.AddDestroyInstance(realArriveTime, heroFxWorldActor.ActorID);
                    heroFxWorldActor = null;
                }
                if (shadowFxWorldActor != null) {
                    wa.AddDestroyInstance(realArriveTime, shadowFxWorldActor.ActorID);
                    shadowFxWorldActor = null;
                }
            }
            else {
                heroFxWorldActor.AddCutKeys(startTime);
                float dti = heroFxWorldActor.AddMoveTo(startTime, tx, ty, tx + dx, ty, speed, out _, out _);
                float realArriveTime = startTime + dti;
                heroFxWorldActor.AddAlphaTo(MakingUpFunc.Linear, startTime, 1f, 0f, dti);
                wa.AddDestroyInstance(realArriveTime, heroFxWorldActor.ActorID);
                heroFxWorldActor.IsEnabled = false;

                shadowFxWorldActor.AddCutKeys(startTime);
                shadowFxWorldActor.AddMoveTo(startTime, tx, ty, tx + dx, ty, BaseMap.ColumnSpacing * 1.5f, out _, out _);
                shadowFxWorldActor.AddAlphaTo(MakingUpFunc.Linear, startTime, 1f, 0f, dti);
                wa.AddDestroyInstance(realArriveTime, shadowFxWorldActor.ActorID);
                shadowFxWorldActor.IsEnabled = false;
            }
        }

        public void KnockBack(AI_FightUnit currArmy, AI_FightUnit targetArmy, string beginString, string firstString, string endString) {
            AI_Battlefield wbt = currArmy.OwnerBattlefield;
            // Every key is written at the battlefield's current TotalLostTime.
            float startTime = wbt.TotalLostTime;
            FightWorldActor wa = wbt.WorldActor;
            float ax = targetArmy.OwnerGrid.X;
            float ay = targetArmy.OwnerGrid.Z;
            ChangeAvatarEvInfo fxWA;
            // A looping non-hero main actor is cut, and a new shadow is built from endString and
            // firstString + "_t". A non-looping main actor gets a die key instead. With no main
            // actor, the hero actor plays the knock-back.
            if (isLoop && !isHero) {
                fxWorldActor.AddCutKeys(startTime);
                fxWorldActor.CountInTimeline(startTime, AvatarMaterialType.FC6A4);
                fxWorldActor.IsEnabled = false;
                fxWA = fxWorldActor;
                shadowFxWorldActor = DrawActorFactory.CreateModel(wbt, AIDirection.Right, startTime, false, endString, firstString + "_t", playMode, AvatarMaterialType.F98AF, true, false, 0);
                shadowFxWorldActor.AddActiveInstance(startTime);
            }
            else if (fxWorldActor != null) {
                fxWorldActor.AddCutKeys(startTime);
                fxWorldActor.AddDie(startTime);
                fxWA = fxWorldActor;
                fxWorldActor.IsEnabled = false;
            }
            else {
                fxWA = heroFxWorldActor;
            }

            if (heroFxWorldActor != null) {
                heroFxWorldActor.IsEnabled = false;
            }

            // beginString plays at once, the fade starts 1.5 s later and lasts 0.3 s, and the
            // actor is destroyed at 1.8 s.
            fxWA.AddPlayAct(startTime, beginString, false, 0f, targetArmy.DirX, targetArmy.DirZ, 1f);
            fxWA.AddAlphaTo(MakingUpFunc.Acceleration, startTime + 1.5f, 1f, 0f, 0.3f);
            wa.AddDestroyInstance(startTime + 1.5f + 0.3f, fxWA.ActorID);

            if (shadowFxWorldActor != null) {
                shadowFxWorldActor.IsEnabled = false;
                wbt.WorldActor.AddEnableInstance(startTime, shadowFxWorldActor.ActorID, ax, 0f, ay);

                // The shadow slides 1.5 ColumnSpacing against the sign of DirX, at a speed equal
                // to that distance. With ColumnSpacing 100 and DirX 1 it moves from ax to ax -
                // 150.
                float dt = BaseMap.ColumnSpacing * 1.5f;
                if (targetArmy.DirX > 0f) {
                    dt = -dt;
                }

                float ttDelata = shadowFxWorldActor.AddMoveTo(startTime, ax, ay, ax + dt, ay, System.Math.Abs(dt), out _, out _);
                shadowFxWorldActor.AddAlphaTo(MakingUpFunc.Linear, startTime, 1f, 0f, ttDelata);
                wa.AddDestroyInstance(startTime + ttDelata, shadowFxWorldActor.ActorID);
            }
        }

        /// <summary>
        /// flyLevel 为0时原地淡出，否则按飞行等级（1~3时在配置区间内随机）飞出
        /// </summary>
        public void FlyAway(AI_FightUnit currArmy, AI_FightUnit targetArmy, byte flyLevel, string beginString, string firstString, string endString) {
            AI_Battlefield wbt = currArmy.OwnerBattlefield;
            float startTime = wbt.TotalLostTime;
            float ttDelata;
            FightWorldActor wa = wbt.WorldActor;
            float ax = targetArmy.OwnerGrid.X;
            float ay = targetArmy.OwnerGrid.Z;
            ChangeAvatarEvInfo fxWA;
            // Same actor selection as KnockBack: a rebuilt shadow for looping non-hero units, a
            // die key for other main actors, or the hero actor.
            if (isLoop && !isHero) {
                fxWorldActor.AddCutKeys(startTime);
                fxWorldActor.CountInTimeline(startTime, AvatarMaterialType.FC6A4);
                fxWorldActor.IsEnabled = false;
                fxWA = fxWorldActor;
                shadowFxWorldActor = DrawActorFactory.CreateModel(wbt, AIDirection.Right, startTime, false, endString, firstString + "_t", playMode, AvatarMaterialType.F98AF, true, false, 0);
                shadowFxWorldActor.AddActiveInstance(startTime);
            }
            else if (fxWorldActor != null) {
                fxWorldActor.AddCutKeys(startTime);
                fxWorldActor.AddDie(startTime);
                fxWorldActor.IsEnabled = false;
                fxWA = fxWorldActor;
            }
            else {
                fxWA = heroFxWorldActor;
            }

            if (heroFxWorldActor != null) {
                heroFxWorldActor.IsEnabled = false;
            }

            // Level 0 plays beginString in place and fades from 1 s to 1.3 s.
            if (flyLevel == 0) {
                fxWA.AddPlayAct(startTime, beginString, false, 0f, targetArmy.DirX, targetArmy.DirZ, 1f);
                fxWA.AddAlphaTo(MakingUpFunc.Acceleration, startTime + 1f, 1f, 0f, 0.3f);
                wa.AddDestroyInstance(startTime + 1f + 0.3f, fxWA.ActorID);
            }
            else {
                // Levels 1 to 3 are replaced by a random level from the DafeiQujianMin and
                // DafeiQujianMax entries at index level - 1; level 4 and above are used as given.
                if (flyLevel < 4) {
                    int index = flyLevel - 1;
                    flyLevel = (byte)wbt.RandomInt(SData_FightKeyValue.Single.DafeiQujianMin[index], SData_FightKeyValue.Single.DafeiQujianMax[index]);
                }
                //飞的高度
                float dh = SData_FightKeyValue.Single.DafeiGaodu / 9f * flyLevel;
                //飞的距离
                float defaultFlyArea = SData_FightKeyValue.Single.DafeiYuandu / 9f * flyLevel;

                float realSelfX = currArmy.OwnerGrid.X;
                float realSelfY = currArmy.OwnerGrid.Z;

                // Unit direction from the caster to the target. The landing point is the target
                // pushed defaultFlyArea further along it.
                float deltaX = ax - realSelfX;
                float deltaY = ay - realSelfY;
                AIExtension.Normalize(ref deltaX, ref deltaY);

                //落点坐标X & Y。
                float endX = ax + deltaX * defaultFlyArea;
                float endY = ay + deltaY * defaultFlyArea;

                float secondX = ax + deltaX * defaultFlyArea;
                float secondY = ay + deltaY * defaultFlyArea;

                // Bounce time is twice the Distance3D result between the landing point at height dh
                // and the ground start, divided by DafeiSudu.
                float totalTime = AIExtension.Distance3D(secondX, dh, secondY, ax, 0f, ay) * 2f;
                // Duration of the first arc. Example: with DafeiGaodu 90 and level 3, dh is 30.
                float exceedTime = totalTime / SData_FightKeyValue.Single.DafeiSudu;
                float lastX = ax;
                float lastY = ay;

                float aPercentage = SData_FightKeyValue.Single.DafeiAPercentage;
                float bPercentage = SData_FightKeyValue.Single.DafeiBPercentage;
                // The third stage takes whatever time share is left. With shares of 0.3 and 0.3,
                // the third gets 0.4.
                float cPercentage = 1f - aPercentage - bPercentage;

                float timeX = exceedTime * aPercentage;
                float timeY = exceedTime * bPercentage;
                float timeZ = exceedTime * cPercentage;

                float currTime = startTime;
                // Each bounce divides the height and duration by 20 and extends the landing point
                // by a twentieth of its offset from the target. Starting at dh 30, arcs of height
                // 30 and 1.5 are added and the loop stops at 0.075, so currTime ends at startTime
                // + 1.05 times the first duration.
                while (dh > 0.1f) {
                    fxWA.AddMountParabolicTrajectory(currTime, lastX, lastY, endX, endY, dh, 0f, exceedTime);
                    currTime += exceedTime;
                    dh /= 20f;
                    exceedTime /= 20f;
                    lastX = endX;
                    lastY = endY;
                    endX += (endX - ax) / 20f;
                    endY += (endY - ay) / 20f;
                }

                // Style 5 is held for the whole flight, and motion blur is disabled until the last
                // bounce ends.
                fxWA.AddAvatarStyleChange(startTime, fxWA.ActorID, 5, currTime - startTime);
                targetArmy.OwnerBattlefield.SetMotionBlurDisableTime(currTime);

                string[] s = flyEffectTypes[wbt.RandomInt(0, 2)];
                // Each stage plays at a speed of 1 over its share, facing against the flight
                // direction. With exceedTime 2 and share 0.3, timeX is 0.6 and the speed is about
                // 1.67.
                fxWA.AddPlayAct(startTime, s[0], false, 0f, -deltaX, -deltaY, 1f / timeX);
                fxWA.AddPlayAct(startTime + timeX, s[1], false, 0f, -deltaX, -deltaY, 1f / timeY);
                fxWA.AddPlayAct(startTime + timeX + timeY, s[2], false, 0f, -deltaX, -deltaY, 1f / timeZ);
                // The final stage follows the third, at the end of the first flight (exceedTime
                // has been divided down in the loop, so it is not used here).
                fxWA.AddPlayAct(startTime + timeX + timeY + timeZ, s[3], false, 0f, -deltaX, -deltaY, 1f);

                // The fade starts 1 s after the last landing and lasts 0.3 s.
                fxWA.AddAlphaTo(MakingUpFunc.Acceleration, currTime + 1f, 1f, 0f, 0.3f);
                wa.AddDestroyInstance(currTime + 1f + 0.3f, fxWA.ActorID);
            }

            // Looping shapes that still have no shadow at this point get one here, so the slide
            // below always runs for them.
            if (isLoop && shadowFxWorldActor == null) {
                shadowFxWorldActor = DrawActorFactory.CreateModel(wbt, AIDirection.Right, startTime, false, endString, firstString + "_t", playMode, AvatarMaterialType.F98AF, true, false, 0);
                shadowFxWorldActor.AddActiveInstance(startTime);
            }

            if (shadowFxWorldActor != null) {
                shadowFxWorldActor.IsEnabled = false;
                wbt.WorldActor.AddEnableInstance(startTime, shadowFxWorldActor.ActorID, ax, 0f, ay);

                // Same slide as in KnockBack: 1.5 ColumnSpacing against the sign of DirX, fading
                // over the move time.
                float dt = BaseMap.ColumnSpacing * 1.5f;
                if (targetArmy.DirX > 0f) {
                    dt = -dt;
                }

                ttDelata = shadowFxWorldActor.AddMoveTo(startTime, ax, ay, ax + dt, ay, System.Math.Abs(dt), out _, out _);
                shadowFxWorldActor.AddAlphaTo(MakingUpFunc.Linear, startTime, 1f, 0f, ttDelata);
                wa.AddDestroyInstance(startTime + ttDelata, shadowFxWorldActor.ActorID);
            }
        }

        public void PlayFenshi(AI_FightUnit currArmy, AI_FightUnit targetArmy, string fxName) {
            AI_Battlefield wbt = targetArmy.OwnerBattlefield;
            float currTime = wbt.TotalLostTime;
            FightWorldActor wa = wbt.WorldActor;
            // The hero actor is destroyed and cleared. The main actor is destroyed here but
            // replaced by the new effect at the end.
            if (heroFxWorldActor != null) {
                wa.AddDestroyInstance(currTime, heroFxWorldActor.ActorID);
                heroFxWorldActor.IsEnabled = false;
                heroFxWorldActor = null;
            }
            if (fxWorldActor != null) {
                wa.AddDestroyInstance(currTime, fxWorldActor.ActorID);
                fxWorldActor.IsEnabled = false;
            }

            float ax = targetArmy.OwnerGrid.X;
            float ay = targetArmy.OwnerGrid.Z;
            float dirX, dirY;
            // Direction from Subtract on the caster and target positions, or the target's facing
            // negated when there is no caster.
            if (currArmy != null) {
                AIExtension.Subtract(currArmy.OwnerGrid.X, currArmy.OwnerGrid.Z, ax, ay, out dirX, out dirY);
            }
            else {
                dirX = -targetArmy.DirX;
                dirY = -targetArmy.DirZ;
            }

            ChangeAvatarEvInfo fenshiFx;
            // Only the material differs between looping and non-looping shapes.
            if (isLoop) {
                fenshiFx = DrawActorFactory.CreateModel(targetArmy.OwnerBattlefield, AIDirection.Right, currTime, false, "fenshi", "fenshi_t", playMode, AvatarMaterialType.FD4A, true, false, 0);
            }
            else {
                fenshiFx = DrawActorFactory.CreateModel(targetArmy.OwnerBattlefield, AIDirection.Right, currTime, false, "fenshi", "fenshi_t", playMode, AvatarMaterialType.FF3D7, true, false, 0);
            }

            if (fenshiFx != null) {
                fenshiFx.IsEnabled = false;
                // Random drift of up to 1 % of ColumnSpacing in x, pointed along dirX, and up to 30 % of
                // ColumnSpacing in y with a random sign. It eases out over 0.6 s.
                float offsetX = targetArmy.OwnerBattlefield.RandomInt(0, (int)BaseMap.ColumnSpacing) / 100f;
                // With ColumnSpacing 100, offsetX falls in 0 to 1.00 and offsetY in 0 to 30.00,
                // each before its sign is applied.
                float offsetY = targetArmy.OwnerBattlefield.RandomInt(0, (int)(BaseMap.ColumnSpacing * 30f)) / 100f;
                if (dirX < 0f) {
                    offsetX = -offsetX;
                }
                if (targetArmy.OwnerBattlefield.RandomInt(0, 1) == 0) {
                    offsetY = -offsetY;
                }
                // The effect appears at the target, drifts, plays fxName facing against the
                // direction, fades from 2 s to 2.5 s, and is destroyed at 2.5 s.
                wbt.WorldActor.AddEnableInstance(currTime, fenshiFx.ActorID, ax, 0f, ay);
                fenshiFx.AddToX(MakingUpFunc.SlowDown, currTime, ax, ax + offsetX, 0.6f);
                fenshiFx.AddToZ(MakingUpFunc.SlowDown, currTime, ay, ay + offsetY, 0.6f);
                fenshiFx.AddPlayAct(currTime, fxName, false, 0f, -dirX, -dirY, 1f);
                fenshiFx.AddAlphaTo(MakingUpFunc.Linear, currTime + 2f, 1f, 0f, 0.5f);
                fenshiFx.IsEnabled = false;
                wa.AddDestroyInstance(currTime + 2.5f, fenshiFx.ActorID);
            }

            if (shadowFxWorldActor != null) {
                shadowFxWorldActor.IsEnabled = false;
                // The shadow slides 1.5 ColumnSpacing along the normalized direction, fading as it
                // moves.
                AIExtension.Normalize(ref dirX, ref dirY);
                float distance = BaseMap.ColumnSpacing * 1.5f;
                float endX = ax + distance * dirX;
                float endY = ay + distance * dirY;
                wbt.WorldActor.AddEnableInstance(currTime, shadowFxWorldActor.ActorID, ax, 0f, ay);
                float moveTime = shadowFxWorldActor.AddMoveTo(currTime, ax, ay, endX, endY, BaseMap.ColumnSpacing * 1.5f, out _, out _);
                shadowFxWorldActor.AddAlphaTo(MakingUpFunc.Linear, currTime, 1f, 0f, moveTime);
                wa.AddDestroyInstance(currTime + moveTime, shadowFxWorldActor.ActorID);
            }

            // The new effect becomes the main actor, so later forwarded calls go to it. If
            // CreateModel returned null, those calls fall back to the hero and shadow routing.
            fxWorldActor = fenshiFx;
        }

        /// <summary>
        /// Routing rule shared by the methods below: the main actor alone when present, otherwise
        /// the hero and shadow actors, each if non-null.
        /// </summary>
        public void AddFxFlayData(float time, string fxName, bool loop, float delay, float dirX, float dirY, float speed = 1f) {
            if (fxWorldActor != null) {
                fxWorldActor.AddPlayAct(time, fxName, loop, delay, dirX, dirY, speed);
            }
            else {
                if (heroFxWorldActor != null) {
                    heroFxWorldActor.AddPlayAct(time, fxName, loop, delay, dirX, dirY, speed);
                }
                if (shadowFxWorldActor != null) {
                    shadowFxWorldActor.AddPlayAct(time, fxName, loop, delay, dirX, dirY, speed);
                }
            }
        }

        /// <summary>
        /// With no main actor the direction defaults to (1, 0) and the time to 0. When both the
        /// hero and shadow actors exist, the shadow's values overwrite the hero's.
        /// </summary>
        public float TimeNeededToMove(float time, float fromX, float fromY, float toX, float toY, float speed, out float dirX, out float dirY) {
            if (fxWorldActor != null) {
                return fxWorldActor.AddMoveTo(time, fromX, fromY, toX, toY, speed, out dirX, out dirY);
            }
            dirX = 1f;
            dirY = 0f;
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddMoveTo(time, fromX, fromY, toX, toY, speed, out dirX, out dirY);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddMoveTo(time, fromX, fromY, toX, toY, speed, out dirX, out dirY);
            }
            return result;
        }

        /// <summary>
        /// 返回当前要播放的特效持续时间（注意不一定是满时间）
        /// </summary>
        public float GetFxDuration(float time) {
            if (fxWorldActor != null) {
                // The value is whatever AddWait returns for the chosen actor.
                return fxWorldActor.AddWait(time);
            }
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddWait(time);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddWait(time);
            }
            return result;
        }

        /// <summary>
        /// Schedules a brightness tween, routed and returned in the same way as TimeNeededToMove.
        /// </summary>
        public float ApplyTween(MakingUpFunc func, float time, float from, float to, float duration) {
            if (fxWorldActor != null) {
                return fxWorldActor.AddBrightnessTo(func, time, from, to, duration);
            }
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddBrightnessTo(func, time, from, to, duration);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddBrightnessTo(func, time, from, to, duration);
            }
            return result;
        }

        /// <summary>
        /// Forwards an avatar style change with the given uid and mode.
        /// </summary>
        public float Rotate(float time, int uid, short mode, float duration) {
            if (fxWorldActor != null) {
                return fxWorldActor.AddAvatarStyleChange(time, uid, mode, duration);
            }
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddAvatarStyleChange(time, uid, mode, duration);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddAvatarStyleChange(time, uid, mode, duration);
            }
            return result;
        }

        /// <summary>
        /// Forwards a skill-lock key set to value.
        /// </summary>
        public float SetState(float time, bool value) {
            if (fxWorldActor != null) {
                return fxWorldActor.AddSkillLock(time, value);
            }
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddSkillLock(time, value);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddSkillLock(time, value);
            }
            return result;
        }

        /// <summary>
        /// Cuts the pending keys from time onward on the routed actors.
        /// </summary>
        public void StopGoForward(float time) {
            if (fxWorldActor != null) {
                fxWorldActor.AddCutKeys(time);
            }
            else {
                if (heroFxWorldActor != null) {
                    heroFxWorldActor.AddCutKeys(time);
                }
                if (shadowFxWorldActor != null) {
                    shadowFxWorldActor.AddCutKeys(time);
                }
            }
        }

        /// <summary>
        /// Forwards AddCameraTrack with both options unchanged.
        /// </summary>
        public float StopFx(float time, bool option1, bool option2) {
            if (fxWorldActor != null) {
                return fxWorldActor.AddCameraTrack(time, option1, option2);
            }
            float result = 0f;
            if (heroFxWorldActor != null) {
                result = heroFxWorldActor.AddCameraTrack(time, option1, option2);
            }
            if (shadowFxWorldActor != null) {
                result = shadowFxWorldActor.AddCameraTrack(time, option1, option2);
            }
            return result;
        }

        /// <summary>
        /// Clearing every field makes later forwarded calls do nothing and return 0 or the default
        /// direction.
        /// </summary>
        public void DestroyAll(AI_Battlefield battlefield, float time) {
            FightWorldActor wa = battlefield.WorldActor;
            if (fxWorldActor != null) {
                wa.AddDestroyInstance(time, fxWorldActor.ActorID);
                fxWorldActor = null;
            }
            if (heroFxWorldActor != null) {
                wa.AddDestroyInstance(time, heroFxWorldActor.ActorID);
                heroFxWorldActor = null;
            }
            if (shadowFxWorldActor != null) {
                wa.AddDestroyInstance(time, shadowFxWorldActor.ActorID);
                shadowFxWorldActor = null;
            }
        }

        /// <summary>
        /// Enables the routed actors at (x, y, z) at the given time.
        /// </summary>
        public void SetPosition(AI_Battlefield battlefield, float time, float x, float y, float z) {
            FightWorldActor wa = battlefield.WorldActor;
            if (fxWorldActor != null) {
                wa.AddEnableInstance(time, fxWorldActor.ActorID, x, y, z);
            }
            else {
                if (heroFxWorldActor != null) {
                    wa.AddEnableInstance(time, heroFxWorldActor.ActorID, x, y, z);
                }
                if (shadowFxWorldActor != null) {
                    wa.AddEnableInstance(time, shadowFxWorldActor.ActorID, x, y, z);
                }
            }
        }
        #endregion
    } 
}
