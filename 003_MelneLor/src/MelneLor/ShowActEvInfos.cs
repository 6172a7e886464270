namespace MelneLor
{
    // 动态头像
    public class ChangeAvatarEvInfo : FriendlyEvInfo
    {
        /// <summary>
        /// Display-only event carrying which avatar to show; actorID is passed to the base event.
        /// </summary>
        public AvatarResources Resources = PrivaLix.Create<AvatarResources>(default(AvatarResources));

        public ChangeAvatarEvInfo(AIDirection direction, bool isHero, int dataID, bool needPostMoveEvent, int actorID)
            : base(actorID)
        {
            actorType = FriendlyEvType.ChangeAvatarEvInfo;
            Resources.IsHero = isHero;
            Resources.DataID = dataID;
            Resources.NeedPostMoveEvent = needPostMoveEvent;
        }

        /// <summary>
        /// Always returns 0; the effect is recorded through the key's influence end.
        /// </summary>
        public float CountInTimeline(float startTime, FriendlyPerformer cmType)
        {
            DPKey_ChangeAvatarCM _cacm = PrivaLix.Create<DPKey_ChangeAvatarCM>(new DPKey_ChangeAvatarCM(cmType));
            _cacm.StartTime = startTime;
            AddKey(_cacm);
            return 0;
        }


    }


    // 显示连线
    public class ObjLineEvInfo : FriendlyEvInfo
    {
        public ObjLineResources Resources = PrivaLix.Create<ObjLineResources>(default(ObjLineResources));

        /// <summary>
        /// cid becomes Resources.cid, selfActID the source actor and targetActID the target actor.
        /// </summary>
        public ObjLineEvInfo(int cid, int selfActID, int targetActID, int actorID)
            : base(actorID)
        {
            actorType = FriendlyEvType.ObjLine;
            Resources.SelfActID = selfActID;
            Resources.TargetActID = targetActID;
            Resources.cid = cid;
        }

    }



    /// <summary>
    /// 旗子颜色
    /// </summary>
    public class SquareFlogEvInfo : FriendlyEvInfo
    {
        public SquareFlagResources Resources = PrivaLix.Create<SquareFlagResources>(default(SquareFlagResources));

        /// <summary>
        /// flogColorIndex is the colour index, actorID goes to the base event.
        /// </summary>
        public SquareFlogEvInfo(byte flogColorIndex, int actorID)
            : base(actorID)
        {
            actorType = FriendlyEvType.FlogColor;
            Resources.FlogColorIndex = flogColorIndex;
        }
    }


}
