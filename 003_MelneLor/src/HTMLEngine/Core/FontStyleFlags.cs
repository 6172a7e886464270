/*
 * Font style bit flags that combine with OR; for example, Bold | Underline is 1 + 4 = 5.
 */
using System;

namespace HTMLEngine.Core
{
	[Flags]
	internal enum FontStyleFlags : int
	{
		None = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8,
	}
}
