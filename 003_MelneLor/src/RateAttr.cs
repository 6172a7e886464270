/// <summary>
/// A rate attribute as the game's own code (Equip) makes it: an AAttrLight.
/// </summary>
public class RateAttr : AAttrLight {
}
