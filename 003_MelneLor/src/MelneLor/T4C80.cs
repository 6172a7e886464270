using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UnityEngine;
namespace MelneLor
{
	public class T4C80
	{
		public readonly FightNpcEvent F438DDD4;

		public readonly float F526F;

		public readonly int F9993;

		public List<T16B2F> FE2E = PrivaLix.Create<List<T16B2F>>();

		public List<T16B2F> FF4BB = PrivaLix.Create<List<T16B2F>>();
		/// <summary>
		/// Only Time triggers parse TriggerParam as a float, other triggers parse it as an int; the
		/// unused field stays zero. A malformed TriggerParam throws from Parse.
		/// </summary>
		public T4C80(FightNpcEvent npcEvent)
		{
			this.F438DDD4 = npcEvent;
			if (npcEvent.Trigger == FightNpcEvent.TriggerType.Time)
			{
				this.F526F = float.Parse(npcEvent.TriggerParam);
				return;
			}
			this.F9993 = int.Parse(npcEvent.TriggerParam);
		}
	}
}
