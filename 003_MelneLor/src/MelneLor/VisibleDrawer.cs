/*
 * Builds and animates the scene objects for battlefield draw actors. OnActorBirth picks a builder
 * by actor type; each builder makes a GameObject and a display-part handler, and the actor is
 * registered in both activeActors and activeActorList. DrawActors runs every frame. It evaluates
 * each active actor's keys against one shared clock, writes position, offset, rotation, alpha and
 * brightness to the object or its handler, then applies the frame's enables and destroys. Update0
 * initialises queued model renderers and finds the cameras, shake manager and motion blur by path,
 * so panels built before its first call receive null cameras. Reset destroys every actor and
 * clears all state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MelneLor
{
    internal class VisibleDrawer : IActorDrawer
    {
        /// <summary>
        /// Public counter that this class only writes, setting it back to zero in Reset.
        /// </summary>
        public int NextOverheadDepth;
        /// <summary>
        /// Public value that Reset sets to zero; nothing else in this class reads or writes it.
        /// </summary>
        public int FD2F3;
        /// <summary>
        /// Backing flag for ModelsPrepared. Update0 sets it once it has started processing a model
        /// queue.
        /// </summary>
        private bool modelsPrepared;
        /// <summary>
        /// Camera that renders the scene. It is null until the first Update0 call finds it, and it
        /// is handed to overhead and below panel handlers when they are created.
        /// </summary>
        private Camera sceneryCamera;
        /// <summary>
        /// Passed to every effect made by CreateAudioFx. It holds whatever Update0 has found by the
        /// time the effect is created.
        /// </summary>
        private ShakeManage shakeManage;
        /// <summary>
        /// Backing field for MotionBlurEffect. Reset uses it to restore brightness and turn motion
        /// blur off.
        /// </summary>
        private MotionBlurEffect motionBlurEffect;
        /// <summary>
        /// UI camera, found in Update0 together with sceneryCamera and passed to panel handlers for
        /// projection.
        /// </summary>
        private Camera uiCamera;
        /// <summary>
        /// Enable keys collected while the actor loop runs, keyed by target actor id. DrawActors
        /// clears it at its start and applies it once the loop ends; a DisableInstance key can
        /// cancel an entry first.
        /// </summary>
        private Dictionary<int, DPKey_EnableInstance> pendingEnables = new Dictionary<int, DPKey_EnableInstance>();
        /// <summary>
        /// Ids queued by DestroyInstance keys and destroyed after the actor loop. Reset also uses
        /// this list as scratch for the ids it destroys.
        /// </summary>
        private List<int> pendingDestroyIds = MemoryManage.Create<List<int>>(new List<int>());
        /// <summary>
        /// Id lookup for actors that currently run keys. Every add or remove here is paired with
        /// the same change to activeActorList, and an id is never in this and disabledActors at
        /// once.
        /// </summary>
        private Dictionary<int, DrawnActor> activeActors = MemoryManage.Create<Dictionary<int, DrawnActor>>(new Dictionary<int, DrawnActor>());
        /// <summary>
        /// Iteration order for DrawActors. Actors are appended at birth and when re-enabled, so a
        /// re-enabled actor moves to the end.
        /// </summary>
        private List<DrawnActor> activeActorList = MemoryManage.Create<List<DrawnActor>>(new List<DrawnActor>());
        /// <summary>
        /// Soldier models waiting for renderer setup in Update0, which takes at most 40 per call.
        /// </summary>
        private List<GameObject> pendingSoldierModels = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
        private List<GameObject> pendingHeroModels = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
        /// <summary>
        /// Parent and child links as (parent id, child id). SetParent keeps at most one entry per
        /// child, and DestroyActor uses the entries to detach children before destroying a parent.
        /// </summary>
        private List<KeyValuePair<int, int>> parentLinks = MemoryManage.Create<List<KeyValuePair<int, int>>>(new List<KeyValuePair<int, int>>());
        /// <summary>
        /// Actors taken out of the active collections by DisableInstance. Their objects are kept
        /// but hidden, their keys do not run, and an EnableInstance key can move them back.
        /// </summary>
        private Dictionary<int, DrawnActor> disabledActors = MemoryManage.Create<Dictionary<int, DrawnActor>>(new Dictionary<int, DrawnActor>());
        /// <summary>
        /// Scratch vector overwritten for each actor before its final position is applied.
        /// </summary>
        private Vector3 tempPosition = MemoryManage.Create<Vector3>(default(Vector3));
        /// <summary>
        /// Shared with every overhead and below panel handler, and advanced once per Update2 call.
        /// </summary>
        private PosTrack2DManage posTrackManage = MemoryManage.Create<PosTrack2DManage>(new PosTrack2DManage());
        public VisibleDrawer()
        {
        }
        /// <summary>
        /// Builds a 3D scene object of the resource's type with uniform scale and wraps it in an
        /// Obj3DPart handler.
        /// </summary>
        private void CreateSceneObject(DrawnActor actor, DrawObj3D data)
        {
            actor.Visual = SceneObjectFactory.CreateObj3D(data.Resources.ObjType);
            // The object starts far out on x at horizon height, so it is not seen at the origin
            // until a position key moves it.
            actor.Visual.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(-999999f, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon, 0f));
            // Scale applies equally on all three axes; for example, a Scale of 2 gives a local
            // scale of (2, 2, 2).
            float scale = data.Scale;
            actor.Visual.transform.localScale = MemoryManage.Create<Vector3>(new Vector3(scale, scale, scale));
            actor.Part = MemoryManage.Create<Obj3DPart>(new Obj3DPart(actor.Visual));
        }
        /// <summary>
        /// Builds a flag from the resource's colour index, parks it off-screen at horizon height
        /// like the other objects, and gives the handler the resources.
        /// </summary>
        private void CreateFlag(DrawnActor actor, SquareFlogEvInfo data)
        {
            actor.Visual = SceneObjectFactory.CreateFlag(data.Resources.FlogColorIndex);
            actor.Visual.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(-999999f, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon, 0f));
            actor.Part = MemoryManage.Create<SquareFlagActionCtrl>(new SquareFlagActionCtrl(actor.Visual, data.Resources));
        }
        /// <summary>
        /// Uses no instance state, which lets it be called without a drawer. The shape values come
        /// straight from the resource record in the order the factory takes them.
        /// </summary>
        public static void CreateAttackRange(DrawnActor actor, DrawAttackRange data)
        {
            actor.Visual = SceneObjectFactory.CreateAttackRange(data.Resources.tp, data.Resources.changOrRadius, data.Resources.kuan, data.Resources.offsetx, data.Resources.offsetz, data.Resources.StyleID);
            // The range marker sits one unit above the horizon. Position holds that full height and
            // is applied unchanged.
            actor.Position = MemoryManage.Create<Vector3>(new Vector3(0f, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon + 1f, 0f));
            actor.Visual.transform.localPosition = actor.Position;
            actor.Part = MemoryManage.Create<AttackRangePart>(new AttackRangePart(actor.Visual, data.Resources));
        }
        /// <summary>
        /// The line starts as an empty object named ObjLine at its default position, and
        /// ObjLinePart builds its contents from the event data.
        /// </summary>
        private void CreateLine(DrawnActor actor, ObjLineEvInfo data)
        {
            actor.Visual = MemoryManage.Create<GameObject>(new GameObject("ObjLine"));
            actor.Part = MemoryManage.Create<ObjLinePart>(new ObjLinePart(actor.Visual, data));
        }
        /// <summary>
        /// Builds a unit model and queues it for renderer setup. actor.Data must already be set,
        /// because the handler is given its ActorID; OnActorBirth assigns Data before calling this.
        /// </summary>
        private void CreateModel(DrawnActor actor, ChangeAvatarEvInfo data)
        {
            bool isHero = data.Resources.IsHero;
            actor.Visual = SceneObjectFactory.CreateModel(data.Resources.cmType, data.Resources.colorMat, data.Resources.FlogColorIndex, data.Resources.MeshPackName, data.Resources.TexturePackName, isHero);
            actor.Visual.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(-999999f, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon, 0f));
            actor.Part = MemoryManage.Create<ModelPart>(new ModelPart(actor.Visual, data.Resources, actor.Data.ActorID));
            // This is only the starting value; a SetNeedPostMoveEvent key can change it later.
            actor.NeedPostMoveEvent = data.Resources.NeedPostMoveEvent;
            // Models are queued so that Update0 can initialise their renderers in batches.
            if (isHero)
            {
                pendingHeroModels.Add(actor.Visual);
            }
            else
            {
                pendingSoldierModels.Add(actor.Visual);
            }
            // The handler is told about the initial placement once here, before any key runs.
            actor.Part.OnTransformChanged();
        }
        /// <summary>
        /// Builds an overhead panel from the style that SData_Hero gives for the resource's DataID.
        /// If Update0 has not run yet, the cameras passed to the handler are still null.
        /// </summary>
        private void CreateOverhead(DrawnActor actor, DrawOverheadPanel data)
        {
            OverheadPanelResources resources = data.Resources;
            actor.Visual = wnd_scene.Single.CreateOverhead(SData_Hero.Get(resources.DataID).OverheadStyle);
            // The panel's x and z come from the resource. The panel has no transform write;
            // DrawActors passes the combined point to OnUISet3DPos every frame.
            actor.Position = MemoryManage.Create<Vector3>(new Vector3(resources.x, MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon, resources.z));
            actor.Part = MemoryManage.Create<OverheadPanelPart>(new OverheadPanelPart(sceneryCamera, uiCamera, posTrackManage, data.Resources, actor.Visual));
            // IsUIPanel routes this actor's position through OnUISet3DPos instead of its transform.
            actor.IsUIPanel = true;
        }
        /// <summary>
        /// Builds a below-the-unit panel through the fight window. Its position starts at zero and
        /// only keys or its handler's tracking move it.
        /// </summary>
        private void CreateBelow(DrawnActor actor, DrawBelowPanel data)
        {
            BelowPanelResources resources = data.Resources;
            actor.Visual = wnd_fight.Single.CreateBelow();
            actor.Position = Vector3.zero;
            actor.Part = MemoryManage.Create<HeroPowerBar>(new HeroPowerBar(sceneryCamera, uiCamera, posTrackManage, data.Resources, actor.Visual));
            actor.IsUIPanel = true;
        }
        /// <summary>
        /// Makes an empty object as the actor's visual and a BattlefieldEnvironment as its handler.
        /// </summary>
        private void CreateLight(DrawnActor actor, FightWorldActor data)
        {
            actor.Visual = MemoryManage.Create<GameObject>(new GameObject());
            actor.Part = MemoryManage.Create<BattlefieldEnvironment>(new BattlefieldEnvironment());
        }
        /// <summary>
        /// Builds an effect with the resource's id, lifetime and direction, places it at (x, y +
        /// horizon, z) and turns it to face the direction. For example, y = 1 and a horizon of 10
        /// give a height of 11.
        /// </summary>
        private void CreateEffect(DrawnActor actor, DrawEffect data)
        {
            EffectResources resources = data.Resources;
            YQ2AudioFx effect = CreateAudioFx(resources.AudioFxID, resources.LiveTime, resources.dirx, resources.dirz);
            actor.Visual = effect.gameObject;
            actor.Visual.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(resources.x, resources.y + MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon, resources.z));
            // For example, an angle of 1 gives a yaw of -57.3 degrees. An angle of exactly 0 is
            // written as 0 directly, so the yaw is never -0.
            float angle = AIExtension.GetAngle(resources.dirx, resources.dirz);
            // 57.295776 is degrees per radian. The sign flip converts the angle into Unity's
            // clockwise yaw about Y.
            float yaw = angle == 0f ? 0f : -(57.295776f * angle);
            actor.Visual.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
            actor.Part = MemoryManage.Create<AudioFxInMirror>(new AudioFxInMirror(effect, resources));
            actor.NeedPostMoveEvent = data.Resources.NeedPostMoveEvent;
            // Effects and audio start inactive and are shown by an ActiveInstance key.
            actor.Visual.SetActive(false);
        }
        /// <summary>
        /// Builds an object named Audio that carries a YQ2LightAudio component set to the
        /// resource's AudioID, with an AnimAudioTrigger as its handler.
        /// </summary>
        private void CreateAudio(DrawnActor actor, AudioResItem data)
        {
            AudioResources resources = data.Audio;
            GameObject audioObject = MemoryManage.Create<GameObject>(new GameObject());
            audioObject.name = "Audio";
            YQ2LightAudio audio = audioObject.AddComponent<YQ2LightAudio>();
            audio.AudioID = resources.AudioID;
            actor.Visual = audioObject;
            actor.Part = MemoryManage.Create<AnimAudioTrigger>(new AnimAudioTrigger(audio));
            actor.Visual.SetActive(false);
        }
        /// <summary>
        /// Public so effects can be created outside actor birth. The effect gets the shake manager
        /// this drawer holds at call time, which stays null before the first Update0.
        /// </summary>
        public YQ2AudioFx CreateAudioFx(int audioFxId, float liveTime, float dirX, float dirZ)
        {
            GameObject effectObject = MemoryManage.Create<GameObject>(new GameObject());
            effectObject.name = "Effect";
            YQ2AudioFx effect = effectObject.AddComponent<YQ2AudioFx>();
            effect.AudioFxID = audioFxId;
            effect.LiveTime = liveTime;
            effect.DirX = dirX;
            effect.DirZ = dirZ;
            effect.shakeManage = shakeManage;
            return effect;
        }
        /// <summary>
        /// Applies every active actor's keys for the current total time, then applies the frame's
        /// deferred enables and destroys in that order.
        /// </summary>
        public void DrawActors(float deltaTime, bool forceUpdate)
        {
            // The clock is read once, so every key of every actor in this frame is evaluated
            // against the same time.
            float totalTime = DP_BattlefieldDraw.Single.TotalLostTime;
            // Cleared here rather than at the end, so within a frame the dictionary only ever
            // holds this frame's enables.
            pendingEnables.Clear();
            // Count is read on every pass, so actors removed from the list during the loop shorten
            // it.
            for (int actorIndex = 0; actorIndex < activeActorList.Count; actorIndex++)
            {
                DrawnActor actor = activeActorList[actorIndex];
                // These flags record which channels any key touched this frame. When two keys of
                // one kind are active, the later one in the list wins, because each overwrites the
                // same value.
                bool posChanged = false;
                bool yChanged = false;
                bool alphaChanged = false;
                bool rotZChanged = false;
                bool brightnessChanged = false;
                float alpha = 0f;
                float brightness = 0f;
                float rotZ = 0f;
                // The same list is walked again by a CutKeys key in the loop below.
                List<DP_Key> keys = actor.Data.ActiveKeys;
                for (int keyIndex = 0; keyIndex < keys.Count; keyIndex++)
                {
                    DP_Key key = keys[keyIndex];
                    // Actors with no handler or no object still stay in the list, but all of their
                    // keys are skipped. Those keys are never marked as called, so they run in full
                    // once the object exists.
                    if (actor.Part == null || actor.Visual == null)
                    {
                        continue;
                    }
                    // OnKeyChanged fires only on the key's first processed frame, before the
                    // switch and before isCalld is set below. The one-shot cases below rely on
                    // that same flag.
                    if (!key.isCalld)
                    {
                        actor.Part.OnKeyChanged(key);
                    }
                    switch (key.KeyType)
                    {
                        case DPKeyType.MoveTo:
                        {
                            DPKey_MoveTo moveKey = key as DPKey_MoveTo;
                            // Elapsed time is negative before the key's start.
                            float moveElapsed = totalTime - moveKey.StartTime;
                            // A zero-length key jumps straight to its end value. Mathf.Lerp clamps
                            // progress to 0..1, so after the key ends the actor holds at the
                            // target, and before it starts the actor holds at the source.
                            float moveProgress = moveKey.len == 0f ? 1f : moveElapsed / moveKey.len;
                            // For example, going from x = 0 to x = 10 over len = 2 with 0.5 s
                            // elapsed gives progress 0.25 and x = 2.5.
                            actor.Position.x = Mathf.Lerp(moveKey.m_fromx, moveKey.m_tox, moveProgress);
                            actor.Position.z = Mathf.Lerp(moveKey.m_fromz, moveKey.m_toz, moveProgress);
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.ArcMoveTo:
                        {
                            // The actor moves along the straight line from the start to the end
                            // point while being pushed sideways by a parabola.
                            DPKey_ArcMoveTo arcKey = key as DPKey_ArcMoveTo;
                            // Elapsed time is capped at len but divided by m_MoveTotaltime. When
                            // the two differ, the arc can stop before or past its end point.
                            float arcElapsed = Mathf.Min(totalTime - arcKey.StartTime, arcKey.len);
                            float arcProgress = arcKey.m_MoveTotaltime == 0f ? 1f : arcElapsed / arcKey.m_MoveTotaltime;
                            float lineX = Mathf.Lerp(arcKey.m_fromx, arcKey.m_tox, arcProgress);
                            float lineZ = Mathf.Lerp(arcKey.m_fromz, arcKey.m_toz, arcProgress);
                            // The bow height is half the map constant; for example, a constant of
                            // 4 gives a height of 2.
                            float arcHeight = MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang / 2f;
                            // The distance, curve coefficient and sideways direction are computed
                            // once, on the key's first frame, and cached on the key for later
                            // frames.
                            if (!arcKey.isCalld)
                            {
                                arcKey.temp_distance = AIExtension.Distance(arcKey.m_fromx, arcKey.m_fromz, arcKey.m_tox, arcKey.m_toz);
                                float arcHalfDistance = arcKey.temp_distance / 2f;
                                // If the start and end points match, the distance is 0 and this
                                // divides by zero, so temp_a becomes infinite.
                                arcKey.temp_a = -arcHeight / (arcHalfDistance * arcHalfDistance);
                                Vector3 moveDir = MemoryManage.Create<Vector3>(new Vector3(arcKey.DirX, 0f, arcKey.DirZ));
                                // Rotating the move direction 90 degrees about Y gives the
                                // horizontal perpendicular that the arc bows along. A zero
                                // DirX/DirZ leaves this vector zero, which means no bow.
                                Vector3 sideDir = Quaternion.Euler(0f, 90f, 0f) * moveDir;
                                sideDir.Normalize();
                                arcKey.temp_cxDirX = sideDir.x;
                                arcKey.temp_cxDirZ = sideDir.z;
                            }
                            // The side offset is a downward parabola over the straight path. With
                            // a = -h/(d/2)^2 it is 0 at both ends and h at the midpoint. For
                            // example, d = 10 and h = 2 give a = -0.08: at progress 0 the offset
                            // is -0.08*25 + 2 = 0, and at progress 0.5 it is 2.
                            float arcMidOffset = (arcProgress - 0.5f) * arcKey.temp_distance;
                            float sideOffset = arcKey.temp_a * arcMidOffset * arcMidOffset + arcHeight;
                            // The sideways offset is applied along the cached perpendicular, so
                            // only x and z change; y keeps whatever value other keys left in it.
                            actor.Position.x = lineX + sideOffset * arcKey.temp_cxDirX;
                            actor.Position.z = lineZ + sideOffset * arcKey.temp_cxDirZ;
                            posChanged = true;
                            break;
                        }
                        // A Wait key changes nothing here. It still triggers OnKeyChanged once and
                        // is marked as called.
                        case DPKeyType.Wait:
                        {
                            break;
                        }
                        case DPKeyType.MountParabolicTrajectory:
                        {
                            // A vertical jump arc between two ground points, with a peak height of
                            // m_topY above the straight line.
                            DPKey_MountParabolicTrajectory parabolaKey = key as DPKey_MountParabolicTrajectory;
                            float topY = parabolaKey.m_topY;
                            if (!parabolaKey.isCalld)
                            {
                                parabolaKey.temp_distance = AIExtension.Distance(parabolaKey.m_startX, parabolaKey.m_startZ, parabolaKey.m_endX, parabolaKey.m_endZ);
                                float parabolaHalfDistance = parabolaKey.temp_distance / 2f;
                                // Cached on the key's first frame. Equal start and end points make
                                // the distance 0, so this divides by zero.
                                parabolaKey.temp_a = -topY / (parabolaHalfDistance * parabolaHalfDistance);
                            }
                            float parabolaElapsed = totalTime - parabolaKey.StartTime;
                            float parabolaProgress = parabolaKey.len == 0f ? 1f : parabolaElapsed / parabolaKey.len;
                            // Only the upper end is clamped here; a time before the key's start
                            // gives a negative progress that is passed to the easing as it is.
                            if (parabolaProgress > 1f)
                            {
                                parabolaProgress = 1f;
                            }
                            // The first half eases out and the second half eases in, so horizontal
                            // motion slows near the apex and speeds up on the way down. The
                            // progress stays in 0..1 and is continuous at 0.5.
                            if (parabolaProgress <= 0.5f)
                            {
                                parabolaProgress = DP_TweenFuncs.Tween_Deceleration_Float(0f, 0.5f, parabolaProgress * 2f);
                            }
                            else
                            {
                                parabolaProgress = DP_TweenFuncs.Tween_Accelerated_Float(0.5f, 1f, (parabolaProgress - 0.5f) * 2f);
                            }
                            // Both the height and the horizontal position use the eased progress,
                            // so the path in space is still a parabola and only the speed along it
                            // changes.
                            float parabolaMidOffset = (parabolaProgress - 0.5f) * parabolaKey.temp_distance;
                            float parabolaHeight = parabolaKey.temp_a * parabolaMidOffset * parabolaMidOffset + topY;
                            actor.Position.x = Mathf.Lerp(parabolaKey.m_startX, parabolaKey.m_endX, parabolaProgress);
                            actor.Position.z = Mathf.Lerp(parabolaKey.m_startZ, parabolaKey.m_endZ, parabolaProgress);
                            // The height is the parabola (0 at both ends, m_topY at the middle)
                            // plus a linear climb from 0 to m_toY. With m_topY = 3 and m_toY = 1,
                            // the midpoint height is 3 + 0.5 = 3.5.
                            actor.Position.y = parabolaHeight + Mathf.Lerp(0f, parabolaKey.m_toY, parabolaProgress);
                            posChanged = true;
                            yChanged = true;
                            break;
                        }
                        case DPKeyType.ToX:
                        {
                            DPKey_ToX toXKey = key as DPKey_ToX;
                            float toXElapsed = totalTime - toXKey.StartTime;
                            float toXProgress = toXKey.len == 0f ? 1f : toXElapsed / toXKey.len;
                            // makingUpFunc picks the easing. Linear and Acceleration are matched
                            // explicitly, and every other value falls to deceleration.
                            switch (toXKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    // ToX replaces Position.x outright, so it overrides any x that
                                    // a MoveTo or ArcMoveTo earlier in the list wrote this frame.
                                    actor.Position.x = DP_TweenFuncs.Tween_Linear_Float(toXKey.m_fromx, toXKey.m_tox, toXProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Position.x = DP_TweenFuncs.Tween_Accelerated_Float(toXKey.m_fromx, toXKey.m_tox, toXProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Position.x = DP_TweenFuncs.Tween_Deceleration_Float(toXKey.m_fromx, toXKey.m_tox, toXProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.ToY:
                        {
                            // Sets Position.y and raises yChanged, so the handler also receives
                            // OnYChanged with the new height.
                            DPKey_ToY toYKey = key as DPKey_ToY;
                            float toYElapsed = totalTime - toYKey.StartTime;
                            float toYProgress = toYKey.len == 0f ? 1f : toYElapsed / toYKey.len;
                            switch (toYKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    actor.Position.y = DP_TweenFuncs.Tween_Linear_Float(toYKey.m_fromy, toYKey.m_toy, toYProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Position.y = DP_TweenFuncs.Tween_Accelerated_Float(toYKey.m_fromy, toYKey.m_toy, toYProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Position.y = DP_TweenFuncs.Tween_Deceleration_Float(toYKey.m_fromy, toYKey.m_toy, toYProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            yChanged = true;
                            break;
                        }
                        case DPKeyType.ToZ:
                        {
                            DPKey_ToZ toZKey = key as DPKey_ToZ;
                            float toZElapsed = totalTime - toZKey.StartTime;
                            float toZProgress = toZKey.len == 0f ? 1f : toZElapsed / toZKey.len;
                            switch (toZKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    actor.Position.z = DP_TweenFuncs.Tween_Linear_Float(toZKey.m_fromz, toZKey.m_toz, toZProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Position.z = DP_TweenFuncs.Tween_Accelerated_Float(toZKey.m_fromz, toZKey.m_toz, toZProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Position.z = DP_TweenFuncs.Tween_Deceleration_Float(toZKey.m_fromz, toZKey.m_toz, toZProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.OffsetToX:
                        {
                            // Offsets are stored apart from Position and added to it only when the
                            // final position is built, so offset keys and position keys can run
                            // together without overwriting each other.
                            DPKey_OffsetToX offsetXKey = key as DPKey_OffsetToX;
                            float offsetXElapsed = totalTime - offsetXKey.StartTime;
                            float offsetXProgress = offsetXKey.len == 0f ? 1f : offsetXElapsed / offsetXKey.len;
                            switch (offsetXKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    actor.Offset.x = DP_TweenFuncs.Tween_Linear_Float(offsetXKey.m_fromx, offsetXKey.m_tox, offsetXProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Offset.x = DP_TweenFuncs.Tween_Accelerated_Float(offsetXKey.m_fromx, offsetXKey.m_tox, offsetXProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Offset.x = DP_TweenFuncs.Tween_Deceleration_Float(offsetXKey.m_fromx, offsetXKey.m_tox, offsetXProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.OffsetToY:
                        {
                            // Unlike ToY, this does not set yChanged, so a vertical offset alone
                            // never triggers OnYChanged; that call receives Position.y, which
                            // excludes the offset.
                            DPKey_OffsetToY offsetYKey = key as DPKey_OffsetToY;
                            float offsetYElapsed = totalTime - offsetYKey.StartTime;
                            float offsetYProgress = offsetYKey.len == 0f ? 1f : offsetYElapsed / offsetYKey.len;
                            switch (offsetYKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    actor.Offset.y = DP_TweenFuncs.Tween_Linear_Float(offsetYKey.m_fromy, offsetYKey.m_toy, offsetYProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Offset.y = DP_TweenFuncs.Tween_Accelerated_Float(offsetYKey.m_fromy, offsetYKey.m_toy, offsetYProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Offset.y = DP_TweenFuncs.Tween_Deceleration_Float(offsetYKey.m_fromy, offsetYKey.m_toy, offsetYProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.OffsetToZ:
                        {
                            DPKey_OffsetToZ offsetZKey = key as DPKey_OffsetToZ;
                            float offsetZElapsed = totalTime - offsetZKey.StartTime;
                            float offsetZProgress = offsetZKey.len == 0f ? 1f : offsetZElapsed / offsetZKey.len;
                            switch (offsetZKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    actor.Offset.z = DP_TweenFuncs.Tween_Linear_Float(offsetZKey.m_fromz, offsetZKey.m_toz, offsetZProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    actor.Offset.z = DP_TweenFuncs.Tween_Accelerated_Float(offsetZKey.m_fromz, offsetZKey.m_toz, offsetZProgress);
                                    break;
                                }
                                default:
                                {
                                    actor.Offset.z = DP_TweenFuncs.Tween_Deceleration_Float(offsetZKey.m_fromz, offsetZKey.m_toz, offsetZProgress);
                                    break;
                                }
                            }
                            posChanged = true;
                            break;
                        }
                        case DPKeyType.SetParent:
                        {
                            if (!key.isCalld)
                            {
                                DPKey_SetParent parentKey = key as DPKey_SetParent;
                                // The parent is looked up only among active actors, so a disabled
                                // or unknown parent counts as not found and the child is detached
                                // to the scene root.
                                int parentId = parentKey.ParentID;
                                bool attached = false;
                                if (activeActors.ContainsKey(parentId))
                                {
                                    GameObject parentObject = activeActors[parentId].Visual;
                                    if (parentObject != null)
                                    {
                                        attached = true;
                                        actor.Visual.transform.parent = parentObject.transform;
                                        // HasParent makes the final position skip the horizon
                                        // height, since the parent's transform already carries it.
                                        actor.HasParent = true;
                                    }
                                    else
                                    {
                                        actor.Visual.transform.parent = null;
                                        actor.HasParent = false;
                                    }
                                    yChanged = true;
                                }
                                else
                                {
                                    actor.Visual.transform.parent = null;
                                    actor.HasParent = false;
                                    yChanged = true;
                                }
                                // A re-parented object is reset to the parent's origin with a
                                // fixed -90 degree yaw. This happens whether or not a parent was
                                // found.
                                actor.Visual.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                                actor.Visual.transform.localPosition = Vector3.zero;
                                actor.Part.OnTransformChanged();
                                // The link is stored under the child's actor id so DestroyActor
                                // can find every child of a destroyed parent.
                                int childId = actor.Data.ActorID;
                                // Each child keeps at most one parent link. The old link is
                                // removed first, and the loop breaks right after Remove so the
                                // enumerator is never advanced over a changed list.
                                foreach (KeyValuePair<int, int> link in parentLinks)
                                {
                                    int linkedChildId = link.Value;
                                    if (linkedChildId == childId)
                                    {
                                        parentLinks.Remove(link);
                                        break;
                                    }
                                }
                                // A link is recorded only when actually attached, so DestroyActor
                                // detaches only real children.
                                if (attached)
                                {
                                    parentLinks.Add(MemoryManage.Create<KeyValuePair<int, int>>(new KeyValuePair<int, int>(parentId, childId)));
                                }
                            }
                            break;
                        }
                        case DPKeyType.RotZ:
                        {
                            // Rotation about Z, in degrees, eased like the other keys and applied
                            // after the loop through rotZChanged.
                            DPKey_RotZ rotKey = key as DPKey_RotZ;
                            float rotElapsed = totalTime - rotKey.StartTime;
                            float rotProgress = rotKey.len == 0f ? 1f : rotElapsed / rotKey.len;
                            switch (rotKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    rotZ = DP_TweenFuncs.Tween_Linear_Float(rotKey.m_fromZ, rotKey.m_toZ, rotProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    rotZ = DP_TweenFuncs.Tween_Accelerated_Float(rotKey.m_fromZ, rotKey.m_toZ, rotProgress);
                                    break;
                                }
                                default:
                                {
                                    rotZ = DP_TweenFuncs.Tween_Deceleration_Float(rotKey.m_fromZ, rotKey.m_toZ, rotProgress);
                                    break;
                                }
                            }
                            rotZChanged = true;
                            break;
                        }
                        case DPKeyType.SetDir:
                        {
                            if (!key.isCalld)
                            {
                                // Sets yaw only. It runs once, on the key's first frame, and the X
                                // and Z Euler angles already on the object are kept.
                                DPKey_SetDir dirKey = key as DPKey_SetDir;
                                // A zero direction is ignored because it has no angle, so the
                                // previous yaw is kept.
                                if (dirKey.DirX != 0f || dirKey.DirZ != 0f)
                                {
                                    // Uses the same radian-to-degree conversion and sign as
                                    // CreateEffect; for example, an angle of 0.5 gives a yaw of
                                    // about -28.6 degrees.
                                    float dirYaw = -(57.295776f * AIExtension.GetAngle(dirKey.DirX, dirKey.DirZ));
                                    Vector3 euler = actor.Visual.transform.localEulerAngles;
                                    actor.Visual.transform.localRotation = Quaternion.Euler(euler.x, dirYaw, euler.z);
                                    actor.Part.OnTransformChanged();
                                }
                            }
                            break;
                        }
                        case DPKeyType.SetNeedPostMoveEvent:
                        {
                            if (!key.isCalld)
                            {
                                DPKey_SetNeedPostMoveEvent postMoveKey = key as DPKey_SetNeedPostMoveEvent;
                                // The change shows up in the same frame, because the move event
                                // check after the key loop reads this flag.
                                actor.NeedPostMoveEvent = postMoveKey.NeedPostMoveEvent;
                            }
                            break;
                        }
                        case DPKeyType.Alpha:
                        {
                            // The eased alpha is only passed to the handler's SetAlpha after all
                            // keys have run; how it is applied is up to the handler.
                            DPKey_AlphaTo alphaKey = key as DPKey_AlphaTo;
                            float alphaElapsed = totalTime - alphaKey.StartTime;
                            float alphaProgress = alphaKey.len == 0f ? 1f : alphaElapsed / alphaKey.len;
                            switch (alphaKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    alpha = DP_TweenFuncs.Tween_Linear_Float(alphaKey.m_fromAlpha, alphaKey.m_toAlpha, alphaProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    alpha = DP_TweenFuncs.Tween_Accelerated_Float(alphaKey.m_fromAlpha, alphaKey.m_toAlpha, alphaProgress);
                                    break;
                                }
                                default:
                                {
                                    alpha = DP_TweenFuncs.Tween_Deceleration_Float(alphaKey.m_fromAlpha, alphaKey.m_toAlpha, alphaProgress);
                                    break;
                                }
                            }
                            alphaChanged = true;
                            break;
                        }
                        case DPKeyType.Brightness:
                        {
                            // Eased the same way as alpha and passed to SetBrightness after the
                            // loop.
                            DPKey_BrightnessTo brightnessKey = key as DPKey_BrightnessTo;
                            float brightnessElapsed = totalTime - brightnessKey.StartTime;
                            float brightnessProgress = brightnessKey.len == 0f ? 1f : brightnessElapsed / brightnessKey.len;
                            switch (brightnessKey.makingUpFunc)
                            {
                                case MakingUpFunc.Linear:
                                {
                                    brightness = DP_TweenFuncs.Tween_Linear_Float(brightnessKey.m_from, brightnessKey.m_to, brightnessProgress);
                                    break;
                                }
                                case MakingUpFunc.Acceleration:
                                {
                                    brightness = DP_TweenFuncs.Tween_Accelerated_Float(brightnessKey.m_from, brightnessKey.m_to, brightnessProgress);
                                    break;
                                }
                                default:
                                {
                                    brightness = DP_TweenFuncs.Tween_Deceleration_Float(brightnessKey.m_from, brightnessKey.m_to, brightnessProgress);
                                    break;
                                }
                            }
                            brightnessChanged = true;
                            break;
                        }
                        case DPKeyType.ActiveInstance:
                        {
                            if (!key.isCalld)
                            {
                                // Shows only this actor's own object. A DisableInstance or
                                // EnableInstance key targets another actor by id instead.
                                actor.Visual.SetActive(true);
                            }
                            break;
                        }
                        case DPKeyType.DisableInstance:
                        {
                            if (!key.isCalld)
                            {
                                // The target can be any actor, this one included. An actor that
                                // disables itself still finishes its remaining keys, Update and
                                // CollectKeys for this frame, because the local reference stays
                                // valid.
                                DPKey_DisableInstance disableKey = key as DPKey_DisableInstance;
                                int disableId = disableKey.actorID;
                                // An id that is already disabled, or not active, is skipped. The
                                // pending enable is still cancelled, so within one frame a disable
                                // processed after an enable wins.
                                if (!disabledActors.ContainsKey(disableId) && activeActors.ContainsKey(disableId))
                                {
                                    DrawnActor disabledActor = activeActors[disableId];
                                    disabledActors.Add(disableId, disabledActor);
                                    if (disabledActor.Visual != null)
                                    {
                                        // Hiding the object also hides any children still attached
                                        // under it.
                                        disabledActor.Visual.SetActive(false);
                                    }
                                    activeActors.Remove(disableId);
                                    activeActorList.Remove(disabledActor);
                                }
                                if (pendingEnables.ContainsKey(disableId))
                                {
                                    pendingEnables.Remove(disableId);
                                }
                            }
                            break;
                        }
                        case DPKeyType.EnableInstance:
                        {
                            if (!key.isCalld)
                            {
                                // An enable for an id that is still active is later ignored,
                                // because only ids found in disabledActors are restored.
                                DPKey_EnableInstance enableKey = key as DPKey_EnableInstance;
                                int enableId = enableKey.actorID;
                                // Enables are collected and applied after the actor loop, because
                                // adding to activeActorList while it is being indexed would change
                                // the loop. Two enable keys for the same id in one frame make
                                // Dictionary.Add throw.
                                pendingEnables.Add(enableId, enableKey);
                            }
                            break;
                        }
                        case DPKeyType.DestroyInstance:
                        {
                            if (!key.isCalld)
                            {
                                DPKey_DestroyInstance destroyKey = key as DPKey_DestroyInstance;
                                // Destroys are deferred until every actor has run its keys for
                                // this frame. Duplicate ids in the list are tolerated by
                                // DestroyActor.
                                pendingDestroyIds.Add(destroyKey.actorID);
                            }
                            break;
                        }
                        case DPKeyType.CameraTrack:
                        {
                            if (!key.isCalld)
                            {
                                // A tracking key focuses the battlefield camera on this actor's
                                // type and id, and force is passed through unchanged; a
                                // non-tracking key clears FightCameraVisible.
                                DPKey_CameraTrack cameraKey = key as DPKey_CameraTrack;
                                if (cameraKey.IsTrack)
                                {
                                    // When tracking succeeds, break skips the FightCameraVisible.Clear call below.
                                    // The key is still marked as called after the switch.
                                    MonoEX.SingletonAuto<DP_Battlefield>.Single.CameraFocusActorID(actor.Data.ActorType, actor.Data.ActorID, true, cameraKey.force);
                                    break;
                                }
                                MonoEX.Singleton<FightCameraVisible>.Single.Clear();
                            }
                            break;
                        }
                        case DPKeyType.CutKeys:
                        {
                            if (!key.isCalld)
                            {
                                // The cut time is this key's own start time, not the current
                                // clock.
                                float cutTime = key.StartTime;
                                // Cutting applies only when the actor's IsEnabled is set. Only keys
                                // that started before this key are cut at its start time, and the
                                // CutKeys key itself is not.
                                if (actor.Data.IsEnabled)
                                {
                                    foreach (DP_Key otherKey in keys)
                                    {
                                        if (otherKey.StartTime < cutTime)
                                        {
                                            otherKey.Cut(cutTime);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        case DPKeyType.PlayTween:
                        {
                            DPKey_PlayTween tweenKey = key as DPKey_PlayTween;
                            if (!tweenKey.isCalld)
                            {
                                // This overload of GetComponentsInChildren skips components on
                                // inactive objects, so tweeners under hidden children are not
                                // restarted.
                                UITweener[] tweeners = actor.Visual.GetComponentsInChildren<UITweener>();
                                foreach (UITweener tweener in tweeners)
                                {
                                    if (tweener.tweenGroup != tweenKey.group)
                                    {
                                        continue;
                                    }
                                    tweener.ResetToBeginning();
                                    // A negative tweenTime keeps each tweener's own duration. Only
                                    // tweeners in the matching group restart.
                                    if (tweenKey.tweenTime >= 0f)
                                    {
                                        tweener.duration = tweenKey.tweenTime;
                                    }
                                    tweener.PlayForward();
                                }
                            }
                            break;
                        }
                        case DPKeyType.SetAnimationSpeed:
                        {
                            // Like Wait, this key type has no effect in this loop beyond
                            // OnKeyChanged and the isCalld flag.
                            break;
                        }
                        default:
                        {
                            break;
                        }
                    }
                    // This flag must be set after the switch. One-shot cases such as SetParent or
                    // ActiveInstance check !isCalld to run exactly once.
                    if (!key.isCalld)
                    {
                        key.isCalld = true;
                    }
                }
                // An actor without a visual gets no Update and no CollectKeys call, so its key
                // list is not collected again until a visual exists.
                if (actor.Visual != null)
                {
                    // UI panels (IsUIPanel) are repositioned every frame even without a move key,
                    // because their screen position follows the cameras.
                    if (posChanged || actor.IsUIPanel)
                    {
                        // For example, Position (3, 0, 4), Offset (0, 1, 0) and a horizon of 10
                        // give an unparented actor (3, 11, 4); a parented one gets (3, 1, 4).
                        tempPosition.x = actor.Position.x + actor.Offset.x;
                        // The horizon height is added only to unparented actors. A parented
                        // actor's position is local to its parent, which already includes the
                        // horizon.
                        tempPosition.y = actor.Position.y + actor.Offset.y + (actor.HasParent ? 0f : MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon);
                        tempPosition.z = actor.Position.z + actor.Offset.z;
                        // UI panels get a 3D point for their handler to project. Other actors get
                        // their transform set directly.
                        if (actor.IsUIPanel)
                        {
                            actor.Part.OnUISet3DPos(tempPosition);
                        }
                        else
                        {
                            actor.Visual.transform.localPosition = tempPosition;
                            actor.Part.OnTransformChanged();
                        }
                        // yChanged only takes effect inside this block, so a key that raises it
                        // without a position write, such as SetParent, leads to OnYChanged only if
                        // some other key moved the actor in the same frame.
                        if (yChanged)
                        {
                            actor.Part.OnYChanged(actor.Position.y);
                        }
                        // A move event is posted each frame the position is rewritten while NeedPostMoveEvent
                        // is set, not only when a movement key ends.
                        if (actor.NeedPostMoveEvent)
                        {
                            FightEventHub.RaiseActorMove(actor.Data.ActorID);
                        }
                    }
                    // Applied after position, so rotation keys work on the transform as it stands
                    // after any re-parenting this frame.
                    if (rotZChanged)
                    {
                        // Only Z is replaced, so a yaw set earlier by SetDir or SetParent is kept.
                        Vector3 rotEuler = actor.Visual.transform.localRotation.eulerAngles;
                        actor.Visual.transform.localRotation = Quaternion.Euler(rotEuler.x, rotEuler.y, rotZ);
                        actor.Part.OnTransformChanged();
                    }
                    if (alphaChanged)
                    {
                        actor.Part.SetAlpha(alpha);
                    }
                    if (brightnessChanged)
                    {
                        actor.Part.SetBrightness(brightness);
                    }
                    // The handler's own per-frame update runs after every key value for the frame
                    // has been pushed to it.
                    actor.Part.Update(deltaTime);
                    // Runs last for each actor, after its keys and handler update, with the same
                    // clock and the caller's forceUpdate flag.
                    actor.Data.CollectKeys(totalTime, forceUpdate);
                }
            }
            if (pendingEnables.Count > 0)
            {
                // Enables are applied only after the full actor loop. A restored actor is appended
                // to activeActorList, so its keys next run in the following DrawActors call.
                foreach (KeyValuePair<int, DPKey_EnableInstance> entry in pendingEnables)
                {
                    DPKey_EnableInstance enable = entry.Value;
                    int enabledId = enable.actorID;
                    if (disabledActors.ContainsKey(enabledId))
                    {
                        DrawnActor enabledActor = disabledActors[enabledId];
                        if (enabledActor.Visual != null)
                        {
                            // The key's position replaces the object's local position directly;
                            // for example, enable.y = 0 with a horizon of 10 puts an unparented
                            // actor at height 10.
                            enabledActor.Visual.transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(enable.x, enable.y + (enabledActor.HasParent ? 0f : MonoEX.SingletonAuto<DP_Battlefield>.Single.Horizon), enable.z));
                            enabledActor.Visual.SetActive(true);
                        }
                        activeActors.Add(enabledId, enabledActor);
                        activeActorList.Add(enabledActor);
                        disabledActors.Remove(enabledId);
                    }
                }
            }
            // Destroys run after the enables, so an id that is both enabled and destroyed in one
            // frame ends up destroyed.
            if (pendingDestroyIds.Count > 0)
            {
                for (int destroyCount = pendingDestroyIds.Count, destroyIndex = 0; destroyIndex < destroyCount; destroyIndex++)
                {
                    DestroyActor(pendingDestroyIds[destroyIndex]);
                }
                pendingDestroyIds.Clear();
            }
        }
        /// <summary>
        /// Creates the visual for one newly born actor by type and registers it as active. An
        /// unknown type still registers the actor, but with no object or handler, so its keys are
        /// skipped. A duplicate actor id makes Dictionary.Add throw.
        /// </summary>
        public void OnActorBirth(DrawActorBase actorData)
        {
            // Every builder below fills Visual and Part for its type; types not matched leave both
            // null.
            float time = DP_BattlefieldDraw.Single.TotalLostTime;
            DrawnActor actor = MemoryManage.Create<DrawnActor>(new DrawnActor());
            actor.Data = actorData;
            switch (actor.Data.ActorType)
            {
                // Each case casts Data to the record type its builder reads.
                case ResourceCategory.FC643:
                {
                    ChangeAvatarEvInfo modelData = actor.Data as ChangeAvatarEvInfo;
                    CreateModel(actor, modelData);
                    break;
                }
                case ResourceCategory.F3ADE:
                {
                    DrawEffect effectData = actor.Data as DrawEffect;
                    CreateEffect(actor, effectData);
                    break;
                }
                case ResourceCategory.FC0A:
                {
                    AudioResItem audioData = actor.Data as AudioResItem;
                    CreateAudio(actor, audioData);
                    break;
                }
                case ResourceCategory.FDD0D:
                {
                    DrawOverheadPanel overheadData = actor.Data as DrawOverheadPanel;
                    CreateOverhead(actor, overheadData);
                    break;
                }
                case ResourceCategory.F39951A8:
                {
                    DrawBelowPanel belowData = actor.Data as DrawBelowPanel;
                    CreateBelow(actor, belowData);
                    break;
                }
                case ResourceCategory.F7F3C:
                {
                    FightWorldActor lightData = actor.Data as FightWorldActor;
                    CreateLight(actor, lightData);
                    break;
                }
                case ResourceCategory.F9A18:
                {
                    DrawObj3D objectData = actor.Data as DrawObj3D;
                    CreateSceneObject(actor, objectData);
                    break;
                }
                case ResourceCategory.FEB3:
                {
                    SquareFlogEvInfo flagData = actor.Data as SquareFlogEvInfo;
                    CreateFlag(actor, flagData);
                    break;
                }
                case ResourceCategory.FF540:
                {
                    DrawAttackRange rangeData = actor.Data as DrawAttackRange;
                    CreateAttackRange(actor, rangeData);
                    break;
                }
                case ResourceCategory.F69DB:
                {
                    ObjLineEvInfo lineData = actor.Data as ObjLineEvInfo;
                    CreateLine(actor, lineData);
                    break;
                }
                default:
                {
                    break;
                }
            }
            // Registration happens even if a builder fails to produce a visual, which keeps the id
            // reserved in the dictionary.
            activeActors.Add(actor.Data.ActorID, actor);
            activeActorList.Add(actor);
        }
        /// <summary>
        /// Returns null for unknown ids and also for disabled ones, because only activeActors is
        /// searched.
        /// </summary>
        public IDisplayPart GetDisplayPart(int actorId)
        {
            // The id is looked up twice, once to test and once to read.
            if (!activeActors.ContainsKey(actorId))
            {
                return null;
            }
            return activeActors[actorId].Part;
        }
        /// <summary>
        /// Searches active actors, then disabled ones. If nothing is found, or the actor has no
        /// object, it outputs null and 0.
        /// </summary>
        public void GetActorTransform(int actorId, out Transform transform, out float value)
        {
            // Unlike GetDisplayPart, this also finds disabled actors, so a hidden actor's
            // transform can still be read.
            DrawnActor actor = null;
            if (activeActors.ContainsKey(actorId))
            {
                actor = activeActors[actorId];
            }
            else if (disabledActors.ContainsKey(actorId))
            {
                actor = disabledActors[actorId];
            }
            if (actor == null || actor.Visual == null)
            {
                transform = null;
                value = 0f;
                return;
            }
            transform = actor.Visual.transform;
            // The second output comes from the handler's P3E3C value.
            value = actor.Part.P3E3C;
        }
        /// <summary>
        /// Tears down one actor: it detaches any children linked to it, destroys its handler and
        /// object, and drops it from whichever collection holds it. DrawActors calls it for
        /// deferred destroys and Reset calls it for every actor.
        /// </summary>
        private void DestroyActor(int actorId)
        {
            DrawnActor actor = null;
            // Disabled actors are checked first because they are no longer in activeActorList. An
            // id found in neither collection is ignored, so destroying the same id twice is
            // harmless.
            if (disabledActors.ContainsKey(actorId))
            {
                actor = disabledActors[actorId];
            }
            else
            {
                // The active search walks the list by index instead of using the dictionary, so
                // the cost grows with the number of active actors.
                for (int count = activeActorList.Count, index = 0; index < count; index++)
                {
                    if (activeActorList[index].Data.ActorID == actorId)
                    {
                        actor = activeActorList[index];
                        break;
                    }
                }
                if (actor == null)
                {
                    return;
                }
            }
            bool removed;
            do
            {
                removed = false;
                // The scan restarts after every removal because removing from parentLinks inside a
                // running foreach would invalidate the enumerator. The loop ends only when a full
                // pass finds no link whose parent is this actor, so every child is detached before
                // the parent object is destroyed.
                foreach (KeyValuePair<int, int> link in parentLinks)
                {
                    int parentId = link.Key;
                    if (parentId == actorId)
                    {
                        // Children that are disabled are not found here, so their objects stay
                        // under the parent and are destroyed with it, although their links are
                        // still removed.
                        if (activeActors.ContainsKey(link.Value))
                        {
                            DrawnActor child = activeActors[link.Value];
                            if (child.Visual != null)
                            {
                                // Children are unparented so they are not destroyed along with
                                // this actor's object. Their HasParent flag is left as it is.
                                child.Visual.transform.parent = null;
                            }
                        }
                        parentLinks.Remove(link);
                        removed = true;
                        break;
                    }
                }
            }
            while (removed);
            // The handler is destroyed before the object it wraps, so it can still reach the
            // object while cleaning up.
            if (actor.Part != null)
            {
                actor.Part.Destroy();
            }
            if (actor.Visual != null)
            {
                // The visual object is destroyed at once rather than at frame end, so later
                // lookups of this actor in the same frame find Visual already null.
                UnityEngine.Object.DestroyImmediate(actor.Visual);
                actor.Visual = null;
            }
            // Part is cleared even when it was already null, leaving the actor with no handler or
            // visual in any case.
            actor.Part = null;
            // The collection is chosen by where the id sits now, which matches where it was found
            // above because nothing in between moves it.
            if (activeActors.ContainsKey(actorId))
            {
                activeActors.Remove(actorId);
                activeActorList.Remove(actor);
            }
            else
            {
                disabledActors.Remove(actorId);
            }
        }
        /// <summary>
        /// Ids are copied into pendingDestroyIds first, because DestroyActor removes from the
        /// dictionaries that are being enumerated. The clears afterwards also drop entries
        /// DestroyActor skipped.
        /// </summary>
        public void Reset()
        {
            // Any destroys still queued from DrawActors are dropped here; every actor is collected
            // again below anyway.
            pendingDestroyIds.Clear();
            foreach (KeyValuePair<int, DrawnActor> activePair in activeActors)
            {
                pendingDestroyIds.Add(activePair.Value.Data.ActorID);
            }
            foreach (KeyValuePair<int, DrawnActor> disabledPair in disabledActors)
            {
                pendingDestroyIds.Add(disabledPair.Value.Data.ActorID);
            }
            for (int count = pendingDestroyIds.Count, index = 0; index < count; index++)
            {
                DestroyActor(pendingDestroyIds[index]);
            }
            activeActors.Clear();
            activeActorList.Clear();
            disabledActors.Clear();
            pendingDestroyIds.Clear();
            // Models still waiting for setup are forgotten, because their objects were destroyed
            // with their actors.
            pendingSoldierModels.Clear();
            pendingHeroModels.Clear();
            modelsPrepared = false;
            // Links left from actors whose destroy found nothing to remove are dropped here.
            parentLinks.Clear();
            NextOverheadDepth = 0;
            FD2F3 = 0;
            // Brightness and motion blur are restored only if Update0 has already found the
            // effect.
            if (MotionBlurEffect != null)
            {
                MotionBlurEffect.Brightness = 1;
                MotionBlurEffect.EnableMotionBlur = false;
            }
        }
        /// <summary>
        /// Runs the per-frame setup work: it initialises queued soldier and hero model renderers
        /// and finds the scene cameras and effects that other methods depend on.
        /// </summary>
        public void Update0(float deltaTime)
        {
            if (pendingSoldierModels.Count > 0)
            {
                // This becomes true as soon as any model batch runs, and only Reset clears it.
                modelsPrepared = true;
                // At most 40 soldier models are initialised per call, and the rest wait for later
                // frames. The list is consumed from the front, so models are set up in birth
                // order.
                for (int count = Mathf.Min(pendingSoldierModels.Count, 40), index = 0; index < count; index++)
                {
                    // Taking index 0 each time keeps the list in order; null entries, such as
                    // models destroyed before setup, are skipped but still count toward the 40.
                    GameObject model = pendingSoldierModels[0];
                    pendingSoldierModels.RemoveAt(0);
                    if (model == null)
                    {
                        continue;
                    }
                    // The GPU-instancing path sets up GIRender components and skips the
                    // MFAModelRender path; both paths set _Brightness to 1.2.
                    if (GameConfig.GPUInstance)
                    {
                        GIRender[] giRenders = model.GetComponentsInChildren<GIRender>();
                        for (int giCount = giRenders.Length, giIndex = 0; giIndex < giCount; giIndex++)
                        {
                            GIRender giRender = giRenders[giIndex];
                            giRender.Init();
                            giRender.SetShaderParam("_Brightness", 1.2f);
                        }
                        continue;
                    }
                    MFAModelRender[] renders = model.GetComponentsInChildren<MFAModelRender>();
                    for (int renderCount = renders.Length, renderIndex = 0; renderIndex < renderCount; renderIndex++)
                    {
                        MFAModelRender render = renders[renderIndex];
                        render.Init();
                        render.SetShaderParam("_Brightness", 1.2f);
                    }
                }
            }
            if (pendingHeroModels.Count > 0)
            {
                modelsPrepared = true;
                // Heroes are all initialised in one call. Unlike soldiers they also receive the
                // light direction and colour, and they use Init(false, false).
                for (int heroCount = pendingHeroModels.Count, heroIndex = 0; heroIndex < heroCount; heroIndex++)
                {
                    // heroCount is captured before the loop and one item is removed per pass, so
                    // the loop empties the list exactly.
                    GameObject heroModel = pendingHeroModels[0];
                    pendingHeroModels.RemoveAt(0);
                    if (heroModel == null)
                    {
                        continue;
                    }
                    if (GameConfig.GPUInstance)
                    {
                        GIRender[] heroGiRenders = heroModel.GetComponentsInChildren<GIRender>();
                        for (int heroGiCount = heroGiRenders.Length, heroGiIndex = 0; heroGiIndex < heroGiCount; heroGiIndex++)
                        {
                            GIRender heroGiRender = heroGiRenders[heroGiIndex];
                            heroGiRender.Init();
                            // Heroes take the current sun direction and colour from the global
                            // BattlefieldEnvironment, so it must exist when heroes are first
                            // prepared.
                            heroGiRender.SetShaderParam("_LightDir", BattlefieldEnvironment.Instance.SunDirection);
                            heroGiRender.SetShaderParam("_LightColor", BattlefieldEnvironment.Instance.SunLight.color);
                            heroGiRender.SetShaderParam("_Brightness", 1.2f);
                        }
                        continue;
                    }
                    MFAModelRender[] heroRenders = heroModel.GetComponentsInChildren<MFAModelRender>();
                    for (int heroRenderCount = heroRenders.Length, heroRenderIndex = 0; heroRenderIndex < heroRenderCount; heroRenderIndex++)
                    {
                        MFAModelRender heroRender = heroRenders[heroRenderIndex];
                        heroRender.Init();
                        heroRender.SetShaderParam("_LightDir", BattlefieldEnvironment.Instance.SunDirection);
                        heroRender.SetShaderParam("_LightColor", BattlefieldEnvironment.Instance.SunLight.color);
                        heroRender.SetShaderParam("_Brightness", 1.2f);
                    }
                }
            }
            // The cameras and shake manager are looked up once by path. Effects made before this
            // get a null shakeManage.
            if (sceneryCamera == null)
            {
                // Paths beginning with a slash match only root-level objects in the scene
                // hierarchy. If any of these objects is missing, GetComponent is called on null
                // and the lookup throws.
                sceneryCamera = GameObject.Find("/PTZCamera/SceneryCamera").GetComponent<Camera>();
                GameObject uiCameraObject = GameObject.Find("/UIRoot/Camera_UI");
                uiCamera = uiCameraObject.GetComponent<Camera>();
                shakeManage = GameObject.Find("/ShakeManage").GetComponent<ShakeManage>();
            }
            // Found by name anywhere in the scene and retried on every call while it is still
            // null.
            if (BattlefieldCenter3D == null)
            {
                BattlefieldCenter3D = GameObject.Find("BattlefieldCenter3D");
            }
            if (MotionBlurEffect == null)
            {
                GameObject cameraRoot = GameObject.Find("PTZCamera");
                // The motion blur component is searched under the PTZCamera object; the null check
                // above goes through the property, which reads the same field.
                motionBlurEffect = cameraRoot.GetComponentInChildren<MotionBlurEffect>();
            }
        }
        /// <summary>
        /// Advances the shared position tracker used by all panel handlers; it runs separately from
        /// DrawActors, which feeds the panels their 3D points.
        /// </summary>
        public void Update2(float deltaTime)
        {
            posTrackManage.UpdatePos();
        }
        /// <summary>
        /// The drawn battlefield's centre; overhead panels nearer to it draw on top.
        /// </summary>
        public GameObject BattlefieldCenter3D;
        public bool SoldierModelsPending
        {
            get
            {
                // True while soldier models still wait for initialisation.
                return pendingSoldierModels.Count > 0;
            }
        }
        /// <summary>
        /// Set once any model queue has been processed, even if some models were still pending;
        /// only Reset clears it.
        /// </summary>
        public bool ModelsPrepared
        {
            get
            {
                return modelsPrepared;
            }
        }
        /// <summary>
        /// Null until the first Update0 call finds the UI camera.
        /// </summary>
        public Camera UICamera
        {
            get
            {
                return uiCamera;
            }
        }
        /// <summary>
        /// Null until the first Update0 call finds the scenery camera.
        /// </summary>
        public Camera SceneryCamera
        {
            get
            {
                return sceneryCamera;
            }
        }
        /// <summary>
        /// Null until Update0 finds the component under PTZCamera; Update0 and Reset both check
        /// this property before using it.
        /// </summary>
        public MotionBlurEffect MotionBlurEffect
        {
            get
            {
                return motionBlurEffect;
            }
        }
    }
}
