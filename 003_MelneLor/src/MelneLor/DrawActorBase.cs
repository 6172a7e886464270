/*
 * Keeps, for one drawn actor, a timeline of display keys ordered by start time, and hands them out
 * to the drawing side as its clock advances. Each Add method builds one key type, in most cases
 * through PrivaLix.Create. It inserts the key with AddKey and returns how much timeline length the
 * key adds, which is 0 for instant keys. CollectKeys moves every key whose start time has been
 * reached into ActiveKeys. It either pops keys off KeyList or, when keys must be kept, advances
 * the LastExecutedNode cursor. CutKeysAfter drops keys after a time from that cursor onward and
 * appends a CutKeys marker. Subclasses set actorType and carry their own resource data; the global
 * aliases let other code use this class under two more names.
 */
global using FriendlyEvInfo = MelneLor.DrawActorBase;
global using FightActor = MelneLor.DrawActorBase;
using System;
using System.Collections.Generic;

namespace MelneLor
{
    public class DrawActorBase
    {
        public float RemainTime;
        /// <summary>
        /// 记录上一个执行过的key
        /// </summary>
        public LinkList<DP_Key>.Node LastExecutedNode;
        /// <summary>
        /// Keys that have started and may still be running; CollectKeys appends in start-time order
        /// and trims finished keys from the head, but never below one entry.
        /// </summary>
        public List<DP_Key> ActiveKeys = PrivaLix.Create<List<DP_Key>>(new List<DP_Key>());
        /// <summary>
        /// Kept sorted by StartTime by AddKey; CollectKeys and CutKeysAfter both rely on that order
        /// to stop at the first key past a time.
        /// </summary>
        public LinkList<DP_Key> KeyList = PrivaLix.Create<LinkList<DP_Key>>(new LinkList<DP_Key>());
        /// <summary>
        /// OffsetX and OffsetZ are added to both endpoints in AddMoveTo and AddArcMoveTo; OffsetY
        /// is not read by the shown code.
        /// </summary>
        public float OffsetX;
        public float OffsetY;
        public float OffsetZ;
        /// <summary>
        /// Defaults to 1; DrawObj3D overwrites it with its constructor argument.
        /// </summary>
        public float Scale = 1;
        public bool IsEnabled = true;
        public readonly int ActorID;
        /// <summary>
        /// Birth time: DPTimeLine hands the actor to the drawing once its clock reaches it.
        /// </summary>
        public float BirthTime;
        /// <summary>
        /// Left at its default here; every subclass constructor assigns its own category.
        /// </summary>
        protected ResourceCategory actorType;
        public DrawActorBase(int actorID)
        {
            this.ActorID = actorID;
        }

        ~DrawActorBase() { }

        /// <summary>
        /// Instant keys such as this one return 0, while keys with duration return their len, so
        /// summing return values gives the added timeline span.
        /// </summary>
        public float AddActiveInstance(float startTime)
        {
            DPKey_ActiveInstance item = PrivaLix.Create<DPKey_ActiveInstance>(new DPKey_ActiveInstance());
            item.StartTime = startTime;
            this.AddKey(item);
            return 0f;
        }
        public float AddUpdateMotionBlur(float startTime, float duration)
        {
            DPKey_UpdateMotionBlur item = PrivaLix.Create<DPKey_UpdateMotionBlur>(new DPKey_UpdateMotionBlur());
            item.StartTime = startTime;
            item.duration = duration;
            this.AddKey(item);
            return 0f;
        }
        public float AddDisableInstance(float startTime, int actorID)
        {
            DPKey_DisableInstance item = PrivaLix.Create<DPKey_DisableInstance>(new DPKey_DisableInstance());
            item.StartTime = startTime;
            item.actorID = actorID;
            this.AddKey(item);
            return 0f;
        }
        public float AddPlayTween(float startTime, byte group, float tweenTime = -1f)
        {
            DPKey_PlayTween item = PrivaLix.Create<DPKey_PlayTween>(new DPKey_PlayTween());
            item.StartTime = startTime;
            item.group = group;
            item.tweenTime = tweenTime;
            this.AddKey(item);
            return 0f;
        }
        public float AddEnableInstance(float startTime, int actorID, float x, float y, float z)
        {
            DPKey_EnableInstance item = PrivaLix.Create<DPKey_EnableInstance>(new DPKey_EnableInstance());
            item.StartTime = startTime;
            item.actorID = actorID;
            item.x = x;
            item.y = y;
            item.z = z;
            this.AddKey(item);
            return 0f;
        }
        public float AddPlayAnimation(float startTime, string animationName)
        {
            DPKey_PlayAnimation item = PrivaLix.Create<DPKey_PlayAnimation>(new DPKey_PlayAnimation(startTime, animationName));
            this.AddKey(item);
            return 0f;
        }

        /// <summary>
        /// The returned length is whatever the key's constructor stored in len.
        /// </summary>
        public float AddAvatarStyleChange(float startTime, int avatarID, short style, float duration)
        {
            DPKey_AvatarStyleChange item = PrivaLix.Create<DPKey_AvatarStyleChange>(new DPKey_AvatarStyleChange(startTime, avatarID, style, duration));
            this.AddKey(item);
            return item.len;
        }
        /// <summary>
        /// 连斩数量改变
        /// </summary>
        public float AddLianzhanChange(float startTime, int lianzhanCount)
        {
            DPKey_LianzhanChange item = PrivaLix.Create<DPKey_LianzhanChange>(new DPKey_LianzhanChange(startTime, lianzhanCount));
            this.AddKey(item);
            return item.len;
        }

        public float AddSkillLock(float startTime, bool isLocked)
        {
            DPKey_SkillLock item = PrivaLix.Create<DPKey_SkillLock>(new DPKey_SkillLock(startTime, isLocked));
            this.AddKey(item);
            return item.len;
        }

        public float AddPlayAct(float startTime, string actName, bool isLoop, float fadeTime, float offset, float length, float speed = 1f)
        {
            DPKey_PlayAct item = PrivaLix.Create<DPKey_PlayAct>(new DPKey_PlayAct(startTime, actName, isLoop, fadeTime, offset, length, speed));
            this.AddKey(item);
            return item.len;
        }


        public float AddCameraTrack(float startTime, bool track, bool immediate)
        {
            DPKey_CameraTrack item = PrivaLix.Create<DPKey_CameraTrack>(new DPKey_CameraTrack(startTime, track, immediate));
            this.AddKey(item);
            return 0f;
        }

        public float AddJinYuanSwap(float startTime, bool swap)
        {
            DPKey_JinYuanSwap item = PrivaLix.Create<DPKey_JinYuanSwap>(new DPKey_JinYuanSwap(startTime, swap));
            this.AddKey(item);
            return 0f;
        }

        public float AddSetFlag(float startTime, ArmyFlag flag)
        {
            DPKey_SetFlag item = PrivaLix.Create<DPKey_SetFlag>(new DPKey_SetFlag(startTime, flag));
            this.AddKey(item);
            return 0f;
        }
        public float AddDie(float startTime)
        {
            DPKey_Die item = PrivaLix.Create<DPKey_Die>(new DPKey_Die());
            item.StartTime = startTime;
            this.AddKey(item);
            return 0f;
        }
        public float AddBuffIcon(float startTime, int buffID, int iconID, int count, ArmyFlag flag)
        {
            DPKey_BuffIcon item = PrivaLix.Create<DPKey_BuffIcon>(new DPKey_BuffIcon(startTime, buffID, iconID, count, flag));
            this.AddKey(item);
            return 0f;
        }
        /// <summary>
        /// The three offset methods and the three To methods below return the len passed in, not a
        /// value computed by the key.
        /// </summary>
        public float AddOffsetToX(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_OffsetToX item = PrivaLix.Create<DPKey_OffsetToX>(new DPKey_OffsetToX());
            item.StartTime = startTime;
            item.m_fromx = from;
            item.m_tox = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddOffsetToY(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_OffsetToY item = PrivaLix.Create<DPKey_OffsetToY>(new DPKey_OffsetToY());
            item.StartTime = startTime;
            item.m_fromy = from;
            item.m_toy = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddOffsetToZ(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_OffsetToZ item = PrivaLix.Create<DPKey_OffsetToZ>(new DPKey_OffsetToZ());
            item.StartTime = startTime;
            item.m_fromz = from;
            item.m_toz = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddMountParabolicTrajectory(float startTime, float startX, float startZ, float endX, float endZ, float topY, float toY, float len)
        {
            DPKey_MountParabolicTrajectory item = PrivaLix.Create<DPKey_MountParabolicTrajectory>(new DPKey_MountParabolicTrajectory());
            item.StartTime = startTime;
            item.m_startX = startX;
            item.m_startZ = startZ;
            item.m_endX = endX;
            item.m_endZ = endZ;
            item.m_topY = topY;
            item.len = len;
            item.m_toY = toY;
            this.AddKey(item);
            return len;
        }
        public float AddToX(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_ToX item = PrivaLix.Create<DPKey_ToX>(new DPKey_ToX());
            item.StartTime = startTime;
            item.m_fromx = from;
            item.m_tox = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddToY(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_ToY item = PrivaLix.Create<DPKey_ToY>(new DPKey_ToY());
            item.StartTime = startTime;
            item.m_fromy = from;
            item.m_toy = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddToZ(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_ToZ item = PrivaLix.Create<DPKey_ToZ>(new DPKey_ToZ());
            item.StartTime = startTime;
            item.m_fromz = from;
            item.m_toz = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddRotZ(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_RotZ item = PrivaLix.Create<DPKey_RotZ>(new DPKey_RotZ());
            item.StartTime = startTime;
            item.m_fromZ = from;
            item.m_toZ = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }

        /// <summary>
        /// Direction keys are forced to zero length, so they never occupy time on the timeline.
        /// </summary>
        public float AddSetDir(float startTime, float dirX, float dirZ)
        {
            DPKey_SetDir item = PrivaLix.Create<DPKey_SetDir>(new DPKey_SetDir());
            item.StartTime = startTime;
            item.len = 0;
            item.DirX = dirX;
            item.DirZ = dirZ;
            this.AddKey(item);
            return 0f;
        }

        public float AddSetNeedPostMoveEvent(float startTime, bool needPostMoveEvent)
        {
            DPKey_SetNeedPostMoveEvent item = PrivaLix.Create<DPKey_SetNeedPostMoveEvent>(new DPKey_SetNeedPostMoveEvent());
            item.StartTime = startTime;
            item.len = 0;
            item.NeedPostMoveEvent = needPostMoveEvent;
            this.AddKey(item);
            return 0f;
        }

        public float AddBrightnessTo(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_BrightnessTo item = PrivaLix.Create<DPKey_BrightnessTo>(new DPKey_BrightnessTo());
            item.StartTime = startTime;
            item.m_from = from;
            item.m_to = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }

        public float AddAlphaTo(MakingUpFunc makingUpFunc, float startTime, float from, float to, float len)
        {
            DPKey_AlphaTo item = PrivaLix.Create<DPKey_AlphaTo>(new DPKey_AlphaTo());
            item.StartTime = startTime;
            item.m_fromAlpha = from;
            item.m_toAlpha = to;
            item.len = len;
            item.makingUpFunc = makingUpFunc;
            this.AddKey(item);
            return len;
        }
        public float AddCD(float startTime, float cdTime, float totalTime)
        {
            DPKey_CD item = PrivaLix.Create<DPKey_CD>(new DPKey_CD(startTime, cdTime, totalTime));
            this.AddKey(item);
            return item.len;
        }
        public float AddYinchang(float startTime, float duration)
        {
            DPKey_Yinchang item = PrivaLix.Create<DPKey_Yinchang>(new DPKey_Yinchang(startTime, duration));
            this.AddKey(item);
            return item.len;
        }
        public float AddCutKeys(float startTime)
        {
            DPKey_CutKeys dPKey_CutKeys = PrivaLix.Create<DPKey_CutKeys>(new DPKey_CutKeys(startTime));
            this.AddKey(dPKey_CutKeys);
            return dPKey_CutKeys.len;
        }
        public float AddPopupText(float startTime, string text, DPKey_PopupText.textType type)
        {
            DPKey_PopupText item = PrivaLix.Create<DPKey_PopupText>(new DPKey_PopupText(startTime, text, type));
            this.AddKey(item);
            return item.len;
        }
        public float AddShoudongIcon(float startTime)
        {
            DPKey_ShoudongIcon item = PrivaLix.Create<DPKey_ShoudongIcon>(new DPKey_ShoudongIcon(startTime));
            this.AddKey(item);
            return item.len;
        }
        public float AddHideShoudongIcon(float startTime)
        {
            DPKey_HideShoudongIcon item = PrivaLix.Create<DPKey_HideShoudongIcon>(new DPKey_HideShoudongIcon(startTime));
            this.AddKey(item);
            return item.len;
        }
        public float AddStageStart(float startTime)
        {
            DPKey_StageStart item = PrivaLix.Create<DPKey_StageStart>(new DPKey_StageStart(startTime));
            this.AddKey(item);
            return item.len;
        }
        /// <summary>
        /// A Wait directly after another Wait is dropped and 0 is returned, so two calls in a row
        /// add one wait of the first length only.
        /// </summary>
        public float AddWait(float len)
        {
            LinkList<DP_Key>.Node node = this.KeyList.Back;
            if (node != null && node.v.KeyType == DPKeyType.Wait)
            {
                return 0f;
            }
            DPKey_Wait item = PrivaLix.Create<DPKey_Wait>(new DPKey_Wait(len));
            this.AddKey(item);
            return item.len;
        }
        public float AddHPChange(float startTime, int hp, float percent, bool isCrit, bool isHeal, int sourceID)
        {
            DPKey_HPChange item = PrivaLix.Create<DPKey_HPChange>(new DPKey_HPChange(startTime, hp, percent, isCrit, isHeal, sourceID));
            this.AddKey(item);
            return item.len;
        }
        public float AddPowerChange(float startTime, float power, int change)
        {
            DPKey_PowerChange item = PrivaLix.Create<DPKey_PowerChange>(new DPKey_PowerChange(startTime, power, change));
            this.AddKey(item);
            return item.len;
        }
        public float AddShowFightCountDown(float startTime, float durationTime, bool isRed, int currStage, int totalStage)
        {
            DPKey_ShowFightCountDown item = PrivaLix.Create<DPKey_ShowFightCountDown>(new DPKey_ShowFightCountDown(startTime, durationTime, isRed, currStage, totalStage));
            this.AddKey(item);
            return item.len;
        }
        public float AddFightEnd(float startTime, FightResult result)
        {
            DPKey_FightEnd item = PrivaLix.Create<DPKey_FightEnd>(new DPKey_FightEnd(startTime, result));
            this.AddKey(item);
            return item.len;
        }
        public float AddFightAIEnd(float startTime)
        {
            DPKey_FightAIEnd item = PrivaLix.Create<DPKey_FightAIEnd>(new DPKey_FightAIEnd(startTime));
            this.AddKey(item);
            return item.len;
        }
        public float AddSoldiersCountChange(float startTime, int count)
        {
            DPKey_SoldiersCountChange item = PrivaLix.Create<DPKey_SoldiersCountChange>(new DPKey_SoldiersCountChange(startTime, count));
            this.AddKey(item);
            return item.len;
        }
        public float AddKillSBCountChange(float startTime, int num)
        {
            DPKey_KillSBCountChange item = PrivaLix.Create<DPKey_KillSBCountChange>(new DPKey_KillSBCountChange(startTime, num));
            this.AddKey(item);
            return item.len;
        }
        public float AddPlayAudio(float startTime, int audioID)
        {
            DPKey_PlayAudio item = PrivaLix.Create<DPKey_PlayAudio>(new DPKey_PlayAudio(startTime, audioID));
            this.AddKey(item);
            return item.len;
        }
        public float AddSetParent(float startTime, int parentID)
        {
            DPKey_SetParent item = PrivaLix.Create<DPKey_SetParent>(new DPKey_SetParent(startTime, parentID));
            this.AddKey(item);
            return item.len;
        }
        public float AddSetOwner(float startTime, int ownerID)
        {
            DPKey_SetOwner item = PrivaLix.Create<DPKey_SetOwner>(new DPKey_SetOwner(startTime, ownerID));
            this.AddKey(item);
            return item.len;
        }
        public float AddSetOwnerHero(float startTime, int heroID)
        {
            DPKey_SetOwnerHero item = PrivaLix.Create<DPKey_SetOwnerHero>(new DPKey_SetOwnerHero(startTime, heroID));
            this.AddKey(item);
            return item.len;
        }

        /// <summary>
        /// Shifts both endpoints by the actor offset and returns the normalised travel direction
        /// through dirX/dirZ. When it can, it lengthens the previous move instead of adding a key,
        /// and returns only the length that extension adds.
        /// </summary>
        public float AddMoveTo(float startTime, float fromX, float fromZ, float toX, float toZ, float speed, out float dirX, out float dirZ)
        {
            fromX += this.OffsetX;
            toX += this.OffsetX;
            fromZ += this.OffsetZ;
            toZ += this.OffsetZ;
            dirX = toX - fromX;
            dirZ = toZ - fromZ;
            AIExtension.Normalize(ref dirX, ref dirZ);
            LinkList<DP_Key>.Node node = this.KeyList.Back;
            // Merging requires that the last key in the list (the latest start time) is a MoveTo
            // with the same speed and the same direction.
            if (node != null && node.v.KeyType == DPKeyType.MoveTo)
            {
                DPKey_MoveTo item = (node.v as DPKey_MoveTo);
                if (item.m_speed == speed)
                {
                    // object.Equals on the boxed floats compares exact values, so any tiny
                    // difference in direction produces a new MoveTo key.
                    if (object.Equals(dirX, item.DirX) && object.Equals(dirZ, item.DirZ))
                    {
                        item.m_tox = toX;
                        item.m_toz = toZ;
                        float lentemp = item.len;
                        item.len = item.CountLen();
                        // Returns the growth: an existing move of length 2 extended so that
                        // CountLen gives 3 returns 1.
                        return item.len - lentemp;
                    }
                }
            }
            DPKey_MoveTo itemNew = PrivaLix.Create<DPKey_MoveTo>(new DPKey_MoveTo(startTime, speed, fromX, fromZ, toX, toZ, dirX, dirZ));
            this.AddKey(itemNew);
            return itemNew.len;

        }

        /// <summary>
        /// Unlike AddMoveTo, arc moves are never merged; each call adds its own key.
        /// </summary>
        public float AddArcMoveTo(float startTime, float fromX, float fromZ, float toX, float toZ, float speed, out float dirX, out float dirZ)
        {
            fromX += this.OffsetX;
            toX += this.OffsetX;
            fromZ += this.OffsetZ;
            toZ += this.OffsetZ;
            dirX = toX - fromX;
            dirZ = toZ - fromZ;
            AIExtension.Normalize(ref dirX, ref dirZ);
            DPKey_ArcMoveTo item = PrivaLix.Create<DPKey_ArcMoveTo>(new DPKey_ArcMoveTo(startTime, speed, fromX, fromZ, toX, toZ, dirX, dirZ));
            this.AddKey(item);
            return item.len;
        }

        /// <summary>
        /// Gathers every key with StartTime &lt;= time into ActiveKeys. keepKeys chooses between
        /// walking a cursor over KeyList, which leaves the list intact, and popping keys off its
        /// front.
        /// </summary>
        public void CollectKeys(float time, bool keepKeys)
        {
            // The cursor starts at the front node the first time keys exist.
            if (LastExecutedNode == null && KeyList.Front != null)
            {
                LastExecutedNode = KeyList.Front;
            }
            // Trimming stops at the first key that is unfinished or not yet called, and always
            // leaves at least one key in the list.
            while (this.ActiveKeys.Count > 1)
            {
                DP_Key item = this.ActiveKeys[0];
                // A called key starting at 1.0 with len 0.5 is removed at time 2.0, because 1.5 +
                // 0.0001 < 2.0; at time 1.5 it stays.
                if (item.isCalld && item.StartTime + item.len + 0.0001 < (double)time)
                {
                    this.ActiveKeys.RemoveAt(0);
                }
                else
                {
                    break;
                }
            }
            if (keepKeys)
            {
                LinkList<DP_Key>.Node current = this.LastExecutedNode;
                // The front node is not skipped while the cursor sits on it and it has not been
                // collected yet; any other cursor already points to a collected key, so collection
                // resumes after it.
                if ((object)current != this.KeyList.Front || (current != null && this.ActiveKeys.Contains(current.v)))
                {
                    current = current.next;
                }
                while (current != null)
                {
                    // Stops at the first future key; because the list is sorted, no later node can
                    // be due.
                    if (current.v.StartTime > time)
                    {
                        break;
                    }
                    this.ActiveKeys.Add(current.v);
                    // The cursor records the last collected node, so the next call resumes after
                    // it.
                    this.LastExecutedNode = current;
                    current = current.next;
                }
            }
            else
            {
                // Consuming mode: due keys are popped, so LastExecutedNode is not used on this
                // path.
                while (this.KeyList.Front != null)
                {
                    LinkList<DP_Key>.Node front = this.KeyList.Front;
                    if (front.v.StartTime > time)
                    {
                        return;
                    }
                    this.ActiveKeys.Add(front.v);
                    this.KeyList.PopFront();
                }
            }
        }
        /// <summary>
        /// Drops every key from the cursor onward whose start time is after the given time, then
        /// appends a CutKeys key at that time.
        /// </summary>
        public void CutKeysAfter(float time)
        {
            if (LastExecutedNode == null && KeyList.Front != null)
            {
                LastExecutedNode = KeyList.Front;
            }
            LinkList<DP_Key>.Node current = this.LastExecutedNode;
            if ((object)current != this.KeyList.Front)
                current = current.next;
            while (current != null)
            {
                // RemoveNode returns the node to continue from, so the walk goes on without
                // skipping a node.
                if (current.v.StartTime > time)
                    current = this.KeyList.RemoveNode(current);
                else
                    current = current.next;
            }
            this.AddCutKeys(time);
        }
        /// <summary>
        /// Inserts keeping KeyList sorted by StartTime; a key whose start equals existing ones goes
        /// after them, so equal-time keys stay in insertion order.
        /// </summary>
        public void AddKey(DP_Key key)
        {
            float startTime = key.StartTime;
            LinkList<DP_Key>.Node back = this.KeyList.Back;
            // Fast path for the usual case where keys arrive in non-decreasing time.
            if (back == null || startTime >= back.v.StartTime)
            {
                this.KeyList.PushBack(key);
                return;
            }
            // Walks backward until it reaches a key starting at or before the new one, or the
            // front node.
            while (back.before != null && startTime < back.v.StartTime)
            {
                back = back.before;
            }
            if (back == null)
            {
                this.KeyList.PushFront(key);
                return;
            }
            // Only reached at the front node when the new key is earlier than every key, so it
            // goes ahead of it.
            if (startTime < back.v.StartTime)
            {
                this.KeyList.Insert(back, key);
                return;
            }
            // Example: keys at 1, 3, 5 and a new key at 2; the walk stops at 1, and the key lands
            // right after it, giving 1, 2, 3, 5.
            this.KeyList.Insert(back.next, key);
        }

        public ResourceCategory ActorType
        {
            get
            {
                return actorType;
            }
        }
    }
}
