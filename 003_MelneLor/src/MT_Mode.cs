/// <summary>
/// Mode values 0 to 2, assigned implicitly in declaration order.
/// </summary>
public enum MT_Mode: int
{
	MTM_All,
	MTM_Part,
	MTM_PartScratch
}
