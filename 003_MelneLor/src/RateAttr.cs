/// <summary>
/// The name the game's own code (Equip) gives AAttrLight.
/// </summary>
public class RateAttr : AAttrLight {
}
