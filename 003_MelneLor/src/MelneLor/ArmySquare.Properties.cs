namespace MelneLor
{
	using System.Collections.Generic;

	/// <summary>
	/// Readable properties over the army square's fields, as AI_Battlefield, ArmyFunc and the scripts read them.
	/// </summary>
	public partial class ArmySquare
	{
		/// <summary>
		/// The hero set here belongs to this square from then on.
		/// </summary>
		public AI_Hero Commander
		{
			get { return this.Hero; }
			set
			{
				this.Hero = value;
				if (value != null)
				{
					value.OwnerArmySquare = this;
				}
			}
		}

		public List<AI_Soldier> Units => this.m_Soldiers;

		/// <summary>
		/// The front units, which look for enemies ahead.
		/// </summary>
		public HashSet<AI_FightUnit> attackSelectUnit => this.m_TargetList;

		public HashSet<AI_FightUnit> idleSelectUnit => this.m_DefendList;

		public ArmySquareInfo InfoInSF { get { return this.Soldier_OrigData; } set { this.Soldier_OrigData = value; } }

		/// <summary>
		/// The formation slot the square stands on.
		/// </summary>
		public int PositionID => this.Soldier_OrigData.fid;

		/// <summary>
		/// Whose clock a unit of the square ends on: at or below FightEnd, the square's own.
		/// </summary>
		public TimeStatus TimeColor;

		public bool IsAoeing;

		public SquareReadyState ReadyState;

		/// <summary>
		/// The army's data and the attributes it gives the square, before the soldiers are made
		/// (each soldier enters with the square's HP).
		/// </summary>
		public void InitArgs()
		{
			this.ME51C();
			this.CalcAttributes();
		}

		/// <summary>
		/// The attributes again, once the hero and the soldiers are in.
		/// </summary>
		public void InitInteractInfor() { this.CalcAttributes(); }

		/// <summary>
		/// Without a flag-bearer from the formation, the soldier nearest the commander carries the flag.
		/// </summary>
		public void PreAssignFlagHeroActor()
		{
			if (this.mFlagHeroActor == null && this.Hero != null && this.Hero.OwnerGrid != null)
			{
				this.AssignFlagHeroActor(this.Hero.OwnerGrid.X, this.Hero.OwnerGrid.Z);
			}
		}

		/// <summary>
		/// A square put on the field waits (state F9E15) for the charge (ArmyFunc.ChargeUnit).
		/// </summary>
		public void TrigPreSquare(float time) { this.ResetSquare(time); }

		public void SetDie(float time) { this.ResetSquare(time); }

		/// <summary>
		/// Frees the cells of the hero and the soldiers for the next wave.
		/// </summary>
		public void ClearUnitGrid()
		{
			if (this.Hero != null && this.Hero.OwnerGrid != null)
			{
				this.Hero.SetGridObj(null, true);
			}
			foreach (AI_Soldier soldier in this.m_Soldiers)
			{
				if (soldier.OwnerGrid != null)
				{
					soldier.SetGridObj(null, true);
				}
			}
		}
	}
}
