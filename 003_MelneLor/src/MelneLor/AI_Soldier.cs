using System;
using System.Collections.Generic;


namespace MelneLor {

	/// <summary>
	/// AI单位。
	/// 小兵
	/// </summary>
	public class AI_Soldier : AI_FightUnit{
		/// <summary>
		/// Visual actor for this soldier; hit, move, swap and die effects all go through it, and
		/// CreateDPActors replaces it.
		/// </summary>
		public UnitShape Shape; // actor

		private AI_FightUnit m_CachedEnemy;
		/// <summary>
		/// One shared array is returned by every soldier from SkillLevels, so writing into it changes
		/// the weights for all of them.
		/// </summary>
		private static short[] s_DefaultWeights = PrivaLix.Create<short[]>(new short[] {1, 1, 1, 1, 1});
		public override AI_Battlefield OwnerBattlefield{ get{ return base.OwnerArmySquare.OwnerBattlefield;}}
		public override ArmyFlag Flag {get{return base.OwnerArmySquare.flag;} }
		public override int DataID {get{return ArmyInfo.ID;}}
		public override Skill[] SkillObjs { get{ return ArmyInfo.SkillObjs;}}
		public override short ModelRange {get{return ArmyInfo.ModelRange;}}
		public override UnitType UnitType {get{return UnitType.Soldiers;}}

		public override int FinalBishaGL { get { return base.OwnerArmySquare.m_FinalBishaGL; } }
		public override int FinalMaxHP { get { return (int)base.OwnerArmySquare.m_FinalMaxHP; } }
		public override float FinalNu { get { return (float)base.OwnerArmySquare.m_FinalNu; } }
		public override float FinalSpeed {get{return (float)base.OwnerArmySquare.m_FinalSpeed;}}
		public override ActionRestriction ActionsLimit {get{return base.OwnerArmySquare.ActionsLimit;}}
		public override short SuperSkillCountWeight { get { return ArmyInfo.SuperSkillCountWeight; } }
		public override FightAttr Speed { get { return base.OwnerArmySquare.m_Speed; } }
		public override FightAttr MaxHP { get { return base.OwnerArmySquare.m_MaxHP; } }
		public override I_AAttr NengliangHuifu { get { return base.OwnerArmySquare.NengliangHuifu; } }
		public override I_AAttr HPHuifu { get { return base.OwnerArmySquare.HPHuifu; } }
		public override FightAttr Wugong { get { return base.OwnerArmySquare.m_Wugong; } }
		public override FightAttr Fagong { get { return base.OwnerArmySquare.m_Fagong; } }
		public override FightAttr Fafang { get { return base.OwnerArmySquare.m_Fafang; } }
		public override float WaitTime { get { return base.OwnerArmySquare.m_WaitTime; } }
		public override I_AAttr Tipo { get { return base.OwnerArmySquare.Tipo; } }
		public override I_AAttr Tongshuai { get { return base.OwnerArmySquare.Tongshuai; } }
		public override I_AAttr Wuli { get { return base.OwnerArmySquare.Wuli; } }
		public override I_AAttr Zhili { get { return base.OwnerArmySquare.Zhili; } }
		public override FightAttr Nu { get { return base.OwnerArmySquare.m_Nu; } }
		public override FightAttr Wufang { get { return base.OwnerArmySquare.m_Wufang; } }
		public override RateAttr AddFYL { get { return base.OwnerArmySquare.m_AddFYL; } }
		public override RateAttr AddBSGL { get { return base.OwnerArmySquare.m_AddBSGL; }}
		public override int ID {get{return Shape.fxWorldActor.ActorID;}}

		public override EffectBuffManager EffectBuffManage { get { return base.OwnerArmySquare.EffectBuffManage; } }
		public ArmyInfo ArmyInfo { get { return m_ArmyInfo; } }

		public override string[] SkillAtks { get { return ArmyInfo.SkillAtks; } }


		private ArmyInfo m_ArmyInfo;

		/// <summary>
		/// dirX and dirZ are stored before Init, which reads the squad's fields to fill CurrHP and
		/// the army info.
		/// </summary>
		public AI_Soldier(ArmySquare square, float dirX, float dirZ, bool indentPos) {
			OwnerArmySquare = square;
			DirX = dirX;
			DirZ = dirZ;
			IndentPos = indentPos;
			Init();
		}

		public override void OnAttrChanged(){
			base.OnAttrChanged();
			OwnerArmySquare.CalcAttributes();
		}

		/// <summary>
		/// While the unit is alive, the actor is told the current time before the time budget is
		/// spent.
		/// </summary>
		public override void Wait(float seconds){
			if (!IsDead){
				Shape.fxWorldActor.AddWait(CurrTime);
			}
			ReduceTime(seconds);
		}

		public override void MountActor(float time,DrawActorBase actor){
			actor.AddSetParent(time, Shape.fxWorldActor.ActorID);
		}

		void Init() {
			CurrHP = (int)base.OwnerArmySquare.m_FinalMaxHP;
			m_ArmyInfo = OwnerArmySquare.Args;
		}

		public override void PlayHitAction(string action, float dirX, float dirZ)
		{
			Shape.fxWorldActor.AddPlayAct(CurrTime, action, false, 0.1f, dirX, dirZ, 1f);
		}
		public override Skill JinshenSkill { get { return m_ArmyInfo.JinshenSkillObj;}}
		
		public override void SwapJinYuan(bool restore){
			Shape.fxWorldActor.AddJinYuanSwap(CurrTime, restore);
		}

		public override short[] SkillLevels {get{return s_DefaultWeights;}}

		/// <summary>
		/// 主动出击寻找敌人
		/// </summary>
		protected void SeekAndMove(){
			// Target choice follows three paths. If IsMelee holds and EnsureEnemy fails, the cached enemy
			// is reused until it dies. If IsMelee is off and EnsureEnemy fails, a fresh FindEnemy(true) is
			// stored into Enemy. In every other case Enemy stays and the cache is cleared.
			AI_FightUnit target = Enemy;
			if (IsMelee){
				if (!EnsureEnemy(Shape , null)){
					if (m_CachedEnemy == null || m_CachedEnemy.IsDead){
						m_CachedEnemy = FindEnemy(false);
					}
					target = m_CachedEnemy;
				}
				else{
					target = Enemy;
					m_CachedEnemy = null;
				}
			}
			else if (!EnsureEnemy(Shape , null)){
				target = Enemy = FindEnemy(true);
			}
			else{
				target = Enemy;
				m_CachedEnemy = null;
			}
			
			// With nothing to chase, the unit idles for WaitTime and then tries again.
			if (target == null){
				Wait(WaitTime);
				return;
			}
			
			// The path counts as usable when ActionsLimit.CanMove holds and F4795D4 is off, or when FinalSpeed
			// is zero, whatever the other flags say.
			bool pathUsable = ActionsLimit.CanMove && !OwnerArmySquare.F4795D4 || FinalSpeed == 0;
			// This one-off move runs only once, because IsFirstMove is cleared at once. It uses the
			// whole turn and stores the actor's end position into DirX and DirZ.
			if (IndentPos && IsFirstMove && pathUsable){
				IsFirstMove = false;
				float x = OwnerGrid.X;
				float y = OwnerGrid.Z;
				float z = AIExtension.GetPositionMidLine(Flag);
				float t = Shape.fxWorldActor.AddMoveTo(CurrTime, x + z, y, x, y, FinalSpeed * BaseMap.ColumnSpacing, out DirX, out DirZ);
				ReduceTime(t);
				return;
			}
			// A target already in attack range switches the unit to Fighting without moving it.
			if (AIExtension.IsWithinCellRange(this , target , ArmyInfo.AtkRange)){
				State = HeroST.Fighting;
				Wait(WaitTime);
				return;
			}
			
			// The target can have died between lookup and here, so it is checked again before any
			// pathing.
			if (!pathUsable || target == null || target.IsDead){
				Wait(WaitTime);
				return;
			}
			// 各种判断是否该重寻路
			AI_Battlefield bf = OwnerBattlefield;
			FightGrid targetNode = target.OwnerGrid;
			if (targetNode != null){
				bool needMoveNow;
				AI_FightUnit targetHero, curNextHero;
				// The grid gives either the next node to move to, or a unit that blocks the way
				// (targetHero). When it gives a node, the move goes ahead.
				FightGrid moveTargetNode = bf.GridMap.FindNextCell(ModelRange, ArmyInfo.DirectionGuideType, OwnerGrid, previousGrid, targetNode, out needMoveNow, out targetHero, out curNextHero);
				if (moveTargetNode != null){
					// FlagMounts is passed only when this soldier is the squad's mFlagHeroActor.
					MoveKeepingPace(moveTargetNode, Shape, OwnerArmySquare.mFlagHeroActor == this? OwnerArmySquare.FlagMounts:null);
					return;
				}
				// A blocking unit becomes the new target, and a short 0.1 wait lets the Fighting
				// state act on the next loop.
				if (targetHero != null){
					Enemy = targetHero;
					State = HeroST.Fighting;
					Wait(0.1f);
					return;
				}
			}
			
			State = HeroST.Wait;
			Wait(WaitTime);
		}

		protected override void PlayCommonDieEffect(AI_FightUnit killer)
		{
			Shape.KnockBack(killer, this, "die", ArmyInfo.ZiyuanBaoming, ArmyInfo.ZiyuanBaomingZuoqi);
		}

		/// <summary>
		/// ZhangAi soldiers never fly or explode on death and always fall back to the common die
		/// effect.
		/// </summary>
		protected override void PlayFlyDieEffect(AI_FightUnit killer, byte flyPower) {
			if ((SoldierType)ArmyInfo.Type == SoldierType.ZhangAi)
			{
				PlayCommonDieEffect(killer);
			}
			else
			{
				Shape.FlyAway(killer, this, flyPower, "die", ArmyInfo.ZiyuanBaoming, ArmyInfo.ZiyuanBaomingZuoqi);
			}
		}

		public void CreateDPActors(float startTime){
			// Byte 0 marks an Attacker squad and 1 any other flag. The bool is true only when
			// ZiyuanBaomingZuoqi is non-empty.
			Shape = PrivaLix.Create<UnitShape>(new UnitShape(OwnerArmySquare.OwnerBattlefield, startTime, ArmyInfo.ZiyuanBaoming, ArmyInfo.ZiyuanBaomingZuoqi, T7236.FF438, (byte)(OwnerArmySquare.flag == ArmyFlag.Attacker ? 0 : 1), !string.IsNullOrEmpty(ArmyInfo.ZiyuanBaomingZuoqi), false, ArmyInfo.ID));
		}

		protected override void PlayExplodedDieEffect(AI_FightUnit killer)
		{
			if ((SoldierType)ArmyInfo.Type == SoldierType.ZhangAi)
			{
				PlayCommonDieEffect(killer);
			}
			else
			{
				Shape.PlayFenshi(killer, this, "die");
			}
		}

		protected override void PlayEscapeEffect(float time, float speed)
		{
			Shape.HotMoveBegin(time, this, speed);
		}

		/// <summary>
		/// Each death lowers the squad count once. Two separate events can fire: one when the count
		/// reaches exactly 0, and one whenever TriggerRecord accepts the new count.
		/// </summary>
		protected override void OnDie(AI_FightUnit killer, float time) {
			if (killer != null && killer.UnitType == UnitType.Hero){
				((AI_Hero)killer).AddKillSoldiersCount(1);
			}
			OwnerArmySquare.InitUnitCount--;
			if (OwnerArmySquare.InitUnitCount == 0){
				OwnerBattlefield.Event.ArmyZero(OwnerArmySquare);
			}
			if (OwnerArmySquare.TriggerRecord.IsNewMinimum(OwnerArmySquare.InitUnitCount)){
				OwnerBattlefield.Event.ArmySoldiersFirstLower(OwnerArmySquare);
			}
			// When the dying soldier is the squad's mFlagHeroActor, AssignFlagHeroActor picks a new one near this spot.
			// FlagActor is then moved onto it, or removed from the world if none is left.
			if (OwnerArmySquare.mFlagHeroActor == this){
				OwnerArmySquare.AssignFlagHeroActor(this.OwnerGrid.X, this.OwnerGrid.Z);
				if (OwnerArmySquare.mFlagHeroActor != null){
					FightGrid c = OwnerArmySquare.mFlagHeroActor.OwnerGrid;
					float _;
					OwnerArmySquare.FlagActor.AddMoveTo(time, c.X, c.Z, c.X, c.Z, 1000, out _, out _);
				}
				else if (OwnerArmySquare.FlagActor != null)
					OwnerBattlefield.WorldActor.AddDestroyInstance(time, OwnerArmySquare.FlagActor.ActorID);
			}
			// Runs after the count update, so M29A9 sees the lowered count.
			if (OwnerArmySquare.F4795D4 && OwnerArmySquare.JoinState == SquareJoinState.F39E15)
			{
				OwnerArmySquare.M29A9();
			}
		}
		
		public override int Level {get{return OwnerArmySquare.Soldier_OrigData.soldiersLevel;}}
		/// <summary>
		/// 转移到另一个方块里。仅马副将专用
		/// </summary>
		public void TransferToSquare(float time, AI_FightUnit caster){
			// Dead units are not moved. Counts and sets are changed on both squads before OwnerArmySquare is
			// reassigned, because the removal needs the old squad.
			if (IsDead)
				return;
			OwnerArmySquare.InitUnitCount--;
			OwnerArmySquare.m_Soldiers.Remove(this);
			OwnerArmySquare.m_TargetList.Remove(this);
			OwnerArmySquare.m_DefendList.Remove(this);
			caster.OwnerArmySquare.InitUnitCount++;
			caster.OwnerArmySquare.m_Soldiers.Add(this);
			
			// The actor is told the new side before any later step reads Flag, which after the
			// reassignment returns the new squad's flag.
			Shape.fxWorldActor.AddSetFlag(time, caster.Flag);
			
			Enemy = null;
			OwnerArmySquare = caster.OwnerArmySquare;
			
			// After the move, every unit on the new side that was targeting this soldier drops it,
			// so no one attacks a teammate.
			ArmyFlag flag = Flag;
			AI_Battlefield bf = OwnerBattlefield;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			for (int n = ls.Count, i = 0; i < n; i++){
				ArmySquare square = ls[i];
				if (square.flag != flag)
					continue;
				if (square.Hero.Enemy == this){
					square.Hero.Enemy = null;
				}
				foreach (AI_Soldier unit in square.m_Soldiers){
					if (unit.Enemy == this){
						unit.Enemy = null;
					}
				}
			}
			
			// The squad switch is credited as one streak hit to the receiving side.
			OwnerBattlefield.GetLianzhan(caster.Flag).AddLianzhan(caster, time, 1);
		}

		public override void HitMe(AI_FightUnit attacker)
		{
			// ZhangAi units ignore hits.
			if ((SoldierType)ArmyInfo.Type == SoldierType.ZhangAi)
			{
				return;
			}

			// A melee attacker (IsMelee) takes over the target only when the unit is not already fighting.
			// Otherwise the attacker is kept in storedAttacker, unless a live soldier is already stored
			// there.
			if (attacker.IsMelee && State != HeroST.Fighting){
				Enemy = attacker;
				State = HeroST.Fighting;
			}
			else {
				if (storedAttacker == null || storedAttacker.IsDead || storedAttacker.UnitType != UnitType.Soldiers)
					storedAttacker = attacker;
			}
		}

		public override void OnJoin(AI_Battlefield battlefield, float joinTime){
			base.OnJoin(battlefield, joinTime);
			if ((SoldierType)ArmyInfo.Type == SoldierType.ZhangAi)
			{
				State = HeroST.Wait;
				// ZhangAi soldiers wait in practice forever, so they never move.
				this.Wait(999999.0F);
			}else{
				State = HeroST.Moveing;
			}
		}
		public override int AtkRange {get{return ArmyInfo.AtkRange;}}
		public override Skill[] BishaSkills {get{return ArmyInfo.BishaSkills;}}
		/// <summary>
		/// Hits on a dead unit are ignored, so the kill events below fire only once, on the hit
		/// that causes the death.
		/// </summary>
		public override void Lost_HP(int damage, AI_FightUnit attacker, DieEffect dieEffect, bool option, PiaoXueType piaoXue, byte flyPower){
			if (IsDead)
				return;
			base.Lost_HP(damage, attacker, dieEffect, option, piaoXue, flyPower);
			if (IsDead){
				AI_Hero hero = attacker as AI_Hero;
				if (hero != null){
					OwnerBattlefield.Event.HeroKillSoldiers(hero, this);
				}
				OwnerBattlefield.Event.SoldiersDie(this, attacker);

				// option adds one streak hit to the killer's side at the battlefield's current time.
				if (option){
					OwnerBattlefield.GetLianzhan(attacker.Flag).AddLianzhan(attacker, OwnerBattlefield.TotalLostTime, 1);
				}
			}
		}

		public override int JinshenSkillID { get { return ArmyInfo.JinshenSkill; } }

		public override void DoAI(){
			// The loop spends this unit's time budget. If CastCachedSkill handles the step, the state
			// switch is skipped, and a FightST of 10 or more stops the loop.
			while (HasNotUsedTime && !IsDead){
				if (CastCachedSkill()){
				}
				else if ((int)base.ownerBattlefield.FightST >= 10){
					break;
				}
				else{
					switch (State){
						case HeroST.Moveing:
							SeekAndMove();
							break;
						case HeroST.None:
							ReduceAllTime();
							break;
						// Wait always turns back into Moveing, so an idle unit searches again on
						// the next pass.
						case HeroST.Wait:
							State = HeroST.Moveing;
							break;
						case HeroST.Fighting:
							AttackEnemy(Shape);
							break;
					}
				}
			}
		}
		
		public void FindNearestEnemy(){
			if ((SoldierType)ArmyInfo.Type == SoldierType.ZhangAi){
				return;
			}
			// Soldiers are searched before fighters; fighters are tried only when no soldier was
			// found. The range values are subtracted, so units that are nearer, or on the same
			// row, rank as closer.
			float tonghang = MonoEX.Singleton<SData_FightKeyValue>.Single.GetArmyTonghangByType(ArmyInfo.Type);
			float fixtonghang = MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToArmyDis;
			// The sentinel is larger than any expected distance, so the first live candidate
			// always replaces it.
			float minLen = 10000000;
			AI_FightUnit t = null;
			
			AI_Battlefield bf = OwnerBattlefield;
			float curNodeX = OwnerGrid.X;
			float curNodeY = OwnerGrid.Z;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			for (int n = ls.Count, i = 0; i < n; i++){
				ArmySquare nei = ls[i];
				if (nei.flag == this.OwnerArmySquare.flag)
					continue;
				FindNearestIn(nei.m_DefendList , curNodeX , curNodeY , fixtonghang , tonghang , ref minLen , ref t);
			}
			
			if (t == null){
				for (int n = ls.Count, i = 0; i < n; i++){
					ArmySquare nei = ls[i];
					if (nei.flag == this.OwnerArmySquare.flag)
						continue;
					FindNearestIn(nei.m_TargetList , curNodeX , curNodeY , fixtonghang , tonghang , ref minLen , ref t);
				}
			}
			
			if (t != null){
				Enemy = t;
			}
		}
		
		private void FindNearestIn(HashSet<AI_FightUnit> units , float x, float z, float fixTonghang, float tonghang, ref float minLen, ref AI_FightUnit nearest){
			foreach (AI_FightUnit e in units){
				if (e.IsDead)
					continue;
				FightGrid toNode = e.OwnerGrid;
				// Example: distance 50 to a soldier on the same row, with fixTonghang=10 and tonghang=5, gives
				// len 35.
				float d = AIExtension.Distance(x, z, toNode.X, toNode.Z);
				float len = d;
				if (e.UnitType == UnitType.Soldiers){
					len -= fixTonghang;
				}
				if (e.OwnerGrid.Row == OwnerGrid.Row){
					len -= tonghang;
				}
				if (len < minLen){
					minLen = len;
					nearest = e;
				}
			}
		}

		/// <summary>
		/// 找与自己最近的敌方士兵
		/// </summary>
		public override AI_FightUnit FindEnemy(bool withSoldiers){
			// When IsEnemyValid holds, or for ZhangAi units, the locked target is returned as it is, even
			// when it is null.
			if (IsEnemyValid || (SoldierType)ArmyInfo.Type == SoldierType.ZhangAi){
				// 玩家手动开打时 进入战斗状态后 始终锁定一个明确敌人，
				// 如果所有敌人都死光了 那么无法继续战斗
				return Enemy;
			}
			
			float armyNodeDis = MonoEX.Singleton<SData_FightKeyValue>.Single.GetArmyTonghangByType(SoldierType.Dao);
			float fixArmyNodeDis = MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToArmyDis;
			float minLen = 10000000;
			AI_FightUnit resultEnemy = null;
			
			AI_Battlefield bf = OwnerBattlefield;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			int num = ls.Count;
			FightGrid curNode = OwnerGrid;
			float curNodeX = curNode.X;
			float curNodeY = curNode.Z;
			
			// Here the nearest one wins. Soldiers are only looked at when withSoldiers is set. The squad's
			// Hero is always a candidate and does not get the fixArmyNodeDis discount.
			if (IsMelee){
				for (int i = 0; i < num; i++){
					ArmySquare nei = ls[i];
					if (nei.flag == this.OwnerArmySquare.flag)
						continue;
					if (withSoldiers){  // 下一方块优先看士兵，有再进入看将领攻击感化范围内的目标
						foreach (AI_Soldier e in nei.m_Soldiers){
							if (e.IsDead){
								continue;
							}
							FightGrid toNode = e.OwnerGrid;
							float d = AIExtension.Distance(curNodeX, curNodeY, toNode.X, toNode.Z);
							float len = d - fixArmyNodeDis;
							if (e.OwnerGrid.Row == this.OwnerGrid.Row){
								len -= armyNodeDis;
							}
							if (len < minLen){
								minLen = len;
								resultEnemy = e;
							}
						}
					}
					if (nei.Hero != null && !nei.Hero.IsDead){
						FightGrid toNode = nei.Hero.OwnerGrid;
						float d = AIExtension.Distance(curNodeX, curNodeY, toNode.X, toNode.Z);
						float len = d;
						if (toNode.Row == this.OwnerGrid.Row){
							len -= armyNodeDis;
						}
						if (len < minLen){
							minLen = len;
							resultEnemy = nei.Hero;
						}
					}
				}
				
				return resultEnemy;
			}
			
			// Until some candidate is within attack range, the nearest one wins. After that, only
			// in-range candidates with a larger len replace it, so the farthest unit in range is
			// chosen.
			int atkrng = ArmyInfo.AtkRange;
			bool hasR = false;
			for (int i = 0; i < num; i++){
				ArmySquare nei = ls[i];
				if (nei.flag == this.OwnerArmySquare.flag)
					continue;
				if (withSoldiers){  // 下一方块优先看士兵，有再进入看将领攻击感化范围内的目标
					foreach (AI_Soldier e in nei.m_Soldiers){
						if (e.IsDead){
							continue;
						}
						FightGrid toNode = e.OwnerGrid;
						float d = AIExtension.Distance(curNodeX, curNodeY, toNode.X, toNode.Z);
						float len = d - fixArmyNodeDis;
						if (e.OwnerGrid.Row == this.OwnerGrid.Row){
							len -= armyNodeDis;
						}
						if (!hasR){
							if (AIExtension.IsWithinCellRange(this, e, atkrng)){
								hasR = true;
							}
							if (len < minLen){
								minLen = len;
								resultEnemy = e;
							}
						}
						else if (len > minLen && AIExtension.IsWithinCellRange(this, e, atkrng)){
							minLen = len;
							resultEnemy = e;
						} 
					}
				}
				if (nei.Hero != null && !nei.Hero.IsDead){
					FightGrid toNode = nei.Hero.OwnerGrid;
					float d = AIExtension.Distance(curNodeX, curNodeY, toNode.X, toNode.Z);
					float len = d;
					if (toNode.Row == this.OwnerGrid.Row){
						len -= armyNodeDis;
					}
					if (!hasR){
						if (AIExtension.IsWithinCellRange(this, nei.Hero, atkrng)){
							hasR = true;
						}
						if (len < minLen){
							minLen = len;
							resultEnemy = nei.Hero;
						}
					}
					else if (len > minLen && AIExtension.IsWithinCellRange(this, nei.Hero, atkrng)){
						minLen = len;
						resultEnemy = nei.Hero;
					} 
				}
			}
			
			return resultEnemy;
		}

	}
}
