using UnityEngine;
namespace MelneLor
{
	/// <summary>
	/// Fight counters (AI_Battlefield.FightStatistical).
	/// </summary>
	public class FightStatistical
	{
		public int MaxNpcEvent;

		/// <summary>
		/// NPC events deployed so far.
		/// </summary>
		public int CurrNpcEvent;

		private int defenderDeathCount;

		private int attackerDeathCount;

		private AI_Battlefield battlefield;
		/// <summary>
		/// Subscribes to soldier deaths for the battlefield's lifetime; nothing here unsubscribes.
		/// </summary>
		public FightStatistical(AI_Battlefield field)
		{
			this.battlefield = field;
			this.battlefield.Event.OnSoldiersDie += this.OnSoldiersDie;
		}
		public void OnSoldiersDie(AI_Soldier soldiers, AI_FightUnit detail)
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
		/// <summary>
		/// Soldiers the left side (attacker) has killed: the defender's dead.
		/// </summary>
		public int LeftKillSBNum
		{
			get
			{
				return this.defenderDeathCount;
			}
		}
		/// <summary>
		/// Soldiers the right side (defender) has killed: the attacker's dead.
		/// </summary>
		public int RightKillSBNum
		{
			get
			{
				return this.attackerDeathCount;
			}
		}
		public void ResetForNewWave()
		{
			// Clears only counters; the death event subscription stays in place.
			this.defenderDeathCount = (this.attackerDeathCount = 0);
			this.MaxNpcEvent = (this.CurrNpcEvent = 0);
		}
	}
}
