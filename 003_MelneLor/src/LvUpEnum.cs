/// <summary>
/// None is 0 implicitly; JieshuTiaojian is set to 1, and ChufaTiaojian follows as 2.
/// </summary>
public enum LvUpEnum: int
{
	None,
	JieshuTiaojian = 1,
	ChufaTiaojian
}
