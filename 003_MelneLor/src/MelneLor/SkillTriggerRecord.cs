using System;
using System.Collections.Generic;
using System.Linq;
namespace MelneLor
{
	public class SkillTriggerRecord
	{
		#region 

		int FF47C=99999999;
		HashSet <int> F6917			=PrivaLix.Create<HashSet  <int>>(new HashSet<int>());

		public SkillTriggerRecord()
		{
		}
		public void M43667(Skill skill)
		{
			F6917.Add(skill.id);	
		}
		public bool M437B960(Skill skill)
		{
			return F6917.Contains( skill.id );	
		}

		/// <summary>
		/// Returns true only when the value is below every value seen before, and then keeps it as
		/// the new minimum.
		/// </summary>
		public bool M43844C5(int value)
		{
			if(	value<	FF47C )
			{
				FF47C=	value;
				return true;
			}
			return false;	
		}
	}
	#endregion
}
