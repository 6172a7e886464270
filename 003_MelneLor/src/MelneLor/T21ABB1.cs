using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class T21ABB1 : BattleEvent
	{
		public int F655C;

		public override TAC09 EventType
		{
			get
			{
				return TAC09.F101651B;
			}
		}
	}
}
