/// <summary>
/// Whether a unit's model is a hero's or an army's (IHeroInfo.BaoType).
/// </summary>
public enum BaoType : int
{
	Hero,
	Army
}
