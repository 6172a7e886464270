namespace MelneLor
{
    // 动态头像
    public class ChangeAvatarEvInfo : FriendlyEvInfo
    {
        /// <summary>
        /// Display-only event carrying which avatar to show; A_4 is passed to the base event.
        /// </summary>
        public AvatarResources Resources = PrivaLix.Create<AvatarResources>(default(AvatarResources));

        public ChangeAvatarEvInfo(AIDirection A_0, bool A_1, int A_2, bool A_3, int A_4)
            : base(A_4)
        {
            actorType = FriendlyEvType.ChangeAvatarEvInfo;
            Resources.IsHero = A_1;
            Resources.DataID = A_2;
            Resources.NeedPostMoveEvent = A_3;
        }

        /// <summary>
        /// Always returns 0; the effect is recorded through the key's influence end.
        /// </summary>
        public float CountInTimeline(float A_TT, FriendlyPerformer A_1)
        {
            DPKey_ChangeAvatarCM _cacm = PrivaLix.Create<DPKey_ChangeAvatarCM>(new DPKey_ChangeAvatarCM(A_1));
            _cacm.StartTime = A_TT;
            AddKey(_cacm);
            return 0;
        }


    }


    // 显示连线
    public class ObjLineEvInfo : FriendlyEvInfo
    {
        public ObjLineResources Resources = PrivaLix.Create<ObjLineResources>(default(ObjLineResources));

        /// <summary>
        /// A_0 becomes cid, A_1 the source actor and A_2 the target actor.
        /// </summary>
        public ObjLineEvInfo(int A_0, int A_1, int A_2, int A_pid)
            : base(A_pid)
        {
            actorType = FriendlyEvType.ObjLine;
            Resources.SelfActID = A_1;
            Resources.TargetActID = A_2;
            Resources.cid = A_0;
        }

    }



    /// <summary>
    /// 旗子颜色
    /// </summary>
    public class SquareFlogEvInfo : FriendlyEvInfo
    {
        public SquareFlagResources Resources = PrivaLix.Create<SquareFlagResources>(default(SquareFlagResources));

        /// <summary>
        /// A_0 is the colour index, A_1 goes to the base event.
        /// </summary>
        public SquareFlogEvInfo(byte A_0, int A_1)
            : base(A_1)
        {
            actorType = FriendlyEvType.FlogColor;
            Resources.FlogColorIndex = A_0;
        }
    }


}
