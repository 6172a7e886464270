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
		public AI_FightUnit Caster;

		public AI_FightUnit Target;

		public ISkillEffect Effect;

		public DrawActorBase FlyFxActor;

		public byte Factor;

		public bool IsPassHit;

		public List<AI_FightUnit> GroupBigModels;

		public TrackInfo Context;

		public abstract bool IsActive
		{
			get;
		}

		public abstract void Update(float deltaTime);

		public bool TryRecordHit(AI_FightUnit target)
		{
			// With no hit list, or when the target's ModelRange is zero, repeat hits are always
			// allowed and nothing is recorded.
			if (this.GroupBigModels == null || target.ModelRange == 0)
			{
				return true;
			}
			if (this.GroupBigModels.Contains(target))
			{
				return false;
			}
			// Records the target, so this check also marks it as hit.
			this.GroupBigModels.Add(target);
			return true;
		}
	}
}
