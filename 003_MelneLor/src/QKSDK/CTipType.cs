/*
 * Tip kinds: a tip with Yes only (0) or a Yes/No choice (1).
 */
namespace QKSDK
{
	internal enum CTipType : int
	{
		Yes = 0,
		YesOrNo = 1,
	}
}
