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
		public void M43667(Skill A_0)
		{
			F6917.Add(A_0.id);	
		}
		public bool M437B960(Skill A_0)
		{
			return F6917.Contains( A_0.id );	
		}

		/// <summary>
		/// Returns true only when the value is below every value seen before, and then keeps it as
		/// the new minimum.
		/// </summary>
		public bool M43844C5(int A_0)
		{
			if(	A_0<	FF47C )
			{
				FF47C=	A_0;
				return true;
			}
			return false;	
		}
	}
	#endregion
}
