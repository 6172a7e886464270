using UnityEngine;
namespace MelneLor
{
	public class T569605
	{
		public int F2336503;

		public int F2346503;

		private int defenderDeathCount;

		private int attackerDeathCount;

		private AI_Battlefield battlefield;
		/// <summary>
		/// Subscribes to soldier deaths for the battlefield's lifetime; nothing here unsubscribes.
		/// </summary>
		public T569605(AI_Battlefield field)
		{
			this.battlefield = field;
			this.battlefield.Event.OnSoldiersDie += this.MD87B;
		}
		public void MD87B(AI_Soldier soldiers, AI_FightUnit detail)
		{
			if (soldiers.Flag == ArmyFlag.Attacker)
			{
				this.attackerDeathCount++;
				return;
			}
			this.defenderDeathCount++;
			// With BonusKillSB 10, bonus time is added on the 10th, 20th, 30th defender death;
			// zero or negative disables it and avoids modulo by zero.
			short bonusKillSB = this.battlefield.GetFightParameter().BonusKillSB;
			if (bonusKillSB > 0 && this.defenderDeathCount % bonusKillSB == 0)
			{
				float bonusTime = this.battlefield.GetFightParameter().BonusTime;
				this.battlefield.AddFightTime(bonusTime);
				this.battlefield.WorldActor.AddAddFightTime(this.battlefield.TotalLostTime, bonusKillSB, bonusTime);
			}
		}
		public int P109A
		{
			get
			{
				return this.defenderDeathCount;
			}
		}
		public int P103A
		{
			get
			{
				return this.attackerDeathCount;
			}
		}
		public void M121D87B()
		{
			// Clears only counters; the death event subscription stays in place.
			this.defenderDeathCount = (this.attackerDeathCount = 0);
			this.F2336503 = (this.F2346503 = 0);
		}
	}
}
