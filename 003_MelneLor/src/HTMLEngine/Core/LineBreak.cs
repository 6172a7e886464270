/*
 * Line-break flags for an element; Before | After is 3, which means a break on both sides.
 */
using System;

namespace HTMLEngine.Core
{
	[Flags]
	internal enum LineBreak : int
	{
		None = 0,
		Before = 1,
		After = 2
	}
}
