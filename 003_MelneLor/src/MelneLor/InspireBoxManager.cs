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
        /// Grid boxes are keyed by F304719D, then F303719D. Empty inner lists and empty
        /// dictionaries are pruned in RemovePending.
        /// </summary>
        Dictionary<byte,Dictionary<byte,List<InspireBox>>> gridBoxes = PrivaLix.Create<Dictionary<byte,Dictionary<byte,List<InspireBox>>>>(new Dictionary<byte,Dictionary<byte,List<InspireBox>>>());
        Dictionary<AI_FightUnit,List<InspireBox>> unitBoxes = PrivaLix.Create<Dictionary<AI_FightUnit,List<InspireBox>>>(new Dictionary<AI_FightUnit,List<InspireBox>>());
        /// <summary>
        /// Removals are queued and applied in RemovePending. This is needed because removing from
        /// activeBoxes during the foreach loops would invalidate the enumeration.
        /// </summary>
        List<InspireBox> pendingRemoval = PrivaLix.Create<List<InspireBox>>(new List<InspireBox>());
        HashSet<InspireBox> activeBoxes = PrivaLix.Create<HashSet<InspireBox>>(new HashSet<InspireBox>());
        public InspireBoxManager(AI_Battlefield battlefield)
        {
            this.battlefield = battlefield;
            battlefield.Event.OnHeroDie += OnHeroDie;
        }

        /// <summary>
        /// Only queues the hero's boxes. They stay active until the next RemovePending.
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

        public void AddTime(float deltaTime)
        {
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo startSkillDis = item.F719D.StartSkillTrigger;
                if (startSkillDis != null && (startSkillDis.TriggerStart == ConditionTriggerEnum.CD || startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull))
                    item.F30971A2 += deltaTime;
                SkillTriggerInfo endSkillDis = item.F719D.EndSkillTrigger;
                if (endSkillDis != null && endSkillDis.TriggerEnd == ConditionTriggerEnum.CD)
                    item.F7183 += deltaTime;
            }
        }
        /// <summary>
        /// Cooldown timers are advanced by AddTime. This method fires the triggers and queues
        /// expired boxes, then removes them.
        /// </summary>
        public void Update()
        {
            float lostTime = battlefield.TotalLostTime;
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo startSkillDis = item.F719D.StartSkillTrigger;
                if (startSkillDis != null && (startSkillDis.TriggerStart == ConditionTriggerEnum.CD || startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull))
                    while (item.F30971A2 >= startSkillDis.Float_3rdTriggerStart)
                    {
                        float audioLostTime = lostTime - (item.F30971A2 - startSkillDis.Float_3rdTriggerStart);
                        // After fighting reaches L_X_Fighting the triggers are skipped, but the
                        // accumulator is still drained.
                        if (battlefield.FightST < FightST.FightEnd)
                            TriggerBox(audioLostTime, item);

                        item.F30971A2 -= startSkillDis.Float_3rdTriggerStart;
                    }

                SkillTriggerInfo endSkillDis = item.F719D.EndSkillTrigger;
                if (endSkillDis != null && endSkillDis.TriggerEnd == ConditionTriggerEnum.CD && item.F7183 >= endSkillDis.Float_3rdTriggerEnd)
                    pendingRemoval.Add(item);
                if (item.F301719D != null && item.F301719D.IsDead)
                    pendingRemoval.Add(item);
            }

            RemovePending(lostTime);
        }

        public void AddBox(float time,InspireBox box)
        {
            // CD_StartFull boxes fire immediately when they are added, as well as on each later
            // full cooldown.
            SkillTriggerInfo startSkillDis = box.F719D.StartSkillTrigger;
            if (startSkillDis != null && startSkillDis.TriggerStart == ConditionTriggerEnum.CD_StartFull)
                TriggerBox(time,box);

            activeBoxes.Add(box);
            if (box.F719D.BoxDanwei == BoxDanweiEnum.Grid)
            {
                byte outerKey = box.F304719D;
                byte innerKey = box.F303719D;
                if (!gridBoxes.ContainsKey(outerKey))
                    gridBoxes.Add(outerKey,PrivaLix.Create<Dictionary<byte,List<InspireBox>>>(new Dictionary<byte,List<InspireBox>>()));
                Dictionary<byte,List<InspireBox>> row = gridBoxes[outerKey];
                if (!row.ContainsKey(innerKey))
                    row.Add(innerKey,PrivaLix.Create<List<InspireBox>>(new List<InspireBox>()));
                row[innerKey].Add(box);
                box.F3117183 = PlayAudioFx(time,box,box.F719D.ShengcunAudioFxObj);
            }
            else
            {
                AI_FightUnit owner = box.F301719D;
                if (!unitBoxes.ContainsKey(owner))
                    unitBoxes.Add(owner,PrivaLix.Create<List<InspireBox>>(new List<InspireBox>()));
                unitBoxes[owner].Add(box);
                if (box.F719D.ShengcunAudioFxObj != null)
                {
                    // Hero boxes attach their ongoing effect to the owner and use the owner's
                    // scale and rotation. F3117183 is set only when ShengcunAudioFxObj exists, and
                    // RemovePending relies on this when it reads AvatarStyle1.
                    box.F3117183 = AudioFxHelper.CreateAtPosition(time,box.F719D.ShengcunAudioFxObj,battlefield,0,0,0,owner.DirX,owner.DirZ,false);
                    owner.MountActor(time,box.F3117183);
                    short avatarStyle = box.F719D.ShengcunAudioFxObj.AvatarStyle1;
                    if (avatarStyle > 0)
                    {
                        AI_Hero hero = AI_Hero.As(owner);
                        if (hero != null)
                            hero.AddKey_AvatarStyleChange(time,box.F3117183.ActorID,avatarStyle,9999);
                    }
                }
            }
        }

        public void TriggerBox(float time,InspireBox box)
        {
            PlayAudioFx(time,box,box.F719D.DiaoyongAudioFxObj);
            TrackInfo context = PrivaLix.Create<TrackInfo>(new TrackInfo(battlefield,time,box.F71A2,box.F30671A2));
            List<EffectTarget> effectsA = PrivaLix.Create<List<EffectTarget>>(new List<EffectTarget>());
            List<SkillRangeArea> effectsB = PrivaLix.Create<List<SkillRangeArea>>(new List<SkillRangeArea>());
            for (int index = 0; index < box.F719D.TakeEffectObjs.Length; ++index)
            {
                SkillLogic.CollectEffectTargets(box,box.F71A2,box.F719D.TakeEffectObjs[index],effectsA,effectsB);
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
            if (box.F719D.BoxDanwei == BoxDanweiEnum.Hero)
            {
                AI_FightUnit owner = box.F301719D;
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
        /// Drops all boxes without playing end effects and without removing the OnHeroDie handler.
        /// </summary>
        public void Clear()
        {
            pendingRemoval.Clear();
            activeBoxes.Clear();
            gridBoxes.Clear();
            unitBoxes.Clear();
        }

        /// <summary>
        /// Passive persistent skills are left active. Only the other boxes get their end effect and
        /// are removed.
        /// </summary>
        public void EndAll(float time)
        {
            foreach (var item in activeBoxes)
            {
                if (item.F71A2.SkillType != SkillType.BeiDongChiXu)//主动技能的消失效果，才播放。
                    pendingRemoval.Add(item);
            }
            RemovePending(time);
        }

        /// <summary>
        /// A box queued more than once is handled only once, because after the first removal it is
        /// no longer in activeBoxes.
        /// </summary>
        internal void RemovePending(float time)
        {
            for (int count = pendingRemoval.Count,index=0; index < count; ++index)
            {//遍历结束播放结束音效
                InspireBox item = pendingRemoval[index];
                if (!activeBoxes.Contains(item))
                    continue;
                PlayAudioFx(time,item,item.F719D.SiwangAudioFxObj);
                if (item.F3117183 != null)
                {
                    battlefield.WorldActor.AddDestroyInstance(time,item.F3117183.ActorID);
                    short avatarStyle = item.F719D.ShengcunAudioFxObj.AvatarStyle1;
                    if (avatarStyle > 0)
                    {
                        AI_Hero hero = AI_Hero.As(item.F301719D);
                        if (hero != null)
                            hero.AddKey_AvatarStyleChange(time,item.F3117183.ActorID,0,9999);
                    }
                }

                activeBoxes.Remove(item);
                if (item.F719D.BoxDanwei == BoxDanweiEnum.Grid)
                {
                    List<InspireBox> boxes = gridBoxes[item.F304719D][item.F303719D];
                    boxes.Remove(item);
                    if (boxes.Count == 0)
                    {
                        Dictionary<byte,List<InspireBox>> row = gridBoxes[item.F304719D];
                        row.Remove(item.F303719D);
                        if (row.Count == 0)
                            gridBoxes.Remove(item.F304719D);
                    }
                }
                else
                {
                    List<InspireBox> boxes = unitBoxes[item.F301719D];
                    boxes.Remove(item);
                    if (boxes.Count == 0)
                        unitBoxes.Remove(item.F301719D);
                }
            }
            pendingRemoval.Clear();
        }

        /// <summary>
        /// Skips boxes that have no end trigger, and boxes whose end trigger's TriggerStart is CD.
        /// </summary>
        public void ForEachNonCdBox(Action<InspireBox> action)
        {
            foreach (var item in activeBoxes)
            {
                SkillTriggerInfo endSkillDis = item.F719D.EndSkillTrigger;
                if (endSkillDis == null || endSkillDis.TriggerStart == ConditionTriggerEnum.CD)
                    continue;
                action(item);
            }
        }

        /// <summary>
        /// Removal takes effect at the next Update, EndAll or RemovePending call.
        /// </summary>
        public void RemoveBox(InspireBox box)
        {
            pendingRemoval.Add(box);
        }
    }
}
