using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UnityEngine;
namespace MelneLor
{
	public class NpcEventEntry
	{
		public readonly FightNpcEvent F438DDD4;

		public readonly float F526F;

		public readonly int F9993;

		public List<ArmySquare> FE2E = PrivaLix.Create<List<ArmySquare>>();

		public List<ArmySquare> FF4BB = PrivaLix.Create<List<ArmySquare>>();
		/// <summary>
		/// Only Time triggers parse TriggerParam as a float, other triggers parse it as an int; the
		/// unused field stays zero. A malformed TriggerParam throws from Parse.
		/// </summary>
		public NpcEventEntry(FightNpcEvent npcEvent)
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
