using System.Collections.Generic;
using UnityEngine;
namespace MelneLor{
	/// <summary>
	/// Only passes changes on to the display. Each squad is pushed only when its live count differs
	/// from the last value sent.
	/// </summary>
	public class TCDDB {
		private int m_LastStatValue;
		public TCDDB() {
		}
		public void SendChanges(AI_Battlefield battlefield) {
			float tm = battlefield.TotalLostTime;
			List<ArmySquare> ls = battlefield.m_ArmySquareList;
			int n = ls.Count;
			for (int i = 0; i < n; i++) {
				ArmySquare lsItem = ls[i];
				int num = lsItem.InitUnitCount;
				if (lsItem.ShownSoldierCount != num) {
					lsItem.ShownSoldierCount = num;
					if (lsItem.OverheadPanel != null) {
						lsItem.OverheadPanel.AddSoldiersCountChange(tm, num);
					}
				}
			}
			// The statistic is also sent only on change. Reset sets the cache back to 0, so after the
			// reset any nonzero value is sent again.
			if (battlefield.FightStatistical.LeftKillSBNum != m_LastStatValue) {
				m_LastStatValue = battlefield.FightStatistical.LeftKillSBNum;
				battlefield.WorldActor.AddKillSBCountChange(tm, m_LastStatValue);
			}
		}
		public void Reset() {
			m_LastStatValue = 0;
		}
	}
}
