/*
 * Draws a live preview of a hero's manual skill: range shapes around heroes, plus marks and link
 * lines on the heroes the skill would hit. Show picks the hero and starts a coroutine that calls
 * Refresh each time it resumes. Refresh walks the skill's effects and boxes, reuses or spawns
 * range actors through ShowShape and ShowRangeIndicator, and marks targets through CollectTargets
 * and UpdateTargetMarks. Indicators go through a mark-and-sweep on every pass: all are flagged
 * unused, the ones drawn again are claimed, and the rest are destroyed. Actors are never removed
 * directly; every change is queued on the battlefield's world actor at times based on
 * TotalLostTime - 1.
 */
namespace MelneLor
{
    using MonoEX;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class ManualSkillPreview : SingletonAuto<ManualSkillPreview>
    {
        /// <summary>
        /// Created by the first target collection after a Show and dropped by ClearTargetSelection
        /// or Reset. It holds the marker on currentHero and one TargetMark per marked hero.
        /// </summary>
        private TargetSelection targetSelection;
        /// <summary>
        /// Non-null while the Refresh loop runs; Show starts a new loop only when this is null.
        /// </summary>
        private MonoEX.Coroutine updateCoroutine;
        /// <summary>
        /// The hero whose skill is previewed, or null when nothing is shown. The methods that queue
        /// marks read its battlefield.
        /// </summary>
        private AI_Hero currentHero;
        /// <summary>
        /// Indicators waiting to have their actors destroyed. Hide and Refresh's sweep fill it, and
        /// RemoveStaleIndicators empties it.
        /// </summary>
        private List<RangeIndicator> staleIndicators = PrivaLix.Create<List<RangeIndicator>>(new List<RangeIndicator>());
        /// <summary>
        /// Indicators whose actors are currently drawn. An entry leaves only through
        /// staleIndicators or Reset.
        /// </summary>
        private List<RangeIndicator> activeIndicators = PrivaLix.Create<List<RangeIndicator>>(new List<RangeIndicator>());

        public void Hide(AI_Hero hero)
        {
            // Does nothing unless hero is the one being shown.
            if ((this.currentHero != null) && (this.currentHero == hero))
            {
                // Every active indicator is handed to the stale list so that RemoveStaleIndicators
                // destroys its actor.
                foreach (RangeIndicator indicator in this.activeIndicators)
                {
                    this.staleIndicators.Add(indicator);
                }
                this.activeIndicators.Clear();
                this.RemoveStaleIndicators();
                // Must run before Reset, because clearing marks reads currentHero's
                // battlefield, and Reset nulls currentHero.
                this.ClearTargetSelection();
                this.Reset();
            }
        }

        /// <summary>
        /// Resets state without despawning world actors. Call Hide first if anything is shown.
        /// </summary>
        public void Reset()
        {
            this.currentHero = null;
            // In this class this is the only place the loop is stopped; clearing the field lets
            // Show start a new one.
            if (this.updateCoroutine != null)
            {
                CoroutineManage.Single.StopCoroutine(this.updateCoroutine);
                this.updateCoroutine = null;
            }
            this.staleIndicators.Clear();
            this.activeIndicators.Clear();
            this.targetSelection = null;
        }

        public void Show(AI_Hero hero)
        {
            // Calling Show again with the hero already shown does nothing.
            if (this.currentHero != hero)
            {
                if (this.currentHero != null)
                {
                    // Hide ends in Reset, which stops the running loop and nulls updateCoroutine,
                    // so the check below starts a fresh loop for the new hero.
                    this.Hide(this.currentHero);
                }
                // With a hero previously shown, Show(null) hides it and still restarts the loop,
                // and each Refresh then only sweeps.
                this.currentHero = hero;
                if (this.updateCoroutine == null)
                {
                    this.updateCoroutine = CoroutineManage.Single.StartCoroutine(this.UpdateLoop());
                }
            }
        }

        private IEnumerator UpdateLoop()
        {
            // Never ends by itself; only Reset stops it.
            while (true)
            {
                this.Refresh();
                yield return null;
            }
        }

        private void Refresh()
        {
            // Mark phase: every indicator starts as unused, and ShowRangeIndicator clears the flag
            // on each one it reuses this pass.
            if (this.activeIndicators.Count > 0)
            {
                foreach (RangeIndicator indicator in this.activeIndicators)
                {
                    indicator.IsUnused = true;
                }
            }
            if (this.currentHero != null)
            {
                // When IsDead is set, the preview is torn down; elsewhere it is described as the
                // hero stopping or dying. Afterwards currentHero is null, and the sweep below
                // finds nothing active.
                if (!this.currentHero.IsDead)
                {
                    Skill shoudongSkill = this.currentHero.ShoudongSkill;
                    // For the skill's own effects, Shape draws around the current hero,
                    // UserSelGrid draws nothing here, and every other range type only collects and
                    // marks targets.
                    int num = shoudongSkill.TakeEffects.Length;
                    for (int i = 0; i < num; i++)
                    {
                        SkillEffect effect = shoudongSkill.TakeEffects[i];
                        switch (effect.SkillRange.RangeType)
                        {
                            case RangeTypeEnum.Shape:
                                this.ShowShape(this.currentHero, effect.SkillRange);
                                break;

                            case RangeTypeEnum.UserSelGrid:
                                break;

                            default:
                                // UpdateTargetMarks diffs against this one list. When several
                                // effects or boxes collect targets in one pass, the marks left
                                // afterward match the last list collected.
                                this.CollectTargets(effect.SkillRange);
                                break;
                        }
                    }
                    // Boxes follow the same rules as effects, except that a targeted box also
                    // draws its Shape effects around the heroes it hits.
                    num = shoudongSkill.TakeBoxObjs.Length;
                    for (int j = 0; j < num; j++)
                    {
                        SkillBoxInfo info = shoudongSkill.TakeBoxObjs[j];
                        switch (info.SkillRange.RangeType)
                        {
                            case RangeTypeEnum.Shape:
                                this.ShowShape(this.currentHero, info.SkillRange);
                                break;

                            case RangeTypeEnum.UserSelGrid:
                                break;

                            // A box's targets are marked. Each Shape effect of the box is then
                            // drawn around every hit hero for which IsDead is not set, so one range
                            // can show on several heroes.
                            default:
                            {
                                List<AI_FightUnit> unitList = this.CollectTargets(info.SkillRange);
                                int effectCount = info.TakeEffects.Length;
                                for (int k = 0; k < effectCount; k++)
                                {
                                    SkillEffect boxEffect = info.TakeEffectObjs[k];
                                    if (boxEffect.SkillRange.RangeType == RangeTypeEnum.Shape)
                                    {
                                        int unitCount = unitList.Count;
                                        // Example: a box that hits three live heroes and has one
                                        // Shape effect spawns three indicators with that range on
                                        // the first pass. If the next pass hits two, those two
                                        // indicators are reused and the third stays unused and is
                                        // swept.
                                        for (int m = 0; m < unitCount; m++)
                                        {
                                            AI_Hero hero = AI_Hero.As(unitList[m]);
                                            // Units that AI_Hero.As does not turn into a hero, and
                                            // dead heroes, get no shape.
                                            if ((hero != null) && !hero.IsDead)
                                            {
                                                this.ShowShape(hero, boxEffect.SkillRange);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    this.Hide(this.currentHero);
                }
            }
            // Sweep phase: unclaimed indicators go to staleIndicators and are then taken out of
            // activeIndicators in a separate loop, because a foreach must not modify the list it
            // walks.
            if (this.activeIndicators.Count > 0)
            {
                foreach (RangeIndicator indicator in this.activeIndicators)
                {
                    if (indicator.IsUnused)
                    {
                        this.staleIndicators.Add(indicator);
                    }
                }
            }
            if (this.staleIndicators.Count > 0)
            {
                foreach (RangeIndicator indicator in this.staleIndicators)
                {
                    this.activeIndicators.Remove(indicator);
                }
            }
            this.RemoveStaleIndicators();
        }

        private List<AI_FightUnit> CollectTargets(SkillRangeInfo range)
        {
            List<AI_FightUnit> unitList = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
            // Passes true when the range's SelfOrEnemy is Self. The source is always currentHero,
            // even for box ranges, and the results are appended to unitList.
            RangeTriggerMatch.CollectTargets(this.currentHero, range.SelfOrEnemy == SelfOrEnemyEnum.Self, range.ObjectType, range.SubObjectType, range.IsSelf, range._3rdObjectTypeIntArray, range._3rdObjectTypeFloat, range.HeroOrArmy, unitList);
            this.UpdateTargetMarks(unitList);
            return unitList;
        }

        /// <summary>
        /// Builds the indicator geometry from the range data. The primary size grows by the hero's
        /// ModelRange bonus. The secondary size is used only for Rect and is 0 otherwise.
        /// </summary>
        private void ShowShape(AI_Hero hero, SkillRangeInfo range)
        {
            FightGrid shape = hero.GetOwnerGrid();
            GridMap gridMap = hero.OwnerBattlefield.GridMap;
            XingzhuangEnum xingzhuang = range.Xingzhuang;
            short sizeSecondary = (xingzhuang != XingzhuangEnum.Rect) ? ((short) 0) : range.XingzhuangCanshu2;
            short sizePrimary = range.XingzhuangCanshu1;
            // With XingzhuangCanshu1 3 and ModelRange 1, the primary size is 4. A Rect with
            // XingzhuangCanshu2 2 keeps 2 as its secondary size.
            sizePrimary = (short) (sizePrimary + hero.ModelRange);
            float z = 0f;
            float x = 0f;
            short yuandianDis = range.YuandianDis;
            // A yuandianDis of 0 or less leaves the indicator centered on the hero with no offset.
            if (yuandianDis > 0)
            {
                float dirZ = 0f;
                float dirX = 0f;
                float cellWidth = BaseMap.ColumnSpacing;
                // Front maps to Right, Back to Left, Left to Up, Right to Down, FrontLeft to
                // UpRight, BackLeft to LeftUp and FrontRight to RightDown. Any other value,
                // BackRight included, maps to DownLeft.
                switch (range.YuandianDirection)
                {
                    case SkillRangeDirection.Front:
                        AIExtension.DirectionToVector(AIDirection.Right, out dirZ, out dirX);
                        break;

                    case SkillRangeDirection.Back:
                        AIExtension.DirectionToVector(AIDirection.Left, out dirZ, out dirX);
                        break;

                    case SkillRangeDirection.Left:
                        AIExtension.DirectionToVector(AIDirection.Up, out dirZ, out dirX);
                        // Sideways steps use twice RowSpacing as the cell spacing instead of ColumnSpacing.
                        cellWidth = BaseMap.RowSpacing * 2f;
                        break;

                    case SkillRangeDirection.Right:
                        AIExtension.DirectionToVector(AIDirection.Down, out dirZ, out dirX);
                        cellWidth = BaseMap.RowSpacing * 2f;
                        break;

                    case SkillRangeDirection.FrontLeft:
                        AIExtension.DirectionToVector(AIDirection.UpRight, out dirZ, out dirX);
                        break;

                    case SkillRangeDirection.BackLeft:
                        AIExtension.DirectionToVector(AIDirection.LeftUp, out dirZ, out dirX);
                        break;

                    case SkillRangeDirection.FrontRight:
                        AIExtension.DirectionToVector(AIDirection.RightDown, out dirZ, out dirX);
                        break;

                    default:
                        AIExtension.DirectionToVector(AIDirection.DownLeft, out dirZ, out dirX);
                        break;
                }
                AIExtension.Normalize(ref dirZ, ref dirX);
                // After normalizing, the offset is yuandianDis steps of cellWidth along that
                // direction. For example, yuandianDis 2 gives (2·dirZ·cellWidth,
                // 2·dirX·cellWidth).
                z = (yuandianDis * dirZ) * cellWidth;
                x = (yuandianDis * dirX) * cellWidth;
            }
            float angle = 0f;
            // Facing goes in steps of 60 degrees: FrontLeft 60, BackLeft 120, Back 180, BackRight
            // 240, FrontRight 300. Front, Left, Right and any other value give 0.
            switch (range.Direction)
            {
                case SkillRangeDirection.FrontLeft:
                    angle = 60f;
                    break;

                case SkillRangeDirection.BackLeft:
                    angle = 120f;
                    break;

                case SkillRangeDirection.Back:
                    angle = 180f;
                    break;

                case SkillRangeDirection.BackRight:
                    angle = 240f;
                    break;

                case SkillRangeDirection.FrontRight:
                    angle = 300f;
                    break;

                default:
                    angle = 0f;
                    break;
            }
            this.ShowRangeIndicator(sizeSecondary, sizePrimary, z, x, angle, range, hero);
        }

        /// <summary>
        /// Undoes what UpdateTargetMarks queued. It destroys the self marker and each target's link
        /// and marker, then turns each target's Shape state and skill lock back off. currentHero
        /// must be set whenever targetSelection is.
        /// </summary>
        private void ClearTargetSelection()
        {
            if (this.targetSelection != null)
            {
                // The +0.02 puts these keys after the create keys at TotalLostTime - 1 and the
                // +0.01 parent keys queued at the same TotalLostTime.
                float time = (this.currentHero.OwnerBattlefield.TotalLostTime - 1f) + 0.02f;
                FightWorldActor worldActor = this.currentHero.OwnerBattlefield.WorldActor;
                worldActor.AddDestroyInstance(time, this.targetSelection.SelfMarker.ActorID);
                List<TargetMark> targets = this.targetSelection.Targets;
                int count = targets.Count;
                for (int i = 0; i < count; i++)
                {
                    TargetMark mark = targets[i];
                    worldActor.AddDestroyInstance(time, mark.Link.ActorID);
                    worldActor.AddDestroyInstance(time, mark.Marker.ActorID);
                    mark.Hero.Shape.SetState(time, false);
                    mark.Hero.OwnerArmySquare.OverheadPanel.AddSkillLock(time, false);
                }
                this.targetSelection = null;
            }
        }

        /// <summary>
        /// Reuses an unclaimed indicator for the same range when one exists, so each frame moves
        /// actors instead of re-creating them. A new one is spawned only when none matches, or when
        /// the reused one's size changed (it passed to a hero of another ModelRange), since an
        /// actor's shape is fixed when it is made.
        /// </summary>
        private void ShowRangeIndicator(short sizeSecondary, short sizePrimary, float offsetZ, float offsetX, float angle, SkillRangeInfo range, AI_Hero hero)
        {
            // Every key from one call shares this time, 1 below TotalLostTime.
            float timePos = hero.OwnerBattlefield.TotalLostTime - 1f;
            foreach (RangeIndicator indicator in this.activeIndicators)
            {
                // Claims the first unused indicator with an equal Range. Indicators already
                // claimed this pass are skipped, so a range shown on several heroes keeps one
                // indicator per hero.
                if (indicator.IsUnused && (indicator.Range == range))
                {
                    indicator.IsUnused = false;
                    // Moving to another hero sends new owner keys to the existing actor instead of
                    // re-creating it; the owner hero stays currentHero.
                    if (hero != indicator.Owner)
                    {
                        indicator.Actor.AddSetOwner(timePos, hero.ID);
                        indicator.Actor.AddSetOwnerHero(timePos, this.currentHero.ID);
                    }
                    if ((sizeSecondary != indicator.SizeSecondary) || (sizePrimary != indicator.SizePrimary))
                    {
                        indicator.SizeSecondary = sizeSecondary;
                        indicator.SizePrimary = sizePrimary;
                        hero.OwnerBattlefield.WorldActor.AddDestroyInstance(timePos, indicator.Actor.ActorID);
                        // Sizes reach CreateAttackRange as byte, so they are expected to lie
                        // within 0..255.
                        indicator.Actor = DrawActorFactory.CreateAttackRange(this.currentHero.ID, hero.OwnerBattlefield, timePos, range.Xingzhuang, (byte) sizePrimary, (byte) sizeSecondary, 0, offsetZ, offsetX, angle);
                        indicator.Actor.AddSetOwner(timePos, hero.ID);
                        indicator.Actor.AddSetOwnerHero(timePos, this.currentHero.ID);
                    }
                    if (((hero != indicator.Owner) || (offsetZ != indicator.OffsetZ)) || (offsetX != indicator.OffsetX))
                    {
                        indicator.OffsetZ = offsetZ;
                        indicator.OffsetX = offsetX;
                    }
                    indicator.Owner = hero;
                    return;
                }
            }
            // No free indicator matched, so a new record is added already claimed and this pass's
            // sweep keeps it.
            RangeIndicator item = PrivaLix.Create<RangeIndicator>(new RangeIndicator {
                OffsetZ = offsetZ,
                OffsetX = offsetX,
                SizeSecondary = sizeSecondary,
                SizePrimary = sizePrimary,
                Range = range,
                IsUnused = false,
                Owner = hero
            });
            this.activeIndicators.Add(item);
            item.Actor = DrawActorFactory.CreateAttackRange(this.currentHero.ID, hero.OwnerBattlefield, timePos, range.Xingzhuang, (byte) sizePrimary, (byte) sizeSecondary, 0, offsetZ, offsetX, angle);
            item.Actor.AddSetOwner(timePos, hero.ID);
            item.Actor.AddSetOwnerHero(timePos, this.currentHero.ID);
        }

        private void RemoveStaleIndicators()
        {
            int count = this.staleIndicators.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    RangeIndicator indicator = this.staleIndicators[i];
                    // Each actor is destroyed on its own Owner's battlefield, not currentHero's.
                    // This lets Hide call this before Reset clears currentHero; Owner is set
                    // whenever an indicator is added.
                    AI_Battlefield battlefield = indicator.Owner.OwnerBattlefield;
                    float time = battlefield.TotalLostTime - 1f;
                    battlefield.WorldActor.AddDestroyInstance(time, indicator.Actor.ActorID);
                }
                this.staleIndicators.Clear();
            }
        }

        /// <summary>
        /// Diffs the marked heroes against the units. Marks for units no longer hit are removed.
        /// New marks and links are added only for units whose UnitType is Hero and which are
        /// not the current hero.
        /// </summary>
        private void UpdateTargetMarks(List<AI_FightUnit> units)
        {
            List<AI_Hero> newTargets = PrivaLix.Create<List<AI_Hero>>(new List<AI_Hero>());
            // Needs currentHero; it is reached only through CollectTargets, which runs from
            // Refresh while a hero is shown.
            float time = this.currentHero.OwnerBattlefield.TotalLostTime - 1f;
            if (this.targetSelection != null)
            {
                FightWorldActor worldActor = this.currentHero.OwnerBattlefield.WorldActor;
                int index = 0;
                // The index advances only when nothing was removed, since RemoveAt shifts the next
                // mark into the current slot.
                while (index < this.targetSelection.Targets.Count)
                {
                    // A mark stays as long as its hero appears anywhere in units.
                    bool stillTargeted = units.Contains(this.targetSelection.Targets[index].Hero);
                    if (!stillTargeted)
                    {
                        TargetMark mark = this.targetSelection.Targets[index];
                        worldActor.AddDestroyInstance(time, mark.Link.ActorID);
                        worldActor.AddDestroyInstance(time, mark.Marker.ActorID);
                        mark.Hero.Shape.SetState(time, false);
                        mark.Hero.OwnerArmySquare.OverheadPanel.AddSkillLock(time, false);
                        this.targetSelection.Targets.RemoveAt(index);
                        continue;
                    }
                    index++;
                }
                for (int i = 0; i < units.Count; i++)
                {
                    if ((units[i].UnitType == UnitType.Hero) && (units[i] != this.currentHero))
                    {
                        bool alreadyMarked = false;
                        for (int j = 0; j < this.targetSelection.Targets.Count; j++)
                        {
                            if (this.targetSelection.Targets[j].Hero == units[i])
                            {
                                alreadyMarked = true;
                                break;
                            }
                        }
                        if (!alreadyMarked)
                        {
                            newTargets.Add(units[i] as AI_Hero);
                        }
                    }
                }
            }
            else
            {
                // First collection after a Show: the selection is created with a marker on
                // currentHero, and every qualifying unit counts as new.
                this.targetSelection = PrivaLix.Create<TargetSelection>(new TargetSelection());
                this.targetSelection.SelfMarker = DrawActorFactory.CreateObj3D(this.currentHero.OwnerBattlefield, time, Obj3DType.F52CE, 1f);
                // The parent key is queued 0.01 after the create key at time.
                this.targetSelection.SelfMarker.AddSetParent(time + 0.01f, this.currentHero.ID);
                this.targetSelection.SelfMarker.AddSetOwnerHero(time, this.currentHero.ID);
                for (int k = 0; k < units.Count; k++)
                {
                    if ((units[k].UnitType == UnitType.Hero) && (units[k] != this.currentHero))
                    {
                        newTargets.Add(units[k] as AI_Hero);
                    }
                }
            }
            int count = newTargets.Count;
            for (int n = 0; n < count; n++)
            {
                // Each new target gets a marker parented to it and a line from currentHero to it,
                // and its Shape state and skill lock are switched on. ClearTargetSelection and the
                // removal loop above undo these same four things.
                AI_Hero hero = newTargets[n];
                TargetMark item = PrivaLix.Create<TargetMark>(new TargetMark());
                item.Hero = hero;
                item.Marker = DrawActorFactory.CreateObj3D(this.currentHero.OwnerBattlefield, time, Obj3DType.F99D5, 1f);
                item.Marker.AddSetParent(time + 0.01f, hero.ID);
                item.Marker.AddSetOwnerHero(time, this.currentHero.ID);
                item.Link = DrawActorFactory.CreateLine(this.currentHero.ID, this.currentHero.OwnerBattlefield, time, this.currentHero.ID, hero.ID);
                item.Link.AddSetOwnerHero(time, this.currentHero.ID);
                item.Hero.Shape.SetState(time, true);
                item.Hero.OwnerArmySquare.OverheadPanel.AddSkillLock(time, true);
                this.targetSelection.Targets.Add(item);
            }
        }

        /// <summary>
        /// Per-range record that lets actors be reused across passes. IsUnused is the mark bit of
        /// Refresh's mark-and-sweep, and the two sizes are compared to decide when the actor must
        /// be rebuilt. Owner is the hero the shape is drawn around, and Range is the lookup key.
        /// </summary>
        private class RangeIndicator
        {
            public float OffsetZ;
            public float OffsetX;
            public short SizeSecondary;
            public short SizePrimary;
            public SkillRangeInfo Range;
            public bool IsUnused;
            public AI_Hero Owner;
            public DrawActorBase Actor;
        }

        /// <summary>
        /// Visuals for one marked hero: Marker is parented to that hero, and Link is a line from
        /// the previewing hero to it.
        /// </summary>
        private class TargetMark
        {
            public AI_Hero Hero;
            public DrawActorBase Marker;
            public DrawActorBase Link;
        }

        /// <summary>
        /// SelfMarker sits on currentHero, and Targets holds one entry per marked hero.
        /// </summary>
        private class TargetSelection
        {
            public DrawActorBase SelfMarker;
            public List<ManualSkillPreview.TargetMark> Targets = PrivaLix.Create<List<ManualSkillPreview.TargetMark>>(new List<ManualSkillPreview.TargetMark>());
        }
    }
}
