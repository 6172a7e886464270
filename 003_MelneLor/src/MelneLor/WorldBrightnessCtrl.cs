/*
 * Keeps a list of AI_ControlWorldBrightness entries for one battlefield, updating each one every
 * frame and dropping each one that stops running. An attacker entry whose owner's ParamData.Gensui
 * is set becomes zoomInActor and starts its actor's shader change. When that entry finishes, a
 * countdown of HuiguiYanchi begins. That countdown and the skill-still countdown both lead to
 * CheckPlayEnd, which returns bf.WorldBrightness to 1 over 0.3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;


namespace MelneLor
{
    /// <summary>
    /// 控制战场背景色
    /// </summary>
    public class WorldBrightnessCtrl
    {
        LinkList<AI_ControlWorldBrightness> AIs = PrivaLix.Create<LinkList<AI_ControlWorldBrightness>>(new LinkList<AI_ControlWorldBrightness>());

        /// <summary>
        /// -1 means no countdown is running, because Update only ticks it while it is zero or
        /// above.
        /// </summary>
        float zoomInTime = -1;
        AI_ControlWorldBrightness zoomInActor;

        /// <summary>
        /// Uses the same -1 convention; SkillScreenStill only raises it, so requests of 0.5 then
        /// 0.2 leave 0.5.
        /// </summary>
        float playSkillScreenStillCount = -1;

        AI_Battlefield bf;

        public WorldBrightnessCtrl(AI_Battlefield bf)
        {
            this.bf = bf;
        }

        public void Clear()
        {
            AIs.Clear();
        }

        public void Add(AI_Battlefield bf, AI_ControlWorldBrightness ai)
        {
            ai.OnJoin(bf, bf.TotalLostTime);
            AIs.PushBack(ai);

            if (ai.bfArmy.ArmyFlag == ArmyFlag.Attacker && ai.owner.ParamData != null && ai.owner.ParamData.Gensui && ai.selfActor != null)
            {
                ai.selfActor.AddAniTime_ChangeShader(ai.CurrTime, true, true);
                zoomInActor = ai;
                // Cancels any pending restore so an earlier zoom's countdown cannot end this one.
                zoomInTime = -1;
            }
        }

        public bool hasWork { get { return AIs.Front != null; } }
        public void Update(float deltaTime)
        {
            for (LinkList<AI_ControlWorldBrightness>.Node n = AIs.Front; n != null;)
            {
                AI_ControlWorldBrightness ai = n.v;
                ai.Update(deltaTime);
                if (!ai.IsRunning)
                {
                    // The node RemoveNode returns becomes the next one visited, so the walk goes
                    // on past the removed entry.
                    n = AIs.RemoveNode(n);
                    if (ai == zoomInActor)
                    {
                        zoomInActor = null;
                        float delay = ai.owner.ParamData.HuiguiYanchi;
                        // A zero or negative delay becomes 0, so the restore check still runs in
                        // this same Update.
                        zoomInTime = delay < 0 ? 0 : delay;
                    }
                }
                else
                {
                    n = n.next;
                }
            }

            if (zoomInTime >= 0)
            {
                zoomInTime -= deltaTime;
                if (zoomInTime <= 0)
                {
                    CheckPlayEnd();
                }
            }
            if (playSkillScreenStillCount >= 0)
            {
                playSkillScreenStillCount -= deltaTime;
                if (playSkillScreenStillCount <= 0)
                {
                    CheckPlayEnd();
                }
            }
        }

        public bool playingSkillZoom { get { return zoomInActor != null; } }

        public void SkillScreenStill(float deltaTime)
        {
            if (deltaTime > playSkillScreenStillCount)
            {
                playSkillScreenStillCount = deltaTime;
            }
        }

        void CheckPlayEnd()
        {
            // Whichever countdown ends last triggers the restore; an earlier one finds the other
            // still pending and does nothing.
            if (zoomInTime <= 0 && playSkillScreenStillCount <= 0 && zoomInActor == null)
            {
                bf.WorldActor.PlayWorldBright(MakingUpFunc.SlowDown, bf.TotalLostTime, bf.WorldBrightness, 1, 0.3f);
                bf.WorldBrightness = 1;
                bf.WorldActor.AddAniTime_ChangeShader(bf.TotalLostTime, false, true);
            }
        }
    }
}
