/// <summary>
/// Packs 32 flags into one uint, one bit per position.
/// </summary>
public class I32BoolValue
{
	public I32BoolValue(uint v)
	{
		this.I32Value = v;
	}

	public void SetBool(short pos, bool v)
	{
		uint num = this.pos2mask(pos);
		if (v)
		{
			this.I32Value |= num;
		}
		else
		{
			this.I32Value &= ~num;
		}
	}

	public bool GetBool(short pos)
	{
		return (this.I32Value & this.pos2mask(pos)) != 0U;
	}

	private uint pos2mask(short pos)
	{
		// C# masks the shift count to five bits, so pos 3 gives 8 and pos 33 gives 2.
		return 1U << (int)pos;
	}

	public uint I32Value;
}
