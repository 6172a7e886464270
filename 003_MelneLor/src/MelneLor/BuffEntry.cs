/*
 * Plain data record grouping a remaining time, caster, skill, effect, level, effect actor and icon
 * id.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class BuffEntry
	{
		public float TimeLeft;

		public AI_FightUnit Caster;

		public Skill Skill;

		public SkillEffect Effect;

		public short Level;

		public DrawActorBase FxActor;

		public int IconID;

		public BuffEntry()
		{
		}
	}
}
