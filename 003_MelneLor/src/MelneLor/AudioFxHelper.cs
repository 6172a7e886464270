/*
 * Spawns an effect actor for an AudioFxInfo, either at a unit's grid cell or at given coordinates,
 * and activates it at the given time. CreateMounted also mounts the actor on the unit and disables
 * it, while CreateAtActor leaves it standing alone. Each method returns null for a null info and
 * warns about lifetimes above 60, capping them at 30.
 */
using UnityEngine;

namespace MelneLor
{
    public class AudioFxHelper
    {
        public AudioFxHelper()
        {
        }

        public static DrawActorBase CreateMounted(float time, AudioFxInfo info, AI_FightUnit owner, float scale, float angle, bool limitLifetime = true)
        {
            if (info == null)
                return null;

            // Height is passed as 0, and only the owner's grid X and Z place the effect.
            DrawActorBase current = DrawActorFactory.CreateEffect(owner.OwnerBattlefield, info.ID, 0f, false, owner.OwnerGrid.X, 0f, owner.OwnerGrid.Z, scale, angle, time);
            current.AddActiveInstance(time);
            owner.MountActor(time, current);
            current.IsEnabled = false;
            float num = info.LiveTime;
            // A destroy is scheduled only for lifetimes above 60, at time + 30. With limitLifetime
            // false or LiveTime at most 60, nothing here schedules destruction. Example: LiveTime
            // 90 at time 5 schedules a destroy at 35.
            if (limitLifetime && num > 60f)
            {
                CLog.LogWarning("AudioFX生命时间过长，强制设置为30秒 ID:" + info.ID);
                num = 30f;
                owner.OwnerBattlefield.WorldActor.AddDestroyInstance(time + num, current.ActorID);
            }
            return current;
        }

        public static DrawActorBase CreateAtActor(float time, AudioFxInfo info, AI_FightUnit owner, float scale, float angle, bool limitLifetime = true)
        {
            if (info == null)
                return null;
            DrawActorBase current = DrawActorFactory.CreateEffect(owner.OwnerBattlefield, info.ID, 0f, false, owner.OwnerGrid.X, 0f, owner.OwnerGrid.Z, scale, angle, time);
            current.AddActiveInstance(time);
            float num = info.LiveTime;
            if (limitLifetime && num > 60f)
            {
                CLog.LogWarning("AudioFX生命时间过长，强制设置为30秒 ID:" + info.ID);
                num = 30f;
                owner.OwnerBattlefield.WorldActor.AddDestroyInstance(time + num, current.ActorID);
            }
            return current;
        }

        public static DrawActorBase CreateAtPosition(float time, AudioFxInfo info, AI_Battlefield battlefield, float x, float y, float z, float scale, float angle, bool autoDestroy = true)
        {
            if (info == null)
                return null;
            DrawActorBase current = DrawActorFactory.CreateEffect(battlefield, info.ID, 0f, false, x, y, z, scale, angle, time);
            current.AddActiveInstance(time);
            float num = info.LiveTime;
            // Unlike the other two methods, this one schedules destruction whenever autoDestroy is
            // set, at time + LiveTime, with LiveTime capped to 30 when above 60. Example: LiveTime
            // 4 at time 10 destroys at 14.
            if (autoDestroy)
            {
                if (num > 60f)
                {
                    CLog.LogWarning("AudioFX生命时间过长，强制设置为30秒 ID:" + info.ID);
                    num = 30f;
                }
                battlefield.WorldActor.AddDestroyInstance(time + num, current.ActorID);
            }
            return current;
        }
    }
}
