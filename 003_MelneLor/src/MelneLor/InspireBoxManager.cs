/*
 * Tracks active inspire boxes, each bound either to a grid cell or to a fight unit, and drives
 * their timed triggers and effects on the battlefield. AddBox registers a box in activeBoxes and
 * in a grid or unit index and starts its ongoing effect. AddTime advances cooldown timers, and
 * Update fires start triggers once per elapsed period and queues boxes whose end timer ran out or
 * whose target died. Removals from RemoveBox, hero deaths, Update and EndAll go through
 * pendingRemoval and take effect in RemovePending, which plays the end effect, destroys the
 * ongoing actor and prunes the indexes.
 */
using LuaInterface;
using SmallJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MelneLor
{
    /**
     * 知道BoxData,AudioFxData部分
     **/
	public class InspireBoxManager
    {
        AI_Battlefield battlefield;
        /// <summary>
        /// Grid boxes are keyed by GridY, then GridX. Empty inner lists and empty
        /// dictionaries are pruned in RemovePending.
        /// </summary>
        Dictionary<byte,Dictionary<byte,List<InspireBox>>> gridBoxes = PrivaLix.Create<Dictionary<byte,Dictionary<byte,List<InspireBox>>>>(new Dictionary<byte,Dictionary<byte,List<InspireBox>>>());
        /// <summary>
        /// Boxes bound to a unit, keyed by Target. OnHeroDie and RemovePending look boxes up here.
        /// </summary>
        Dictionary<AI_FightUnit,List<InspireBox>> unitBoxes = PrivaLix.Create<Dictionary<AI_FightUnit,List<InspireBox>>>(new Dictionary<AI_FightUnit,List<InspireBox>>());
        /// <summary>
        /// Queue of boxes to remove. It may hold duplicates or boxes already gone, and
        /// RemovePending skips those.
        /// </summary>
        List<InspireBox> pendingRemoval = PrivaLix.Create<List<InspireBox>>(new List<InspireBox>());
        /// <summary>
        /// A box counts as live only while it is in this set. Update, AddTime, EndAll and
        /// ForEachNonCdBox iterate it.
        /// </summary>
        HashSet<InspireBox> activeBoxes = PrivaLix.Create<HashSet<InspireBox>>(new HashSet<InspireBox>());
        public InspireBoxManager(AI_Battlefield battlefield)
        {
            this.battlefield = battlefield;
            battlefield.Event.OnHeroDie += OnHeroDie;
        }

        /// <summary>
        /// Only queues the hero's boxes. They are removed on the next RemovePending call, from
        /// Update or EndAll.
        /// </summary>
        void OnHeroDie(AI_Hero hero,AI_FightUnit killer)
        {
            if (!unitBoxes.ContainsKey(hero))
                return;
            List<InspireBox> boxes = unitBoxes[hero];
            for (int index = 0; index < boxes.Count; ++index)
            {
                pendingRemoval.Add(boxes[index]);
            }
        }

        /// <summary>
        /// Only accumulates time. Start timers run for CD and CD_StartFull start triggers, and end
        /// timers only for CD end triggers; Update consumes the start timer and compares the end
        /// timer.
        /// </summary>
        public void AddTime(float deltaTime)
        {
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo startSkillDis = item.BoxInfo.StartSkillTrigger;
                if (startSkillDis != null && (startSkillDis.TriggerStart == ConditionTriggerEnum.CD || startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull))
                    item.StartCdTime += deltaTime;
                SkillTriggerInfo endSkillDis = item.BoxInfo.EndSkillTrigger;
                if (endSkillDis != null && endSkillDis.TriggerEnd == ConditionTriggerEnum.CD)
                    item.EndCdTime += deltaTime;
            }
        }
        public void Update()
        {
            float lostTime = battlefield.TotalLostTime;
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo startSkillDis = item.BoxInfo.StartSkillTrigger;
                if (startSkillDis != null && (startSkillDis.TriggerStart == ConditionTriggerEnum.CD || startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull))
                    while (item.StartCdTime >= startSkillDis.Float_3rdTriggerStart)
                    {
                        // Fires once per full period, so a large time step fires several times,
                        // and each trigger's time is set back by the surplus still left. Example:
                        // period 2, StartCdTime 5, lost time 100 gives triggers at 97 and 99 and
                        // leaves 1.
                        float audioLostTime = lostTime - (item.StartCdTime - startSkillDis.Float_3rdTriggerStart);
                        // After the fight ends the timer still drains but nothing fires.
                        if (battlefield.FightST < FightST.FightEnd)
                            TriggerBox(audioLostTime, item);

                        item.StartCdTime -= startSkillDis.Float_3rdTriggerStart;
                    }

                SkillTriggerInfo endSkillDis = item.BoxInfo.EndSkillTrigger;
                // Expired and dead-target boxes are only queued here because activeBoxes is being
                // enumerated, and RemovePending runs after the loop. A box can be queued twice.
                if (endSkillDis != null && endSkillDis.TriggerEnd == ConditionTriggerEnum.CD && item.EndCdTime >= endSkillDis.Float_3rdTriggerEnd)
                    pendingRemoval.Add(item);
                if (item.Target != null && item.Target.IsDead)
                    pendingRemoval.Add(item);
            }

            RemovePending(lostTime);
        }

        public void AddBox(float time,InspireBox box)
        {
            SkillTriggerInfo startSkillDis = box.BoxInfo.StartSkillTrigger;
            // CD_StartFull boxes fire once right away, before they are registered.
            if (startSkillDis != null && startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull)
                TriggerBox(time,box);

            activeBoxes.Add(box);
            // Grid boxes get their ongoing effect at their cell through PlayAudioFx. Other boxes
            // are indexed under their Target.
            if (box.BoxInfo.BoxDanwei == BoxDanweiEnum.Grid)
            {
                byte outerKey = box.GridY;
                byte innerKey = box.GridX;
                if (!gridBoxes.ContainsKey(outerKey))
                    gridBoxes.Add(outerKey,PrivaLix.Create<Dictionary<byte,List<InspireBox>>>(new Dictionary<byte,List<InspireBox>>()));
                Dictionary<byte,List<InspireBox>> row = gridBoxes[outerKey];
                if (!row.ContainsKey(innerKey))
                    row.Add(innerKey,PrivaLix.Create<List<InspireBox>>(new List<InspireBox>()));
                row[innerKey].Add(box);
                box.FxActor = PlayAudioFx(time,box,box.BoxInfo.ShengcunAudioFxObj);
            }
            else
            {
                AI_FightUnit owner = box.Target;
                if (!unitBoxes.ContainsKey(owner))
                    unitBoxes.Add(owner,PrivaLix.Create<List<InspireBox>>(new List<InspireBox>()));
                unitBoxes[owner].Add(box);
                if (box.BoxInfo.ShengcunAudioFxObj != null)
                {
                    // Hero boxes attach their ongoing effect to the owner and use the owner's
                    // scale and rotation. FxActor is set only when ShengcunAudioFxObj exists, and
                    // RemovePending relies on this when it reads AvatarStyle1.
                    box.FxActor = AudioFxHelper.CreateAtPosition(time,box.BoxInfo.ShengcunAudioFxObj,battlefield,0,0,0,owner.DirX,owner.DirZ,false);
                    owner.MountActor(time,box.FxActor);
                    short avatarStyle = box.BoxInfo.ShengcunAudioFxObj.AvatarStyle1;
                    if (avatarStyle > 0)
                    {
                        AI_Hero hero = AI_Hero.As(owner);
                        if (hero != null)
                            hero.AddKey_AvatarStyleChange(time,box.FxActor.ActorID,avatarStyle,9999);
                    }
                }
            }
        }

        /// <summary>
        /// Plays the call effect, then gathers targets from every take-effect entry into two lists.
        /// It creates a track for each non-empty list, and both tracks share one TrackInfo built
        /// from the box's skill and level.
        /// </summary>
        public void TriggerBox(float time,InspireBox box)
        {
            PlayAudioFx(time,box,box.BoxInfo.DiaoyongAudioFxObj);
            TrackInfo context = PrivaLix.Create<TrackInfo>(new TrackInfo(battlefield,time,box.Skill,box.SkillLevel));
            List<EffectTarget> effectsA = PrivaLix.Create<List<EffectTarget>>(new List<EffectTarget>());
            List<SkillRangeArea> effectsB = PrivaLix.Create<List<SkillRangeArea>>(new List<SkillRangeArea>());
            for (int index = 0; index < box.BoxInfo.TakeEffectObjs.Length; ++index)
            {
                SkillLogic.CollectEffectTargets(box,box.Skill,box.BoxInfo.TakeEffectObjs[index],effectsA,effectsB);
            }
            if (effectsA.Count != 0)
                box.CreateEffectTrack(context,effectsA);
            if (effectsB.Count != 0)
                box.CreateShapeTrack(context,effectsB);
        }

        ///<summary>播放音效</summary>
        public DrawActorBase PlayAudioFx(float time,InspireBox box,AudioFxInfo audioFx)
        {
            if (audioFx == null)
                return null;

            float scale = 1;
            float rotation = (float)(0);
            if (box.BoxInfo.BoxDanwei == BoxDanweiEnum.Hero)
            {
                AI_FightUnit owner = box.Target;
                if (owner != null && !owner.IsDead)
                {
                    scale = owner.DirX;
                    rotation = owner.DirZ;
                }
                else
                    return null;
            }
            FightGrid cell = box.OwnerGrid;
            return AudioFxHelper.CreateAtPosition(time,audioFx,battlefield,cell.X,0,cell.Z,scale,rotation,true);
        }

        /// <summary>
        /// Empties all collections without playing end effects or destroying actors.
        /// </summary>
        public void Clear()
        {
            pendingRemoval.Clear();
            activeBoxes.Clear();
            gridBoxes.Clear();
            unitBoxes.Clear();
        }

        /// <summary>
        /// Queues every live box except BeiDongChiXu skills and removes them at once, so those
        /// boxes stay active.
        /// </summary>
        public void EndAll(float time)
        {
            foreach (var item in activeBoxes)
            {
                if (item.Skill.SkillType != SkillType.BeiDongChiXu)//主动技能的消失效果，才播放。
                    pendingRemoval.Add(item);
            }
            RemovePending(time);
        }

        internal void RemovePending(float time)
        {
            for (int count = pendingRemoval.Count,index=0; index < count; ++index)
            {//遍历结束播放结束音效
                InspireBox item = pendingRemoval[index];
                // Skips duplicates and already removed boxes, because the first removal takes a
                // box out of activeBoxes.
                if (!activeBoxes.Contains(item))
                    continue;
                // For a Hero box with a dead target PlayAudioFx returns null, so no end effect
                // plays.
                PlayAudioFx(time,item,item.BoxInfo.SiwangAudioFxObj);
                if (item.FxActor != null)
                {
                    battlefield.WorldActor.AddDestroyInstance(time,item.FxActor.ActorID);
                    // For grid boxes FxActor also comes only from a non-null ShengcunAudioFxObj
                    // through PlayAudioFx. A positive style is undone by sending style 0 for the
                    // same actor ID.
                    short avatarStyle = item.BoxInfo.ShengcunAudioFxObj.AvatarStyle1;
                    if (avatarStyle > 0)
                    {
                        AI_Hero hero = AI_Hero.As(item.Target);
                        if (hero != null)
                            hero.AddKey_AvatarStyleChange(time,item.FxActor.ActorID,0,9999);
                    }
                }

                activeBoxes.Remove(item);
                if (item.BoxInfo.BoxDanwei == BoxDanweiEnum.Grid)
                {
                    // Empty inner lists and rows are removed, so the indexes hold only live boxes.
                    List<InspireBox> boxes = gridBoxes[item.GridY][item.GridX];
                    boxes.Remove(item);
                    if (boxes.Count == 0)
                    {
                        Dictionary<byte,List<InspireBox>> row = gridBoxes[item.GridY];
                        row.Remove(item.GridX);
                        if (row.Count == 0)
                            gridBoxes.Remove(item.GridY);
                    }
                }
                else
                {
                    List<InspireBox> boxes = unitBoxes[item.Target];
                    boxes.Remove(item);
                    if (boxes.Count == 0)
                        unitBoxes.Remove(item.Target);
                }
            }
            pendingRemoval.Clear();
        }

        /// <summary>
        /// Skips boxes that have no end trigger, and boxes whose end trigger's TriggerEnd is CD.
        /// </summary>
        public void ForEachNonCdBox(Action<InspireBox> action)
        {
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo endSkillDis = item.BoxInfo.EndSkillTrigger;
                if (endSkillDis == null || endSkillDis.TriggerEnd == ConditionTriggerEnum.CD)
                    continue;
                action(item);
            }
        }

        /// <summary>
        /// Only queues the box. It stays active until the next RemovePending.
        /// </summary>
        public void RemoveBox(InspireBox box)
        {
            pendingRemoval.Add(box);
        }
    }
}
