/*
 * Hands out slot numbers 1 to 5 from a free list. Take returns the oldest free number, or -1 when
 * none remain. Release appends any positive number to the end.
 */
using System.Collections.Generic;
using UnityEngine;
namespace MelneLor
{
	internal class T646E
	{
		private List<byte> freeSlots = MemoryManage.Create<List<byte>>();
		public T646E()
		{
			this.Reset();
		}
		public void Reset()
		{
			this.freeSlots.Clear();
			for (byte b = 1; b <= 5; b += 1)
			{
				this.freeSlots.Add(b);
			}
		}
		public int Take()
		{
			if (this.freeSlots.Count > 0)
			{
				byte result = this.freeSlots[0];
				this.freeSlots.RemoveAt(0);
				return (int)result;
			}
			return -1;
		}
		public void Release(int slot)
		{
			if (slot > 0)
			{
				this.freeSlots.Add((byte)slot);
			}
		}
	}
}
