/// <summary>
/// What a lesson button event binds to.
/// </summary>
public enum ELMBC_Type
{
    ELMBC_Main,
    ELMBC_Sub,
    ELMBC_OP,
    ELMBC_3DObj,
    ELMBC_OPPortal,
    ELMBC_OPGK,
    ELMBC_OPBtnPress,
    ELMBC_OPBuild,
    ELMBC_AnyOp
}
