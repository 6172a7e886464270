/*
 * Wraps a fight NPC event and parses its trigger parameter once. A time trigger fills TriggerTime
 * as a float, and any other trigger fills TriggerValue as an int, leaving the other field at zero.
 * Text that does not parse throws. The hero and soldier square lists start empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UnityEngine;
namespace MelneLor
{
	public class NpcEventEntry
	{
		public readonly FightNpcEvent NpcEvent;

		public readonly float TriggerTime;

		public readonly int TriggerValue;

		public List<ArmySquare> HeroSquares = PrivaLix.Create<List<ArmySquare>>();

		public List<ArmySquare> SoldierSquares = PrivaLix.Create<List<ArmySquare>>();
		public NpcEventEntry(FightNpcEvent npcEvent)
		{
			this.NpcEvent = npcEvent;
			if (npcEvent.Trigger == FightNpcEvent.TriggerType.Time)
			{
				this.TriggerTime = float.Parse(npcEvent.TriggerParam);
				return;
			}
			this.TriggerValue = int.Parse(npcEvent.TriggerParam);
		}
	}
}
