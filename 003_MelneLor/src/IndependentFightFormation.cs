using System.Text;

/// <summary>
/// 据说是机器人可用的变量
/// </summary>
public class IndependentFightFormation
{
	/// <summary>
	/// 阵法id
	/// </summary>
	public byte id;
	/// <summary>
	/// 武将信息
	/// </summary>
	public IndependentUnitsInfo[] units;


	/// <summary>
	/// Appends the id, then each unit's string, with no separators. If units is null, only the id
	/// is written.
	/// </summary>
	public StringBuilder conStr()
	{
		StringBuilder result = new StringBuilder();
		result.Append(id);
		for (int i = 0; i < (units != null ? units.Length : 0); i++)
		{
			result.Append(units[i].conStr());
		}
		return result;
	}
}
