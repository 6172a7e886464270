// Stand-in for NGUI's UIToggle: a check box; the game hands its validation callback type to Lua.
public class UIToggle : UIWidgetContainer
{
    public delegate bool Validate(bool choice);

    public Validate validator;
}
