/*
 * Word-wrap modes; None is 0, so it is the default value.
 */
using System;

namespace HTMLEngine.Core
{
	public enum WordWrapMode
	{
		None = 0,
		Word = 1,
		Char = 2
	}
}
