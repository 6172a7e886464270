using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	/// <summary>
	/// Plain data holder with public fields and no behaviour.
	/// </summary>
	public class BuffEntry
	{
		public float F6563;

		public AI_FightUnit F1256563;

		public Skill F1266563;

		public SkillEffect F6562;

		public short F1286562;

		public DrawActorBase F1296562;

		public int F6503;

		public BuffEntry()
		{
		}
	}
}
