/*
 * Abstract font for the HTML engine. Face, size, bold and italic are fixed by the constructor
 * because their setters are private. Line spacing, space width, measuring text and drawing text
 * are left to each subclass. One Draw call gets a rectangle, a colour, an optional effect with its
 * own colour and amount, and link text with user data.
 */
using System.Diagnostics;

namespace HTMLEngine
{
	public abstract class HtmlFont
	{
		public abstract int LineSpacing { get; }

		public abstract int SpaceWidth { get; }

		public abstract T878A Measure(string text);

		public abstract void Draw(string id, T8767 rect, T146E0E8 color, string text, bool hasEffect, HTMLEngine.Core.T5529 effect, T146E0E8 effectColor, int effectAmount, string linkText, object userData);

		protected HtmlFont(string face, int size, bool bold, bool italic)
		{
			Face = face;
			Size = size;
			Bold = bold;
			Italic = italic;
		}

		public string Face
		{
			get
			{
				return face;
			}
			private set
			{
				face = value;
			}
		}

		public int Size
		{
			get
			{
				return size;
			}
			private set
			{
				size = value;
			}
		}

		public bool Bold
		{
			get
			{
				return bold;
			}
			private set
			{
				bold = value;
			}
		}

		public bool Italic
		{
			get
			{
				return italic;
			}
			private set
			{
				italic = value;
			}
		}

		/// <summary>
		/// Joins the four values with no separator, so face "serif", size 12, bold and not italic
		/// gives "serif12b".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}{1}{2}{3}", new object[]
			{
				Face,
				Size,
				Bold ? "b" : string.Empty,
				Italic ? "i" : string.Empty
			});
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string face;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int size;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool bold;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool italic;
	}
}
