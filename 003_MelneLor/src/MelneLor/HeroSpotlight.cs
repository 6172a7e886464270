/*
 * Schedules a hero's start and end marker effects as timed keys rather than acting at once. Init
 * creates three 3D effect actors on the hero's node, parents them to the hero and hides them. The
 * other methods then switch which of them is visible, and play tweens on the first, at times the
 * caller passes. Init must run before any other method, because every other method dereferences
 * the hero and actor fields it sets.
 */
namespace MelneLor
{
    /// <summary>
    /// 部队的出发点和投射点的特效组
    /// </summary>
    public class HeroSpotlight
    {
        /// <summary>
        /// Hero whose Node creates the actors, whose ID is their parent, and whose Node.WorldActor
        /// receives every enable, disable and destroy key.
        /// </summary>
        private AI_Hero hero;
        private DrawObj3D secondActor;
        /// <summary>
        /// First effect, and the only one that receives cut keys and tween keys.
        /// </summary>
        private DrawObj3D _otherActor;
        /// <summary>
        /// End effect. Its type depends on the hero's side and style, and it is shown while the two
        /// start effects are hidden.
        /// </summary>
        private DrawObj3D endActor;

        public HeroSpotlight()
        {
        }

        public void Init(AI_Hero hero, float time)
        {
            this.hero = hero;

            _otherActor = DrawActorFactory.CreateObj3D(this.hero.Node, time, Obj3DType.FE70, 1f); //加载第一个效果
            // The parent, move and disable keys go at time+0.01 so each one lands strictly after
            // the creation at time.
            _otherActor.AddSetParent(time + 0.01f, hero.ID);
            float startTime, duration;
            // Both start effects get the same move key with a 10000 duration. The start and
            // duration outputs are discarded.
            _otherActor.AddMoveTo(time + 0.01f, -1f, 0f, 0f, 0f, 10000f, out startTime, out duration);
            this.hero.Node.WorldActor.AddDisableInstance(time + 0.01f, _otherActor.ActorID); 
            this.secondActor = DrawActorFactory.CreateObj3D(this.hero.Node, time, Obj3DType.FF4FD, 1f);
            this.secondActor.AddSetParent(time + 0.01f, hero.ID);
            float startTime2, duration2;
            this.secondActor.AddMoveTo(time + 0.01f, -1f, 0f, 0f, 0f, 10000f, out startTime2, out duration2);
            this.hero.Node.WorldActor.AddDisableInstance(time + 0.01f, this.secondActor.ActorID);
            Obj3DType actorType;
            // Attackers always get FBC7. Defenders map QuanStyle 0 to 3 to their own types, and
            // any other value falls back to the style 0 type, so QuanStyle 7 gives F3C04.
            if (hero.Flag == ArmyFlag.Attacker)
            {
                actorType = Obj3DType.FBC7;
            }
            else
            {
                switch (hero.Data.QuanStyle)
                {
                    case 0:
                        actorType = Obj3DType.F3C04;
                        break;

                    case 1:
                        actorType = Obj3DType.F6998;
                        break;

                    case 2:
                        actorType = Obj3DType.F8062;
                        break;

                    case 3:
                        actorType = Obj3DType.FC769;
                        break;

                    default:
                        actorType = Obj3DType.F3C04;
                        break;
                }
            }
            this.endActor = DrawActorFactory.CreateObj3D(this.hero.Node, time, actorType, 1f);
            this.endActor.AddSetParent(time + 0.01f, hero.ID);

            this.hero.Node.WorldActor.AddDisableInstance(time + 0.01f, this.endActor.ActorID);
        }

        public void MB960(float time)
        {
            // At the same instant this adds a cut key to the first actor, hides both start effects
            // and shows the end effect at zero offset.
            _otherActor.AddCutKeys(time);
            this.hero.Node.WorldActor.AddDisableInstance(time, _otherActor.ActorID);
            this.hero.Node.WorldActor.AddDisableInstance(time, this.secondActor.ActorID);
            this.hero.Node.WorldActor.AddEnableInstance(time, this.endActor.ActorID, 0f, 0f, 0f);
        }

        /// <summary>
        /// This is the reverse of MB960: the start effects are hidden and the end effect is shown.
        /// It then issues two AddPlayTween calls on the first actor, the second carrying time1.
        /// </summary>
        public void M44C5(float time, float time1)
        {
            // Shows both start effects and hides the end effect at time. At time+0.01 it plays
            // tween 1 with -1, then tween 2 with time1, on the first actor.
            this.hero.Node.WorldActor.AddEnableInstance(time, _otherActor.ActorID, 0f, 0f, 0f);
            this.hero.Node.WorldActor.AddEnableInstance(time, this.secondActor.ActorID, 0f, 0f, 0f);
            this.hero.Node.WorldActor.AddDisableInstance(time, this.endActor.ActorID);
            _otherActor.AddPlayTween(time + 0.01f, 1, -1f);
            _otherActor.AddPlayTween(time + 0.01f, 2, time1);
        }

        public void M5E38(float time)
        {
            // Uses a 0.02 offset: hides only the second start effect, shows the end effect and
            // plays tween 3 on the first actor.
            this.hero.Node.WorldActor.AddDisableInstance(time + 0.02f, this.secondActor.ActorID);
            this.hero.Node.WorldActor.AddEnableInstance(time + 0.02f, this.endActor.ActorID, 0f, 0f, 0f);
            _otherActor.AddPlayTween(time + 0.02f, 3, -1f);
        }

        /// <summary>
        /// Called last, this sends all three actors through AddDestroyInstance at the same instant.
        /// </summary>
        public void Destroy(float time)
        {
            // All three destroy keys share time+0.02, the same offset M5E38 uses.
            this.hero.Node.WorldActor.AddDestroyInstance(time + 0.02f, _otherActor.ActorID);
            this.hero.Node.WorldActor.AddDestroyInstance(time + 0.02f, this.secondActor.ActorID);
            this.hero.Node.WorldActor.AddDestroyInstance(time + 0.02f, this.endActor.ActorID);
        }
    }
}
