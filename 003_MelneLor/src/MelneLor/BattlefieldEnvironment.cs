/*
 * Holds the battlefield's scene-wide display state and turns battlefield-level timeline keys into
 * UI, camera and event-hub calls. The constructor loads the "fenshi" models, prepares the scene's
 * sun light and registers itself as the static instance. OnKeyChanged handles each key type: it
 * starts motion blur, shows the countdown, reports kill-streak and kill counts, handles AI end and
 * fight end, and adds fight time. Update turns motion blur off again once the battlefield clock
 * passes the stored end time. Both methods read DP_BattlefieldDraw.Single.TotalLostTime as the
 * shared clock, so they depend on that drawing object already existing.
 */
using System;

namespace MelneLor
{
    /// <summary>
    /// 战场UI环境
    /// </summary>
    internal class BattlefieldEnvironment : IDisplayPart
    {
        /// <summary>
        /// Overwritten by every constructor call, so Instance returns the most recently built
        /// environment, and null before the first one.
        /// </summary>
        private static BattlefieldEnvironment s_instance;

        /// <summary>
        /// Stays the zero vector when SceneRoot or its "sun" child is missing; otherwise it is the
        /// sun's forward axis in world space, widened to a Vector4 with w = 0.
        /// </summary>
        public readonly UnityEngine.Vector4 SunDirection;
        public readonly UnityEngine.Light SunLight;

        /// <summary>
        /// Mirrors the EnableMotionBlur flag this class writes, so the effect is only switched when
        /// the state actually changes; MotionBlurEndTime is the battlefield-clock time at which
        /// Update switches it off.
        /// </summary>
        public bool MotionBlurOn;
        public float MotionBlurEndTime;
        public BattlefieldEnvironment()
        {
            s_instance = this;

            // Only one model manager receives the "fenshi" models, chosen by the GPU-instancing
            // config flag.
            if (GameConfig.GPUInstance)
            {
                MonoEX.SingletonAuto<GIResourceManage>.Single.InitModels("fenshi");
            }
            else
            {
                MFAModelManage.Single.InitModels("fenshi", false);
            }
            UnityEngine.GameObject sceneRoot = UnityEngine.GameObject.Find("SceneRoot");
            if (sceneRoot != null)
            {
                UnityEngine.Transform t = sceneRoot.transform.Find("sun");
                if (t != null)
                {
                    t.gameObject.SetActive(true);
                    this.SunLight = t.GetComponent<UnityEngine.Light>();
                    if (this.SunLight != null)
                    {
                        this.SunLight.shadows = UnityEngine.LightShadows.Soft;
                        // Limits the sun's lighting and soft shadows to objects on the
                        // "FightShadow" layer.
                        this.SunLight.cullingMask = UnityEngine.LayerMask.GetMask(new string[] { "FightShadow" });
                    }
                    this.SunDirection = t.transform.rotation * UnityEngine.Vector3.forward;
                }
            }
        }

        public static BattlefieldEnvironment Instance
        {
            get
            {
                return s_instance;
            }
        }

        public void OnTransformChanged()
        {
        }

        public void OnYChanged(float y)
        {
        }

        public void Update(float deltaTime)
        {
            // Blur stays on while the clock is below the end time; at or past it both the local
            // flag and the effect flag are cleared together by the chained assignment.
            if (MotionBlurOn && MotionBlurEndTime <= DP_BattlefieldDraw.Single.TotalLostTime)
            {
                MotionBlurOn = DP_BattlefieldDraw.Single.VisibleMode.MotionBlurEffect.EnableMotionBlur = false;
            }
        }

        public void OnKeyChanged(DP_Key key)
        {
            switch (key.KeyType)
            {
                case DPKeyType.UpdateMotionBlur:
                    {
                        DPKey_UpdateMotionBlur smothKey = key as DPKey_UpdateMotionBlur;
                        if (!MotionBlurOn)
                        {
                            // Enabling is skipped when blur is already running, so overlapping
                            // keys only push the end time forward.
                            MotionBlurOn = DP_BattlefieldDraw.Single.VisibleMode.MotionBlurEffect.EnableMotionBlur = true;
                        }
                        float endTime = smothKey.StartTime + smothKey.duration;
                        // Keeps the latest end: a key at 3 s lasting 2 s sets 5 s, and a later one
                        // at 4 s lasting 0.5 s (end 4.5 s) leaves it at 5 s.
                        if (MotionBlurEndTime < endTime)
                        {
                            MotionBlurEndTime = endTime;
                        }
                    }
                    break;
                case DPKeyType.ShowFightCountDown:
                    {
                        DPKey_ShowFightCountDown d = key as DPKey_ShowFightCountDown;

                        // Remaining countdown is the duration minus time already elapsed since the
                        // key started: duration 10, start 5, clock 7 gives 8 seconds shown.
                        float t = d.DurationTime - (DP_BattlefieldDraw.Single.TotalLostTime - d.StartTime);

                        wnd_fight.Single.ShowFightCountDown(t, d.IsRed, d.CurrStage, d.TotalStage);
                    }
                    break;
                case DPKeyType.LianzhanChange:
                    {
                        DPKey_LianzhanChange d = key as DPKey_LianzhanChange;

                        int count = d.lianzhanCount;
                        wnd_fight.Single.OnLianzhanChanged(count);
                        // The fight window is updated before the event hub subscribers hear the
                        // new count.
                        FightEventHub.RaiseLianzhanChanged(count);
                    }
                    break;
                case DPKeyType.FightAIEnd:
                    {
                        wnd_fight.Single.OnFightAIEnd();
                    }
                    break;
                case DPKeyType.FightEnd:
                    {
                        DPKey_FightEnd d = key as DPKey_FightEnd;
                        wnd_fight.Single.OnFightEnd();
                        // The fight window is told first, then the camera visibility set is
                        // cleared, and only then is the result published through the event hub.
                        MonoEX.Singleton<FightCameraVisible>.Single.Clear();
                        FightEventHub.RaiseFightEnd(d.Result);
                    }
                    break;
                case DPKeyType.NpcEventStart:
                    {
                        DPKey_NpcEventStart d = key as DPKey_NpcEventStart;
                        FightEventHub.RaiseNpcEventStart(d.NpcEventID);
                    }
                    break;
                case DPKeyType.KillSBCountChange:
                    {
                        DPKey_KillSBCountChange d = key as DPKey_KillSBCountChange;
                        FightEventHub.RaiseKillSBCountChanged(d.num);
                    }
                    break;
                case DPKeyType.AddFightTime:
                    {
                        DPKey_AddFightTime d = key as DPKey_AddFightTime;
                        wnd_fight.Single.OnAddFightTime(d.KillSB, d.AddTime);
                    }
                    break;
            }
        }

        public void SetAlpha(float alpha)
        {
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Always reports 0.
        /// </summary>
        public float P3E3C
        {
            get
            {
                return 0;
            }
        }

        public void OnUISet3DPos(UnityEngine.Vector3 pos)
        {
        }

        public void SetBrightness(float brightness)
        {
            // Maps 0..1 onto 0.5..1 for the blur effect's brightness, so brightness 0.5 becomes
            // 0.75 and even 0 never goes fully dark; Mathf.Lerp clamps inputs outside 0..1.
            DP_BattlefieldDraw.Single.VisibleMode.MotionBlurEffect.Brightness = UnityEngine.Mathf.Lerp(0.5f, 1f, brightness);
        }
    }
}
