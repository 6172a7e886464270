/// <summary>
/// Two kinds: SA_Touch is 0 and SA_Tips is 1.
/// </summary>
public enum SynA_Type : int
{
	SA_Touch = 0,
	SA_Tips = 1,
}
