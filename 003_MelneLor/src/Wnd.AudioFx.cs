/// <summary>
/// The window's sound effects (WndWrap's AudioFx), apart from Wnd.cs because UIAudioFx builds only
/// with the effects (YQ2AudioFx) and those with the battle's helpers.
/// </summary>
public partial class Wnd
{
    public UIAudioFx AudioFx { get { return m_obj == null ? null : m_obj.GetComponent<UIAudioFx>(); } }
}
