/// <summary>
/// Plain data holder pairing a property type and add type with a float value.
/// </summary>
public class ClsProp
{
	public EPlayerProp propType_;

	public PropAddType addType_;

	public float propValue_;
}
