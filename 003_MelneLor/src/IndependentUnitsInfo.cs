using System.Text;

/// <summary>
/// 机器人可用的变量
/// </summary>
public class IndependentUnitsInfo
{
	/// <summary>
	/// x
	/// </summary>
	public byte x;
	/// <summary>
	/// z
	/// </summary>
	public byte z;
	/// <summary>
	/// 是否是缩进
	/// </summary>
	public bool indent;
	/// <summary>
	/// 方向
	/// </summary>
	private byte mdir;


	/// <summary>
	/// Stored as a byte, so enum values above 255 are truncated.
	/// </summary>
	public AIDirection dir
	{
		get
		{
			return (AIDirection)mdir;
		}
		set
		{
			mdir = (byte)value;
		}
	}


	/// <summary>
	/// Fields are joined without separators: x=1, z=12, indent=true, dir=3 gives "112True3".
	/// </summary>
	public StringBuilder conStr()
	{
		StringBuilder result = new StringBuilder();
		result.Append(x);
		result.Append(z);
		result.Append(indent);
		result.Append(mdir);
		return result;
	}
}
