/*
 * Remembers which skill ids have been recorded and the smallest value seen so far. IsNewMinimum
 * both tests a value and stores it when lower, starting from 99999999.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace MelneLor
{
	public class SkillTriggerRecord
	{
		#region 

		int minValue=99999999;
		HashSet <int> recordedSkillIds			=PrivaLix.Create<HashSet  <int>>(new HashSet<int>());

		public SkillTriggerRecord()
		{
		}
		public void Record(Skill skill)
		{
			recordedSkillIds.Add(skill.id);	
		}
		public bool IsRecorded(Skill skill)
		{
			return recordedSkillIds.Contains( skill.id );	
		}

		public bool IsNewMinimum(int value)
		{
			if(	value<	minValue )
			{
				minValue=	value;
				return true;
			}
			return false;	
		}
	}
	#endregion
}
