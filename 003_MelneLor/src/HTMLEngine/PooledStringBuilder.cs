/*
 * Wraps one StringBuilder that is reused through the base class's pool hooks; acquiring sets
 * nothing up.
 */
using System.Text;

namespace HTMLEngine
{
	internal class PooledStringBuilder : T29B9
	{
		public PooledStringBuilder()
		{
		}

		internal override void OnAcquire()
		{
		}

		internal override void OnRelease()
		{
			// Clearing on release makes the next user start with empty text, and the builder keeps
			// its capacity.
			builder.Length = 0;
		}

		public static implicit operator StringBuilder(PooledStringBuilder item)
		{
			return item.builder;
		}

		public void Append(char value)
		{
			builder.Append(value);
		}

		public void Append(string value)
		{
			builder.Append(value);
		}

		public override string ToString()
		{
			return builder.ToString();
		}

		private readonly StringBuilder builder = new StringBuilder();
	}
}
