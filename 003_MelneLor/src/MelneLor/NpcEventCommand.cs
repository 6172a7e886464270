/*
 * A battle event that carries an EventID and always reports type F101651B.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class NpcEventCommand : BattleEvent
	{
		public int EventID;

		public override BattleEventType EventType
		{
			get
			{
				return BattleEventType.F101651B;
			}
		}
	}
}
