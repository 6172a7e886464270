/*
 * Models a battle formation made of an optional hero and a list of soldiers. It derives the
 * formation's combat stats from Args and level tables, spreads incoming damage over its soldiers,
 * and moves it through a join-state machine held in JoinState. In the early states, DoAI and MB516
 * move connected same-side formations forward one column at a time, as a block, while every cell
 * ahead is clear. MB50F then hands control to UnitsIterationNext, which runs the hero and soldier
 * AI themselves. ClearModulus rebuilds m_TargetList (the front units), which the advance, blocking
 * and contact checks read, and M406F, UpdateDisbandTime and EstimateContactTime set F559594, the
 * fight time at which block advancing stops.
 */
namespace MelneLor
{
	using System.Collections.Generic;
	using System;

	public partial class ArmySquare : AI_FightUnit
	{
		public float mrhpMod;

		/// <summary>
		/// Multiplies the soldiers' attributes (CalcAttributes).
		/// </summary>
		public float mvelerMod;

		/// <summary>
		/// Only a default: ME51C replaces it with the attacker or other-side wait time from
		/// SData_FightKeyValue, and WaitTime returns it.
		/// </summary>
		public float m_WaitTime = 0.2f;

		/// <summary>
		/// Set once from Args.Speed in ME51C; CalcAttributes does not recompute it, it only copies
		/// its current value into m_FinalSpeed.
		/// </summary>
		public FightAttr m_Speed = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.Speed));

		/// <summary>
		/// Base stat containers, filled by CalcAttributes; the combat code reads the m_Final*
		/// snapshots, not these objects directly.
		/// </summary>
		public FightAttr m_MaxHP = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.MaxQiXue));

		public FightAttr m_Wugong = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.WuGong));

		public FightAttr m_Nu = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.NuQi));

		public FightAttr m_Wufang = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.WuFang));

		public FightAttr m_Fafang = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.FaFang));

		public FightAttr m_Fagong = PrivaLix.Create<FightAttr>(new FightAttr(Attr_Type.FaFang));

		/// <summary>
		/// One object serves as NengliangHuifu, HPHuifu, Tipo, Wuli, Zhili and Tongshuai, so a
		/// change made through any of these properties shows in all of them.
		/// </summary>
		public RateAttr F95B4 = PrivaLix.Create<RateAttr>(new RateAttr());

		/// <summary>
		/// Its value is copied into m_FinalAddFYL, which both FangyuLv and FashuFangyulv add on top
		/// of their curves.
		/// </summary>
		public RateAttr m_AddFYL = PrivaLix.Create<RateAttr>(new RateAttr());

		/// <summary>
		/// CalcAttributes adds its AddV to the base value and multiplies by 1 + AddBFB when it
		/// builds m_FinalBishaGL.
		/// </summary>
		public RateAttr m_AddBSGL = PrivaLix.Create<RateAttr>(new RateAttr());

		public SkillTriggerRecord TriggerRecord = PrivaLix.Create<SkillTriggerRecord>(new SkillTriggerRecord());

		public List<DrawActorBase> FlagMounts = PrivaLix.Create<List<DrawActorBase>>(new List<DrawActorBase>());

		/// <summary>
		/// Loops in this class skip entries whose IsDead is true, rather than expecting dead
		/// soldiers to be removed.
		/// </summary>
		public List<AI_Soldier> m_Soldiers = PrivaLix.Create<List<AI_Soldier>>();

		/// <summary>
		/// Front units of this formation, rebuilt by ClearModulus; CheckAdvance, MB50B and
		/// EstimateContactTime read it.
		/// </summary>
		public HashSet<AI_FightUnit> m_TargetList = PrivaLix.Create<HashSet<AI_FightUnit>>();

		public HashSet<AI_FightUnit> m_DefendList = PrivaLix.Create<HashSet<AI_FightUnit>>();

		public int ShownSoldierCount = -1;

		public ArmySquareInfo Soldier_OrigData;

		public AI_Hero Hero;

		public DrawOverheadPanel OverheadPanel;

		/// <summary>
		/// Loaded in ME51C from the level table for MajestyLevel and from the global constants;
		/// they are the factor and constant of the two defense-rate curves.
		/// </summary>
		private float staminaConst;

		private float staminaFactor;

		private float spiritConst;

		private float spiritFactor;

		/// <summary>
		/// Snapshots taken by CalcAttributes, which the overridden Final* properties return, so a
		/// change to a FightAttr is not visible until CalcAttributes runs again (OnAttrChanged does
		/// this).
		/// </summary>
		public float m_FinalWugong;

		public float m_FinalFagong;

		public float m_FinalFafang;

		public float m_FinalNu;

		public float m_FinalWufang;

		public float m_FinalAddFYL;

		public float m_FinalAddBSGL;

		public float m_FinalSpeed;

		public float m_FinalMaxHP;

		/// <summary>
		/// Holds the rate scaled by 100 and truncated to an integer, as computed at the end of
		/// CalcAttributes.
		/// </summary>
		public int m_FinalBishaGL;

		/// <summary>
		/// Fight-time deadline for block advancing: CheckAdvance returns Stop once FightLostTime
		/// reaches it. The start value of 999999 leaves advancing open until EstimateContactTime or
		/// UpdateDisbandTime sets a real deadline.
		/// </summary>
		public float F559594 = 999999f;

		/// <summary>
		/// Nearest live soldier picked by AssignFlagHeroActor; when MB516 moves that soldier, it
		/// moves FlagActor along the same path.
		/// </summary>
		public AI_Soldier mFlagHeroActor;

		public SquareFlogEvInfo FlagActor;

		/// <summary>
		/// Backs Flag; Attacker selects the left-side formation, zhen type and majesty data, and
		/// any other value selects the right side.
		/// </summary>
		public ArmyFlag flag;

		public SquareJoinState JoinState;

		/// <summary>
		/// Paired with F4795D4: M9E59 sets both from the formation type, and commands change them
		/// one at a time, F4695F4 for the hero and F4795D4 for the soldiers. When both are true,
		/// MB516 only burns time and MB511 skips the charge sound.
		/// </summary>
		public bool F4695F4;

		public bool F4795D4;

		/// <summary>
		/// Live soldiers; each death lowers it.
		/// </summary>
		public int InitUnitCount;

		public ArmySquare F509636;

		public ArmyInfo Args;

		/// <summary>
		/// Null until ME51C creates it, yet DoAI and HurtCheck use it without a check, so ME51C has
		/// to run before either of them.
		/// </summary>
		public EffectBuffManager m_EffectBuffManager;

		private ActionRestriction actionHelper;

		/// <summary>
		/// Set by M4076 and reset to 0 by MB50F; IsReady compares it with the battlefield's total
		/// elapsed time.
		/// </summary>
		private float readyTime;

		/// <summary>
		/// Cached by M406F and read by UpdateDisbandTime, which sets both to null once the fronts
		/// are within the disband distance.
		/// </summary>
		private AI_FightUnit enemyFrontUnit;

		private AI_FightUnit ownFrontUnit;

		private DrawActorBase chargeSound;

		/// <summary>
		/// Scratch result of FindEnemyAhead, overwritten on every call; MB50B reads it right after
		/// each call.
		/// </summary>
		private AI_FightUnit blockingEnemy;

		/// <summary>
		/// Commands wait here until JoinState reaches F39E15; ApplyPendingCommands then runs them
		/// in order and clears the list.
		/// </summary>
		private List<CommandEvent> pendingCommands = PrivaLix.Create<List<CommandEvent>>();

		/// <summary>
		/// Sets OwnerArmySquare to this instance, so lookups that go from a unit to its formation
		/// also resolve when the unit is the formation itself. Stats and managers are set up later
		/// by ME51C and CalcAttributes.
		/// </summary>
		public ArmySquare(AI_Battlefield battlefield)
		{
			this.ownerBattlefield = battlefield;
			this.actionHelper = PrivaLix.Create<ActionRestriction>(new ActionRestriction(this));
			this.OwnerArmySquare = this;
		}

		public override short ModelRange => this.Args.ModelRange;

		public override int DataID => this.Args.ID;

		/// <summary>
		/// Loads the curve constants for this side's MajestyLevel, picks the wait time by side and
		/// refreshes the restriction flags. It reads flag and the battlefield's fight parameters,
		/// so both must be set before it is called.
		/// </summary>
		public void ME51C()
		{
			this.staminaFactor = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(this.MajestyLevel).NTiliBeishu;
			this.staminaConst = MonoEX.Singleton<SData_FightKeyValue>.Single.CTili;
			this.spiritFactor = MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(this.MajestyLevel).NJingshenBeishu;
			this.spiritConst = MonoEX.Singleton<SData_FightKeyValue>.Single.Cjingshen;
			this.m_Speed.SetV(this.Args.Speed);
			this.m_EffectBuffManager = PrivaLix.Create<EffectBuffManager>(new EffectBuffManager(this));
			this.m_WaitTime = ((this.Flag == ArmyFlag.Attacker) ? MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyWaitTime : MonoEX.Singleton<SData_FightKeyValue>.Single.OtherArmyWaitTime);
			this.M9E59();
		}

		/// <summary>
		/// Any flag value other than Attacker reads the right-side level.
		/// </summary>
		public short MajestyLevel 
		{
			get
			{
				FightParameter fightParameter = this.OwnerBattlefield.GetFightParameter();
				if (this.flag != ArmyFlag.Attacker)
				{
					return fightParameter.RightMajestyLevel;
				}
				return fightParameter.LeftMajestyLevel;
			}
		}

		/// <summary>
		/// Both restriction flags always get the same value here, from IsLeftSameWith applied to
		/// this side's zhen type; this undoes any earlier per-flag command.
		/// </summary>
		public void M9E59()
		{
			bool isFastCalculation = this.OwnerBattlefield.GetFightParameter().IsFastCalculation;
			this.F4795D4 = (this.F4695F4 = ArmySquare.IsLeftSameWith(isFastCalculation, (this.Flag == ArmyFlag.Attacker) ? this.OwnerBattlefield.LeftZhenType : this.OwnerBattlefield.RightZhenType));
		}

		public override float WaitTime => this.m_WaitTime;

		public float FangyuLv
        {
			get
			{
				// Saturating curve: it approaches staminaConst as m_FinalWufang grows. For example, a
				// constant of 10, a stat of 50 and a factor of 50 give 5, before m_FinalAddFYL is added.
				var fSudu = this.staminaConst * this.m_FinalWufang / (this.m_FinalWufang + this.staminaFactor);
				return fSudu + this.m_FinalAddFYL;
			}
		}

		public float FashuFangyulv
        {
			get
			{
				// Same curve as FangyuLv but with the spirit constants and m_FinalFafang; if the
				// stat and the factor are both 0, the float division yields NaN.
				var fSudu = this.spiritConst * this.m_FinalFafang / (this.m_FinalFafang + this.spiritFactor);
				return fSudu + this.m_FinalAddFYL;
			}
		}

		/// <summary>
		/// Zero damage returns at once. The first pass gives damage to fighting soldiers in list
		/// order and counts the live non-fighting ones as it goes. Counting stops at the break, but
		/// by then nothing is left to share.
		/// </summary>
		public void DistributeSoldierDamage(int soldierDamage, AI_FightUnit attacker)
		{
			if (soldierDamage == 0)
			{
				return;
			}
			int waitingCount = 0;
			foreach (AI_Soldier item in this.m_Soldiers)
			{
				if (item.IsDead)
				{
					continue;
				}
				if (item.State != HeroST.Fighting)
				{
					waitingCount++;
					continue;
				}
				// Damage is spread across fighting soldiers in list order, each taking at most its
				// current value from CurrHP.
				int damage = Math.Min(item.CurrHP, soldierDamage);
				soldierDamage -= damage;
				item.Lost_HP(damage, attacker, DieEffect.Putong, false, PiaoXueType.None, 0);
				if (soldierDamage <= 0)
				{
					break;
				}
			}
			// Whatever remains is split by integer division among the waiting count. Example: 100
			// damage on a list of two waiting soldiers followed by fighting soldiers with 30 and
			// 50 HP leaves 20, a share of 10; with 3 waiting the share would be 6 and the
			// remaining 2 would be dropped.
			if (waitingCount > 0)
			{
				int share = soldierDamage / waitingCount;
				if (share > 0)
				{
					foreach (AI_Soldier item2 in this.m_Soldiers)
					{
						item2.Lost_HP(share, attacker, DieEffect.Putong, true, PiaoXueType.None, 0);
					}
				}
			}
		}

		public override I_AAttr NengliangHuifu => this.F95B4;

		public override I_AAttr HPHuifu => this.F95B4;

		/// <summary>
		/// The hero's Tongshuai, truncated, feeds the stat formulas, or 100 when there is no hero.
		/// mvelerMod is a plain float field that defaults to 0, so it must be set first or five of
		/// the stats come out as 0.
		/// </summary>
		public void CalcAttributes()
		{
			var heroStat = this.Hero == null ? 100 : (int)this.Hero.Tongshuai.ToFloat();
			this.m_Wufang.SetV((int)(this.Args.CalculationWufang(this.Soldier_OrigData.soldiersLevel, heroStat) * mvelerMod));
			this.m_MaxHP.SetV((int)(this.Args.CalculationHP(this.Soldier_OrigData.soldiersLevel, heroStat) * mvelerMod));
			this.m_Wugong.SetV((int)(this.Args.CalculationWugong(this.Soldier_OrigData.soldiersLevel, heroStat) * mvelerMod));
			this.m_Fafang.SetV((int)(this.Args.CalculationFafang(this.Soldier_OrigData.soldiersLevel, heroStat) * mvelerMod));
			this.m_Fagong.SetV((int)(this.Args.CalculationFagong(this.Soldier_OrigData.soldiersLevel, heroStat) * mvelerMod));
			// Nu is the only stat here that mvelerMod does not scale.
			this.m_Nu.SetV(this.Args.CalculationNu(this.Soldier_OrigData.soldiersLevel, heroStat));
			this.m_FinalWugong = this.m_Wugong.ToFloat();
			this.m_FinalFagong = this.m_Fagong.ToFloat();
			this.m_FinalNu = this.m_Nu.ToFloat();
			this.m_FinalWufang = this.m_Wufang.ToFloat();
			this.m_FinalAddFYL = this.m_AddFYL.ToFloat();
			this.m_FinalAddBSGL = this.m_AddBSGL.ToFloat();
			this.m_FinalMaxHP = this.m_MaxHP.ToFloat();
			this.m_FinalSpeed = this.m_Speed.ToFloat();
			this.m_FinalFafang = this.m_Fafang.ToFloat();
			// The Cnu constant divided by the sum of m_FinalNu and the level value Nnu, with the
			// bonuses then applied and the result scaled by 100 to an integer. For example, 2 /
			// (10 + 10) = 0.1, which with zero bonuses gives 10.
			float value = MonoEX.Singleton<SData_FightKeyValue>.Single.Cnu / (this.m_FinalNu + MonoEX.Singleton<SData_FightKeyValueMath>.Single.Get(this.MajestyLevel).Nnu);
			// Example with a base of 0.25, AddV 0.25 and AddBFB 0.5: (0.25 + 0.25) * 1.5 * 100 =
			// 75.
			this.m_FinalBishaGL = (int)((value + this.m_AddBSGL.AddV) * (1f + this.m_AddBSGL.AddBFB) * 100f);
		}

		/// <summary>
		/// Picks the live soldier whose grid cell is nearest to (x, z). Ties keep the earlier
		/// soldier because the comparison is strict, and the result is null when no soldier is
		/// alive.
		/// </summary>
		public void AssignFlagHeroActor(float x, float z)
		{
			this.mFlagHeroActor = null;
			float nearest = 1E+08f;
			foreach (AI_Soldier item in this.m_Soldiers)
			{
				if (!item.IsDead)
				{
					float distance = AIExtension.Distance(item.OwnerGrid.X, item.OwnerGrid.Z, x, z);
					if (distance < nearest)
					{
						nearest = distance;
						this.mFlagHeroActor = item;
					}
				}
			}
		}

		public bool P8A22 => this.OwnerBattlefield.LeftZhenType != ZhenfaInfo.ZhenfaTypeEnum.Zhihui;

		/// <summary>
		/// True only when there is no live hero and the soldier list is empty; dead soldiers still
		/// in the list keep the formation alive.
		/// </summary>
		public override bool IsDead
		{
			get
			{
				if ((this.Hero == null || this.Hero.IsDead) && this.m_Soldiers.Count < 1)
				{
					return true;
				}
				return false;
			}
		}

		public override void OnAttrChanged()
		{
			this.CalcAttributes();
		}

		public override EffectBuffManager EffectBuffManage => this.m_EffectBuffManager;

		/// <summary>
		/// Schedules the actor's destruction on the world actor at the given time.
		/// </summary>
		public override void MountActor(float time, DrawActorBase actor)
		{
			this.ownerBattlefield.WorldActor.AddDestroyInstance(time, actor.ActorID);
		}

		protected override void OnDie(AI_FightUnit killer, float time)
		{
		}

		public override void Lost_HP(int damage, AI_FightUnit attacker, DieEffect dieEffect, bool option, PiaoXueType piaoXue, byte flyPower)
		{
		}

		public override void Add_HP(AI_FightUnit healer, int amount, bool option, bool countStats = true)
		{
		}

		protected override void PlayExplodedDieEffect(AI_FightUnit killer)
		{
		}

		protected override void PlayFlyDieEffect(AI_FightUnit killer, byte flyPower)
		{
		}

		protected override void PlayEscapeEffect(float time, float speed)
		{
		}

		public override AI_FightUnit FindEnemy(bool option)
		{
			return null;
		}

		public override AI_Battlefield OwnerBattlefield => this.ownerBattlefield;

		public override float FinalSpeed => this.m_FinalSpeed;

		public override int FinalMaxHP => (int)this.m_FinalMaxHP;

		public override int FinalBishaGL => this.m_FinalBishaGL;

		public override float FinalNu => this.m_FinalNu;

		public override void PlayHitAction(string action, float dirX, float dirZ)
		{
			throw PrivaLix.Create<Exception>();
		}

		public override Skill[] BishaSkills => throw PrivaLix.Create<Exception>();

		public override Skill[] SkillObjs => throw PrivaLix.Create<Exception>();

		public override string[] SkillAtks => throw PrivaLix.Create<Exception>();

		public override short[] SkillLevels => throw PrivaLix.Create<Exception>();

		public override short SuperSkillCountWeight => throw PrivaLix.Create<Exception>();

		public override int Level => 1;

		public override FightAttr Speed => this.m_Speed;

		public override FightAttr MaxHP => this.m_MaxHP;

		public override FightAttr Wugong => this.m_Wugong;

		public override FightAttr Fagong => this.m_Fagong;

		public override FightAttr Fafang => this.m_Fafang;

		public override FightAttr Nu => this.m_Nu;

		public override FightAttr Wufang => this.m_Wufang;

		public override RateAttr AddFYL => this.m_AddFYL;

		public override RateAttr AddBSGL => this.m_AddBSGL;

		public override I_AAttr Tipo => this.F95B4;

		public override I_AAttr Wuli => this.F95B4;

		public override I_AAttr Zhili => this.F95B4;

		public override I_AAttr Tongshuai => this.F95B4;

		public override Skill JinshenSkill => null;

		public override void SwapJinYuan(bool restore)
		{
		}

		public override ActionRestriction ActionsLimit => this.actionHelper;

		/// <summary>
		/// Advances the formation's buff timers and, only while the hero is alive, the hero's
		/// clock.
		/// </summary>
		public void HurtCheck(float time)
		{
			this.EffectBuffManage.UpdateTimers(time);
			if (this.Hero != null && !this.Hero.IsDead)
			{
				this.Hero.AddTime(time);
			}
		}

		/// <summary>
		/// Consistency check: each live soldier must be the unit recorded in its own grid cell,
		/// otherwise an exception reports the cell's column and row.
		/// </summary>
		public void CheckHeros()
		{
			foreach (var soldier in this.m_Soldiers)
			{
				if (!soldier.IsDead)
				{
					if (soldier.OwnerGrid.Unit == null || (object)soldier.OwnerGrid.Unit != soldier)
					{
						throw PrivaLix.Create<Exception>(new Exception(string.Format(" sb x {0},z{1}", soldier.OwnerGrid.Column, soldier.OwnerGrid.Row)));
					}
				}
			}
			if (this.Hero != null && (!this.Hero.IsDead || (object)this.Hero.OwnerGrid.Unit != this.Hero) && this.Hero.GetOwnerGrid().Unit == null)
			{
				throw PrivaLix.Create<Exception>(new Exception(string.Format(" hero x {0},z{1}", this.Hero.OwnerGrid.Column, this.Hero.OwnerGrid.Row)));
			}
		}

		/// <summary>
		/// Spends this formation's unused time. F9E15 and F29E15 simply burn it, F39E15 tries a
		/// block advance through MB516, F19E15 leaves the loop, and any other state returns without
		/// the final step. MB516 either uses up time or calls M29A9, which sets F19E15, so the loop
		/// ends.
		/// </summary>
		public override void DoAI()
		{
			this.EffectBuffManage.RemoveExpiredBuffs();
			while (this.HasNotUsedTime)
			{
				if (this.JoinState == SquareJoinState.F19E15)
				{
					break;
				}
				switch (this.JoinState)
				{
				case SquareJoinState.F9E15:
				case SquareJoinState.F29E15:
					this.ReduceAllTime();
					break;
				case SquareJoinState.F39E15:
					ArmySquare.MB516(this.OwnerBattlefield, this);
					break;
				default:
					return;
				}
			}
			// The state is set to F39E15 first because MB50F accepts a change to F49E15 only from
			// F39E15, F59E15 or F69E15.
			if (this.JoinState == SquareJoinState.F19E15)
			{
				this.JoinState = SquareJoinState.F39E15;
				this.MB50F(SquareJoinState.F49E15);
			}
		}

		/// <summary>
		/// Zhihui gives true only when fast calculation is off; Chongfeng and Zhandou give false;
		/// every other type gives true.
		/// </summary>
		public static bool IsLeftSameWith(bool isFastCalculation, ZhenfaInfo.ZhenfaTypeEnum zhenType)
		{
			if (zhenType == ZhenfaInfo.ZhenfaTypeEnum.Zhihui)
			{
				return !isFastCalculation;
			}
			return zhenType != ZhenfaInfo.ZhenfaTypeEnum.Chongfeng && zhenType != ZhenfaInfo.ZhenfaTypeEnum.Zhandou;
		}

		/// <summary>
		/// Relies on the enum order: states below F49E15 do nothing here. In F49E15 the formation
		/// burns its own time and both the hero and the soldiers act; F59E15 runs only the hero,
		/// and F69E15 runs only the soldiers.
		/// </summary>
		public void UnitsIterationNext()
		{
			if (this.JoinState < SquareJoinState.F49E15)
			{
				return;
			}
			if (this.JoinState == SquareJoinState.F49E15)
			{
				this.ReduceAllTime();
			}
			if (this.JoinState == SquareJoinState.F49E15 || this.JoinState == SquareJoinState.F59E15)
			{
				if (this.Hero != null && !this.Hero.IsDead)
				{
					this.Hero.DoAI();
				}
			}
			if (this.JoinState == SquareJoinState.F49E15 || this.JoinState == SquareJoinState.F69E15)
			{
				foreach (var soldier in this.m_Soldiers)
				{
					if (!soldier.IsDead)
					{
						soldier.DoAI();
					}
				}
			}
		}

		/// <summary>
		/// Falls back to F19E15 from F39E15, F59E15 or F69E15; any other state is left as it is.
		/// </summary>
		public void M29A9()
		{
			if (this.JoinState != SquareJoinState.F39E15 && this.JoinState != SquareJoinState.F59E15 && this.JoinState != SquareJoinState.F69E15)
			{
				return;
			}
			this.JoinState = SquareJoinState.F19E15;
		}

		/// <summary>
		/// Changes to the requested join state. Asking for the hero half (F59E15) while the
		/// soldiers already joined (F69E15), or the reverse, becomes the full state F49E15.
		/// Requests from states the switch rejects change nothing, and targets the switch does not
		/// list pass through unchecked.
		/// </summary>
		public void MB50F(SquareJoinState state)
		{
			switch (state)
			{
			case SquareJoinState.F59E15:
				if (this.JoinState != SquareJoinState.F39E15 && this.JoinState != SquareJoinState.F69E15)
				{
					return;
				}
				if (this.JoinState == SquareJoinState.F69E15)
				{
					state = SquareJoinState.F49E15;
				}
				break;
			case SquareJoinState.F69E15:
				if (this.JoinState != SquareJoinState.F39E15 && this.JoinState != SquareJoinState.F59E15)
				{
					return;
				}
				if (this.JoinState == SquareJoinState.F59E15)
				{
					state = SquareJoinState.F49E15;
				}
				break;
			case SquareJoinState.F49E15:
				if (this.JoinState != SquareJoinState.F39E15 && this.JoinState != SquareJoinState.F59E15 && this.JoinState != SquareJoinState.F69E15)
				{
					return;
				}
				break;
			}
			this.MB510();
			// Both flags compare against the old JoinState, so they are computed before it is
			// overwritten. Example: from F69E15, a request for F59E15 becomes F49E15 with
			// soldiersJoin false, because the soldiers are already in, and heroJoins true.
			bool soldiersJoin = (state == SquareJoinState.F69E15 || state == SquareJoinState.F49E15) && this.JoinState != SquareJoinState.F69E15;
			bool heroJoins = (state == SquareJoinState.F59E15 || state == SquareJoinState.F49E15) && this.JoinState != SquareJoinState.F59E15;
			if (soldiersJoin)
			{
				foreach (var soldier in this.m_Soldiers)
				{
					if (!soldier.IsDead)
					{
						soldier.OnJoin(this.OwnerBattlefield, this.OwnerBattlefield.TotalLostTime);
					}
				}
			}
			if (state == SquareJoinState.F49E15)
			{
				// Entering the combined state clears the ready delay, so IsReady reports this
				// formation as ready at once.
				this.readyTime = 0f;
			}
			this.JoinState = state;
			if (heroJoins && this.Hero != null)
			{
				// The hero's clock is reset to the formation's CurrTime, so it starts acting from
				// where the block movement left off.
				this.Hero.ResetTime(this.CurrTime);
				this.Hero.State = HeroST.Moveing;
				if (this.F4695F4)
				{
					this.Hero.Wait(0.1f);
				}
			}
		}

		/// <summary>
		/// Schedules the charge sound's destruction at the current total time and drops the
		/// reference, so a later MB50A(true) creates a new one.
		/// </summary>
		public void MB510()
		{
			if (this.chargeSound != null)
			{
				this.OwnerBattlefield.WorldActor.AddDestroyInstance(this.OwnerBattlefield.TotalLostTime, this.chargeSound.ActorID);
				this.chargeSound = null;
			}
		}

		/// <summary>
		/// Enters F39E15 and starts the charge sound unless both restriction flags are set. It then
		/// flushes commands that were queued while the state was still too early.
		/// </summary>
		public void MB511(float time)
		{
			this.JoinState = SquareJoinState.F39E15;
			if (!this.F4695F4 || !this.F4795D4)
			{
				this.MB50A(true, time);
			}
			this.ApplyPendingCommands();
		}

		/// <summary>
		/// Acts only in F39E15. With play, it creates the sound once, which needs a positive effect
		/// id and a hero, and re-enables an existing sound on later calls. Without play, it
		/// disables the sound but keeps it.
		/// </summary>
		public void MB50A(bool play, float time)
		{
			if (this.JoinState != SquareJoinState.F39E15)
			{
				return;
			}
			if (play)
			{
				if (this.chargeSound == null)
				{
					int pFEA = this.PFEA7;
					if (pFEA > 0 && this.Hero != null)
					{
						AudioFxInfo audio = MonoEX.Singleton<SData_AudioFx>.Single.Get(pFEA);
						this.chargeSound = AudioFxHelper.CreateAtPosition(time, audio, this.ownerBattlefield, 0f, 0f, 0f, (this.flag == ArmyFlag.Attacker) ? 1 : -1, 0f, false);
						// The parent link is scheduled a moment after creation so that it follows
						// the creation.
						this.chargeSound.AddSetParent(time + 0.001f, this.Hero.ID);
					}
				}
				else
				{
					this.OwnerBattlefield.WorldActor.AddEnableInstance(time, this.chargeSound.ActorID, 0f, 0f, 0f);
				}
			}
			else if (this.chargeSound != null)
			{
				this.OwnerBattlefield.WorldActor.AddDisableInstance(time, this.chargeSound.ActorID);
			}
		}

		/// <summary>
		/// Chooses the charge effect id by formation slot and soldier type; fid is used as a
		/// 1-based index. Types other than Dao, Qiang and Qi give -1, which MB50A treats as no
		/// sound.
		/// </summary>
		public int PFEA7
		{
			get
			{
				int result = -1;
				ZhenfaInfo zhenfaInfo = (this.flag == ArmyFlag.Attacker) ? this.ownerBattlefield.LeftZhenfa : this.ownerBattlefield.RightZhenfa;
				ZhenfaInfo.chargeFx chargeFx = zhenfaInfo.ZhenweiChargeFx[this.Soldier_OrigData.fid - 1];
				switch (this.Args.Type)
				{
				case SoldierType.Dao:
					result = chargeFx.Dao;
					break;
				case SoldierType.Qiang:
					result = chargeFx.Qiang;
					break;
				case SoldierType.Qi:
					result = chargeFx.Qi;
					break;
				}
				return result;
			}
		}

		/// <summary>
		/// Works only in F39E15. It runs the hero AI, then looks for a live enemy within attack
		/// range ahead of any front unit or the hero. A block, a Zhandou formation or a ZhangAi
		/// square falls back to F19E15, which the next DoAI turns into F49E15.
		/// </summary>
		public void MB50B()
		{
			if (this.JoinState != SquareJoinState.F39E15) 
			{
				return;
			}
			if (this.Hero != null && !this.Hero.IsDead)
			{
				this.Hero.DoAI();
			}
			bool blocked = false;
			ArmyFlag enemyFlag = AIExtension.GetOpponentFlag(this.flag);
			// The scan stops at the first live front unit that has an enemy within its range.
			foreach (var unit in this.m_TargetList) {
				this.FindEnemyAhead(unit, enemyFlag);
				if (!unit.IsDead && this.blockingEnemy != null)
				{
					blocked = true;
					break;
				}
			}
			// The hero is scanned even if a front unit already blocked; that scan only overwrites
			// blockingEnemy and cannot clear blocked.
			if (this.Hero != null)
			{
				this.FindEnemyAhead(this.Hero, enemyFlag);
				if (!blocked && !this.Hero.IsDead && this.blockingEnemy != null)
				{
					blocked = true;
				}
			}
			if (blocked)
			{
				this.M29A9();
				return;
			}
			ZhenfaInfo.ZhenfaTypeEnum zhenfaTypeEnum = (this.flag == ArmyFlag.Attacker) ? this.ownerBattlefield.LeftZhenType : this.ownerBattlefield.RightZhenType;
			if (zhenfaTypeEnum == ZhenfaInfo.ZhenfaTypeEnum.Zhandou || this.Args.Type == SoldierType.ZhangAi)
			{
				this.M29A9();
				return;
			}
		}

		/// <summary>
		/// Refreshes F559594 first, so the deadline test below uses the current estimate. An
		/// attacker in a Fang formation, or a deadline already reached, stops at once. Otherwise it
		/// checks the cells one and two columns ahead of every front unit, returning the first
		/// result that is not Continue, and Clear when all pass.
		/// </summary>
		private static ArmySquare.AdvanceResult CheckAdvance(AI_Battlefield battlefield, GridMap gridMap, short step, ArmySquare square, HashSet<ArmySquare> moving, HashSet<ArmySquare> pending)
		{
			square.UpdateDisbandTime();
			if ((square.flag == ArmyFlag.Attacker && battlefield.LeftZhenType == ZhenfaInfo.ZhenfaTypeEnum.Fang) || square.OwnerBattlefield.FightLostTime >= square.F559594)
			{
				return ArmySquare.AdvanceResult.Stop;
			}
			foreach (var unit in square.m_TargetList)
			{
				FightGrid cell = unit.OwnerGrid;
				FightGrid target = gridMap.GetCell((int)(cell.Column + step), (int)cell.Row);
				ArmySquare.AdvanceResult result = ArmySquare.CheckCell(square, target, moving, pending);
				if (result != ArmySquare.AdvanceResult.Continue)
				{
					return result;
				}
				target = gridMap.GetCell((int)(cell.Column + step + step), (int)cell.Row);
				result = ArmySquare.CheckCell(square, target, moving, pending);
				if (result != ArmySquare.AdvanceResult.Continue)
				{
					return result;
				}
			}
			if (square.Hero != null)
			{
				short modelRange = square.Hero.ModelRange;
				// A large-model hero that is also a front unit additionally checks guide offsets
				// around its current and next cells. The table is keyed by model range, row parity
				// and a direction value (8 when stepping toward lower columns, 5 otherwise).
				if (square.m_TargetList.Contains(square.Hero) && modelRange > 0)
				{
					FightGrid heroCell = square.Hero.OwnerGrid;
					foreach (DamoxingYindaoInfo.Offset offset in MonoEX.Singleton<SData_DamoxingYindao>.Single.GetMoveGuideOffset(modelRange, (1 - heroCell.Row % 2), (step < 0) ? 8 : 5))
					{
						FightGrid target = gridMap.GetCell((int)(heroCell.Column + offset.offsetX), (int)(heroCell.Row + offset.offsetZ));
						ArmySquare.AdvanceResult result = ArmySquare.CheckCell(square, target, moving, pending);
						if (result != ArmySquare.AdvanceResult.Continue)
						{
							return result;
						}
					}
					FightGrid nextCell = gridMap.GetCell((int)(heroCell.Column + step), (int)heroCell.Row);
					foreach (DamoxingYindaoInfo.Offset offset in MonoEX.Singleton<SData_DamoxingYindao>.Single.GetMoveGuideOffset(modelRange, (1 - nextCell.Row % 2), (step < 0) ? 8 : 5))
					{
						FightGrid target = gridMap.GetCell((int)(nextCell.Column + offset.offsetX), (int)(nextCell.Row + offset.offsetZ));
						ArmySquare.AdvanceResult result = ArmySquare.CheckCell(square, target, moving, pending);
						if (result != ArmySquare.AdvanceResult.Continue)
						{
							return result;
						}
					}
				}
			}
			return ArmySquare.AdvanceResult.Clear;
		}

		/// <summary>
		/// Off-map cells and cells holding an enemy or a dead unit stop the advance. Empty cells
		/// pass. A same-side formation already moving or queued passes. Any other same-side
		/// formation must be in F39E15 (else Stop) and ready (else Wait); it is then queued into
		/// pending, so it must pass its own check and moves with the group.
		/// </summary>
		private static ArmySquare.AdvanceResult CheckCell(ArmySquare advancing, FightGrid target, HashSet<ArmySquare> moving, HashSet<ArmySquare> pending)
		{
			if (target == null)
			{
				return ArmySquare.AdvanceResult.Stop;
			}
			if (!target.IsOccupied)
			{
				return ArmySquare.AdvanceResult.Continue;
			}
			if (target.Unit.Flag != advancing.flag)
			{
				return ArmySquare.AdvanceResult.Stop;
			}
			if (target.Unit.IsDead)
			{
				return ArmySquare.AdvanceResult.Stop;
			}
			ArmySquare square = target.Unit.OwnerArmySquare;
			if (moving.Contains(square) || pending.Contains(square))
			{
				return ArmySquare.AdvanceResult.Continue;
			}
			if (square.JoinState != SquareJoinState.F39E15)
			{
				return ArmySquare.AdvanceResult.Stop;
			}
			if (!square.IsReady)
			{
				return ArmySquare.AdvanceResult.Wait;
			}
			pending.Add(square);
			return AdvanceResult.Continue;
		}

		/// <summary>
		/// Continue means the checked cell allows the advance so far; Clear means a whole formation
		/// passed every check.
		/// </summary>
		private enum AdvanceResult
		{
			Clear,
			Wait,
			Stop,
			Continue
		}

		/// <summary>
		/// Moves at the slower of the formation and its hero; without a hero, the formation speed
		/// alone.
		/// </summary>
		public float PFEB0 => Math.Min(this.Hero == null ? 999999f : this.Hero.FinalSpeed, this.FinalSpeed);

		/// <summary>
		/// Gathers, breadth-first, this formation and every same-side formation standing in its
		/// way. Each round moves the queued formations into moving and checks them. Any Stop aborts
		/// and sends only this formation to F19E15. A Wait clears canMove, yet rounds go on while
		/// formations are queued, so a later Stop can still abort.
		/// </summary>
		public static void MB516(AI_Battlefield battlefield, ArmySquare armySquare)
		{
			if (armySquare.F4695F4 && armySquare.F4795D4)
			{
				armySquare.ReduceAllTime();
				return;
			}
			short step = (short)((armySquare.Flag == ArmyFlag.Attacker) ? 1 : -1);
			GridMap gridMap = battlefield.GridMap;
			bool canMove = true;
			HashSet<ArmySquare> moving = PrivaLix.Create<HashSet<ArmySquare>>(new HashSet<ArmySquare>());
			HashSet<ArmySquare> pending = PrivaLix.Create<HashSet<ArmySquare>>(new HashSet<ArmySquare>());
			pending.Add(armySquare);
			do
			{
				HashSet<ArmySquare> checking = pending;
				pending = PrivaLix.Create<HashSet<ArmySquare>>(new HashSet<ArmySquare>());
				foreach (var square in checking)
				{
					moving.Add(square);
				}
				foreach (var square in checking)
				{
					ArmySquare.AdvanceResult result = ArmySquare.CheckAdvance(battlefield, gridMap, step, square, moving, pending);
					if (result == ArmySquare.AdvanceResult.Stop)
					{
						armySquare.M29A9();
						return;
					}
					if (result != ArmySquare.AdvanceResult.Clear)
					{
						canMove = false;
						break;
					}
				}
			}
			while (pending.Count > 0);
			if (canMove)
			{
				float moveSpeed = 99999f;
				// With a Chongfeng formation on this side, the group moves at its own slowest
				// member's speed. Otherwise it uses the slowest formation on the whole side, so
				// that side advances in step. Speeds are multiplied by ColumnSpacing.
				if ((armySquare.Flag == ArmyFlag.Attacker && battlefield.LeftZhenType == ZhenfaInfo.ZhenfaTypeEnum.Chongfeng) || (armySquare.Flag == ArmyFlag.Defender && battlefield.RightZhenType == ZhenfaInfo.ZhenfaTypeEnum.Chongfeng))
				{
					foreach (var square in moving)
					{
						float speed = square.PFEB0 * BaseMap.ColumnSpacing;
						if (speed < moveSpeed)
						{
							moveSpeed = speed;
						}
					}
				}
				else
				{
					List<ArmySquare> armySquareList = battlefield.m_ArmySquareList;
					int count = armySquareList.Count;
					for (int i = 0; i < count; i++)
					{
						var square = armySquareList[i];
						if (square.flag == armySquare.Flag)
						{
							float speed = square.PFEB0 * BaseMap.ColumnSpacing;
							if (speed < moveSpeed)
							{
								moveSpeed = speed;
							}
						}
					}
				}
				// Every moving unit is lifted off the grid before any is placed, so a unit
				// entering a cell still held by a group member that has not moved yet neither
				// overwrites that member nor is later cleared by it.
				foreach (var square in moving)
				{
					if (square.Hero != null && !square.Hero.IsDead)
					{
						square.Hero.SetGridObjFast(null);
					}
					foreach (var soldier in square.m_Soldiers)
					{
						if (!soldier.IsDead)
						{
							soldier.SetGridObjFast(null);
						}
					}
				}
				float moveTime = 0f;
				float sideOffset = AIExtension.GetPositionMidLine(armySquare.Flag);
				foreach (var square in moving)
				{
					if (square.Hero != null && !square.Hero.IsDead)
					{
						// Units flagged with IndentPos are drawn shifted by the side offset. The
						// grid target itself is unaffected.
						float heroOffset = square.Hero.IndentPos ? sideOffset : 0f;
						FightGrid cell = square.Hero.OwnerGrid;
						float oldPosX = cell.X + heroOffset;
						float oldPosY = cell.Z;
						FightGrid target = gridMap.GetCell((int)(cell.Column + step), (int)cell.Row);
						moveTime = square.Hero.Shape.TimeNeededToMove(square.CurrTime, oldPosX, oldPosY, target.X + heroOffset, oldPosY, moveSpeed, out square.Hero.DirX, out square.Hero.DirZ);
						// The overhead panel follows the hero's path, and the formation's own DirX
						// and DirZ come from this call.
						square.OverheadPanel.AddMoveTo(square.CurrTime, oldPosX, oldPosY, target.X + heroOffset, oldPosY, moveSpeed, out square.DirX, out square.DirZ);
						square.Hero.SetOwnerGrid(target, square.CurrTime, moveTime);
						square.Hero.SetGridObjFast(square.Hero);
					}
					foreach (var soldier in square.m_Soldiers)
					{
						if (!soldier.IsDead)
						{
							FightGrid cell = soldier.OwnerGrid;
							FightGrid target = gridMap.GetCell((int)(cell.Column + step), (int)cell.Row);
							float oldPosX = cell.X;
							float oldPosY = cell.Z;
							float soldierOffset = soldier.IndentPos ? sideOffset : 0f;
							moveTime = soldier.Shape.TimeNeededToMove(square.CurrTime, oldPosX + soldierOffset, oldPosY, target.X + soldierOffset, oldPosY, moveSpeed, out soldier.DirX, out soldier.DirZ);
							if (square.mFlagHeroActor == soldier)
							{
								float ignored;
								square.FlagActor.AddMoveTo(square.CurrTime, oldPosX + soldierOffset, oldPosY, target.X + soldierOffset, oldPosY, moveSpeed, out ignored, out ignored);
							}
							soldier.SetOwnerGrid(target, square.CurrTime, moveTime);
							soldier.SetGridObjFast(soldier);
						}
					}
					// A zero move time burns all remaining time; otherwise the formation's clock
					// advances by the time the move takes.
					if (moveTime == 0f)
					{
						square.ReduceAllTime();
					}
					else
					{
						square.ReduceTime(moveTime);
					}
				}
				return;
			}
			// Blocked by a Wait: soldiers are scheduled to wait, the hero stops moving forward,
			// and each formation in the group burns its remaining time.
			foreach (var square in moving)
			{
				foreach (var soldier in square.m_Soldiers)
				{
					if (!soldier.IsDead)
					{
						soldier.Shape.fxWorldActor.AddWait(square.CurrTime);
					}
				}
				if (square.Hero != null)
				{
					square.Hero.Shape.StopGoForward(square.CurrTime);
				}
				square.ReduceAllTime();
			}
		}

		/// <summary>
		/// Returns the formation to F9E15, takes its units off the grid, clears their targets and
		/// removes the buffs of both the hero and the formation. M9E59 restores the restriction
		/// flags from the formation type, discarding any command overrides.
		/// </summary>
		public void ResetSquare(float time)
		{
			this.blockingEnemy = null;
			this.JoinState = SquareJoinState.F9E15;
			foreach (var soldier in this.m_Soldiers)
			{
				soldier.Enemy = null;
				soldier.SetGridObj(null, true);
			}
			if (this.Hero != null)
			{
				this.Hero.Enemy = null;
				this.Hero.SetGridObj(null, true);
				this.Hero.EffectBuffManage.RemoveAllBuffs(time);
				this.Hero.RemoveStageEquips();
			}
			this.M9E59();
			this.EffectBuffManage.RemoveAllBuffs(time);
		}

		/// <summary>
		/// Scans up to AtkRange cells forward in the unit's row, toward higher columns for the
		/// attacker and lower columns otherwise, and keeps the first live enemy. A range of 0 or
		/// less finds nothing.
		/// </summary>
		private void FindEnemyAhead(AI_FightUnit unit, ArmyFlag enemyFlag)
		{
			this.blockingEnemy = null;
			FightGrid cell = unit.OwnerGrid;
			int x = (int)cell.Column;
			int z = (int)cell.Row;
			GridMap gridMap = this.OwnerBattlefield.GridMap;
			int range = unit.AtkRange;
			if (this.flag == ArmyFlag.Attacker)
			{
				for (int i = 1; i <= range; i++)
				{
					FightGrid target = gridMap.GetCell(x + i, z);
					if (target != null && target.IsOccupied && target.Unit.Flag == enemyFlag && !target.Unit.IsDead)
					{
						this.blockingEnemy = target.Unit;
						break;
					}
				}
				return;
			}
			for (int i = 1; i <= range; i++)
			{
				FightGrid target = gridMap.GetCell(x - i, z);
				if (target != null && target.IsOccupied && target.Unit.Flag == enemyFlag && !target.Unit.IsDead)
				{
					this.blockingEnemy = target.Unit;
					break;
				}
			}
		}

		/// <summary>
		/// Groups live units by row and then by column; a unit is a front unit when this formation
		/// has no unit in the next column forward in the same row. Example: an attacker row with
		/// columns 3, 4 and 5 adds only 5; columns 3 and 5 add both.
		/// </summary>
		public void ClearModulus()
		{
			this.m_TargetList.Clear();
			Dictionary<int, Dictionary<int, AI_FightUnit>> rows = PrivaLix.Create<Dictionary<int, Dictionary<int, AI_FightUnit>>>(new Dictionary<int, Dictionary<int, AI_FightUnit>>());
			foreach (var soldier in this.m_Soldiers)
			{
				this.AddToRows(soldier, rows);
			}
			if (this.Hero != null)
			{
				this.AddToRows(this.Hero, rows);
			}
			int forward = (this.flag == ArmyFlag.Attacker) ? 1 : -1;
			foreach (KeyValuePair<int, Dictionary<int, AI_FightUnit>> row in rows)
			{
				Dictionary<int, AI_FightUnit> value = row.Value;
				foreach (KeyValuePair<int, AI_FightUnit> entry in value)
				{
					if (!value.ContainsKey(entry.Key + forward))
					{
						this.m_TargetList.Add(entry.Value);
					}
				}
			}
		}

		private void AddToRows(AI_FightUnit unit, Dictionary<int, Dictionary<int, AI_FightUnit>> rows)
		{
			if (unit.IsDead)
			{
				return;
			}
			FightGrid cell = unit.OwnerGrid;
			if (!rows.ContainsKey(cell.Row))
			{
				rows.Add(cell.Row, PrivaLix.Create<Dictionary<int, AI_FightUnit>>(new Dictionary<int, AI_FightUnit>()));
			}
			// Dictionary.Add throws ArgumentException if two live units share one row and column.
			rows[cell.Row].Add(cell.Column, unit);
		}

		public override int JinshenSkillID => -1;

		public override void HitMe(AI_FightUnit attacker)
		{
		}

		protected override void PlayCommonDieEffect(AI_FightUnit killer)
		{
		}

		public override void Wait(float seconds)
		{
		}

		public override ArmyFlag Flag => this.flag;

		public override UnitType UnitType => UnitType.Square;

		public override int AtkRange => throw PrivaLix.Create<Exception>(new Exception());

		public override int ID => this.Soldier_OrigData.fid;

		/// <summary>
		/// Only in F39E15. When the formation's clock is behind time, its live soldiers are
		/// scheduled to wait and the clock moves up to time. readyTime then keeps IsReady false
		/// until the total elapsed time passes it.
		/// </summary>
		public void M4076(float time)
		{
			if (this.JoinState != SquareJoinState.F39E15)
			{
				return;
			}
			if (this.CurrTime < time)
			{
				foreach (var soldier in this.m_Soldiers)
				{
					if (!soldier.IsDead)
					{
						soldier.Shape.fxWorldActor.AddWait(this.CurrTime);
					}
				}
				this.ReduceTime((float)(time - this.CurrTime));
			}
			this.readyTime = time;
		}

		public bool IsReady => this.readyTime < this.ownerBattlefield.TotalLostTime;

		/// <summary>
		/// When EstimateContactTime finds a same-row enemy, it has already set the deadline.
		/// Otherwise the method caches the enemy side's front unit and its own furthest-forward
		/// unit: the highest column for the attacker, the lowest otherwise. Ties keep the first
		/// unit found, and the hero replaces it only when strictly further forward.
		/// </summary>
		public void M406F()
		{
			if (this.EstimateContactTime())
			{
				return;
			}
			if (this.flag == ArmyFlag.Attacker)
			{
				this.enemyFrontUnit = this.OwnerBattlefield.m_BehindInfo.RightFrontUnit;
				int frontX = 0;
				foreach (var soldier in this.m_Soldiers)
				{
					byte x = soldier.OwnerGrid.Column;
					if ((int)x > frontX)
					{
						frontX = (int)x;
						this.ownFrontUnit = soldier;
					}
				}
				if (this.Hero != null)
				{
					byte x = this.Hero.OwnerGrid.Column;
					if ((int)x > frontX)
					{
						frontX = (int)x;
						this.ownFrontUnit = this.Hero;
					}
				}
			}
			else
			{
				this.enemyFrontUnit = this.OwnerBattlefield.m_BehindInfo.LeftFrontUnit;
				int frontX = 99999;
				foreach (var soldier in this.m_Soldiers)
				{
					byte x = soldier.OwnerGrid.Column;
					if ((int)x < frontX)
					{
						frontX = (int)x;
						this.ownFrontUnit = soldier;
					}
				}
				if (this.Hero != null)
				{
					byte x = this.Hero.OwnerGrid.Column;
					if ((int)x < frontX)
					{
						frontX = (int)x;
						this.ownFrontUnit = this.Hero;
					}
				}
			}
		}

		/// <summary>
		/// Needs both cached front units. Within JiesanJvli columns, the deadline becomes now +
		/// JiesanYanchi and the cache is dropped, so later calls keep that deadline. Otherwise it
		/// is now + distance / combined speed + JiesanYanchi; for example 10 columns at speeds 2
		/// and 3 give 2 plus the delay.
		/// </summary>
		private void UpdateDisbandTime()
		{
			if (this.ownFrontUnit == null || this.ownFrontUnit.IsDead)
			{
				return;
			}
			AI_FightUnit enemyFront = this.enemyFrontUnit;
			if (enemyFront == null)
			{
				return;
			}
			int distance = Math.Abs(this.ownFrontUnit.OwnerGrid.Column - enemyFront.OwnerGrid.Column);
			if (distance <= MonoEX.Singleton<SData_FightKeyValue>.Single.JiesanJvli)
			{
				this.F559594 = this.OwnerBattlefield.FightLostTime + MonoEX.Singleton<SData_FightKeyValue>.Single.JiesanYanchi;
				this.enemyFrontUnit = null;
				this.ownFrontUnit = null;
				return;
			}
			this.F559594 = this.OwnerBattlefield.FightLostTime + (float)distance / (enemyFront.OwnerArmySquare.PFEB0 + this.PFEB0) + MonoEX.Singleton<SData_FightKeyValue>.Single.JiesanYanchi;
		}

		/// <summary>
		/// Queues the command and tries to apply it; before F39E15 it stays queued until MB511
		/// flushes it.
		/// </summary>
		public void M4071(CommandEvent commandEvent)
		{
			this.pendingCommands.Add(commandEvent);
			this.ApplyPendingCommands();
		}

		private void ApplyPendingCommands()
		{
			if (this.JoinState < SquareJoinState.F39E15)
			{
				return;
			}
			// Commands apply in order, so a later flag change in the same batch overrides an
			// earlier one. Each hero or soldier restrict or release first moves F39E15 to F49E15.
			// ReleaseAll and RestrictAll only switch the charge sound, which acts only in F39E15,
			// and set both flags.
			for (int i = 0; i < this.pendingCommands.Count; i++)
			{
				CommandEvent command = this.pendingCommands[i];
				switch (command.Command)
				{
				case CommandEvent.CommandType.RestrictHero:
					if (this.JoinState == SquareJoinState.F39E15)
					{
						this.MB50F(SquareJoinState.F49E15);
					}
					this.F4695F4 = true;
					if (this.Hero != null && !this.Hero.IsDead)
					{
						this.Hero.Shape.StopGoForward(this.Hero.CurrTime);
					}
					break;
				case CommandEvent.CommandType.RestrictSoldier:
				{
					if (this.JoinState == SquareJoinState.F39E15)
					{
						this.MB50F(SquareJoinState.F49E15);
					}
					this.F4795D4 = true;
					int count = this.m_Soldiers.Count;
					for (int j = 0; j < count; j++)
					{
						var soldier = this.m_Soldiers[j];
						if (!soldier.IsDead)
						{
							soldier.Shape.StopGoForward(soldier.CurrTime);
						}
					}
					break;
				}
				case CommandEvent.CommandType.ReleaseHero:
					if (this.JoinState == SquareJoinState.F39E15)
					{
						this.MB50F(SquareJoinState.F49E15);
					}
					this.F4695F4 = false;
					break;
				case CommandEvent.CommandType.ReleaseSoldier:
					if (this.JoinState == SquareJoinState.F39E15)
					{
						this.MB50F(SquareJoinState.F49E15);
					}
					this.F4795D4 = false;
					break;
				case CommandEvent.CommandType.ReleaseAll:
					this.MB50A(true, this.OwnerBattlefield.TotalLostTime);
					this.F4695F4 = false;
					this.F4795D4 = false;
					break;
				case CommandEvent.CommandType.RestrictAll:
				{
					this.MB50A(false, this.OwnerBattlefield.TotalLostTime);
					this.F4795D4 = true;
					this.F4695F4 = true;
					int count = this.m_Soldiers.Count;
					for (int j = 0; j < count; j++)
					{
						var soldier = this.m_Soldiers[j];
						if (!soldier.IsDead)
						{
							// In F39E15 the stop uses the formation's clock, since the units move
							// with it; in other states each unit uses its own clock.
							soldier.Shape.StopGoForward((this.JoinState == SquareJoinState.F39E15) ? this.CurrTime : soldier.CurrTime);
						}
					}
					if (this.Hero != null && !this.Hero.IsDead)
					{
						this.Hero.Shape.StopGoForward((this.JoinState == SquareJoinState.F39E15) ? this.CurrTime : this.Hero.CurrTime);
					}
					break;
				}
				}
			}
			this.pendingCommands.Clear();
		}

		/// <summary>
		/// Takes the slowest attacker and defender formation speeds over the battlefield, and the
		/// smallest same-row column gap between this formation's front units and any opposing
		/// formation's front units. Example: a gap of 12 at speeds 1.5 and 2.5 gives a contact time
		/// of 3. It returns false, leaving F559594 unchanged, when no front unit shares a row with
		/// an enemy front unit.
		/// </summary>
		private bool EstimateContactTime()
		{
			bool result = false;
			float nearest = 999999f;
			float attackerSpeed = 999999f;
			float defenderSpeed = 999999f;
			List<ArmySquare> armySquareList = this.OwnerBattlefield.m_ArmySquareList;
			int count = armySquareList.Count;
			for (int i = 0; i < count; i++)
			{
				ArmySquare square = armySquareList[i];
				float speed = square.PFEB0;
				if (square.flag == ArmyFlag.Attacker)
				{
					if (speed < attackerSpeed)
					{
						attackerSpeed = speed;
					}
				}
				else if (speed < defenderSpeed)
				{
					defenderSpeed = speed;
				}
			}
			foreach (var unit in this.m_TargetList)
			{
				byte row = unit.OwnerGrid.Row;
				List<ArmySquare> armySquareList2 = this.OwnerBattlefield.m_ArmySquareList;
				int count2 = armySquareList2.Count;
				for (int j = 0; j < count2; j++)
				{
					ArmySquare other = armySquareList2[j];
					if (other.flag != unit.Flag)
					{
						foreach (var enemy in other.m_TargetList)
						{
							if (enemy.OwnerGrid.Row == row)
							{
								int distance = Math.Abs(unit.OwnerGrid.Column - enemy.OwnerGrid.Column);
								if (distance < nearest)
								{
									nearest = (float)distance;
								}
								result = true;
							}
						}
					}
				}
			}
			if (result)
			{
				float contactTime = nearest / (attackerSpeed + defenderSpeed);
				this.F559594 = this.OwnerBattlefield.FightLostTime + contactTime;
			}
			return result;
		}
	}
}
