using System;
using System.Collections.Generic;

namespace MelneLor
{
	/// <summary>
	/// Base for skill projectiles; holds the caster, the target, the effect and the shared audio
	/// limiter.
	/// </summary>
	public abstract class SkillTrack : AI_Object
	{
		public AI_FightUnit F64F9;

		public AI_FightUnit F13964F9;

		public ISkillEffect F659E;

		public DrawActorBase F141659E;

		public byte F142659E;

		public bool F143659E;

		public List<AI_FightUnit> F144659E;

		public TrackInfo F6599;

		public abstract bool P734070
		{
			get;
		}

		public abstract void Update(float deltaTime);

		public bool MAFEF(AI_FightUnit target)
		{
			// With no hit list, or when the target's ModelRange is zero, repeat hits are always
			// allowed and nothing is recorded.
			if (this.F144659E == null || target.ModelRange == 0)
			{
				return true;
			}
			if (this.F144659E.Contains(target))
			{
				return false;
			}
			// Records the target, so this check also marks it as hit.
			this.F144659E.Add(target);
			return true;
		}
	}
}
