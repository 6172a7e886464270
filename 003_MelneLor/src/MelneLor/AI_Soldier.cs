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
		/// M30813BC replaces it.
		/// </summary>
		public UnitShape F9F78; // actor

		private AI_FightUnit m_CachedEnemy;
		/// <summary>
		/// One shared array is returned by every soldier from P107364A, so writing into it changes
		/// the weights for all of them.
		/// </summary>
		private static short[] s_DefaultWeights = PrivaLix.Create<short[]>(new short[] {1, 1, 1, 1, 1});
		public override AI_Battlefield P9114{ get{ return base.F7206.P9114;}}
		public override ArmyFlag P9591DC {get{return base.F7206.F4495B4;} }
		public override int P9491FC {get{return P209654E.ID;}}
		public override Skill[] P103364D { get{ return P209654E.SkillObjs;}}
		public override short P105364D {get{return P209654E.ModelRange;}}
		public override UnitType P9691B2 {get{return UnitType.Soldiers;}}

		public override int P364D { get { return base.F7206.F3795D4; } }
		public override int P999256 { get { return (int)base.F7206.F3695F4; } }
		public override float P101364D { get { return (float)base.F7206.F9616; } }
		public override float P989276 {get{return (float)base.F7206.F359594;}}
		public override ActionRestriction P9134 {get{return base.F7206.P9134;}}
		public override short P108364A { get { return P209654E.SuperSkillCountWeight; } }
		public override FightAttr P362B { get { return base.F7206.F6CDF; } }
		public override FightAttr P111362B { get { return base.F7206.F6CE8; } }
		public override I_AAttr P119362A { get { return base.F7206.P119362A; } }
		public override I_AAttr P360D { get { return base.F7206.P360D; } }
		public override FightAttr P112362B { get { return base.F7206.F6CE9; } }
		public override FightAttr P113362B { get { return base.F7206.F6CE3; } }
		public override FightAttr P114362B { get { return base.F7206.F6CE2; } }
		public override float P9154 { get { return base.F7206.FE439; } }
		public override I_AAttr P115362B { get { return base.F7206.P115362B; } }
		public override I_AAttr P118362A { get { return base.F7206.P118362A; } }
		public override I_AAttr P362A { get { return base.F7206.P362A; } }
		public override I_AAttr P117362A { get { return base.F7206.P117362A; } }
		public override FightAttr P121360D { get { return base.F7206.F6CE0; } }
		public override FightAttr P122360D { get { return base.F7206.F6CE1; } }
		public override RateAttr P123360D { get { return base.F7206.F9594; } }
		public override RateAttr P124360D { get { return base.F7206.F95F4; }}
		public override int P125360D {get{return F9F78.fxWorldActor.FC74C;}}

		public override EffectBuffManager P127360E { get { return base.F7206.P127360E; } }
		public ArmyInfo P209654E { get { return m_ArmyInfo; } }

		public override string[] P364A { get { return P209654E.SkillAtks; } }


		private ArmyInfo m_ArmyInfo;

		/// <summary>
		/// A_1 and A_2 are stored before Init, which reads the squad's fields to fill P128360E and
		/// the army info.
		/// </summary>
		public AI_Soldier(ArmySquare A_0, float A_1, float A_2, bool A_3) {
			F7206 = A_0;
			F2447226 = A_1;
			F7227 = A_2;
			F25671FF = A_3;
			Init();
		}

		public override void OnAttrChanged(){
			base.OnAttrChanged();
			F7206.MB523();
		}

		/// <summary>
		/// While the unit is alive, the actor is told the current time before the time budget is
		/// spent.
		/// </summary>
		public override void Wait(float A_0){
			if (!P91B2){
				F9F78.fxWorldActor.AddWait(CurrTime);
			}
			ReduceTime(A_0);
		}

		public override void MountActor(float A_0,DrawActorBase A_1){
			A_1.AddSetParent(A_0, F9F78.fxWorldActor.FC74C);
		}

		void Init() {
			P128360E = (int)base.F7206.F3695F4;
			m_ArmyInfo = F7206.F519616;
		}

		public override void PlayHitAction(string A_0, float A_1, float A_2)
		{
			F9F78.fxWorldActor.AddPlayAct(CurrTime, A_0, false, 0.1f, A_1, A_2, 1f);
		}
		public override Skill P104364D { get { return m_ArmyInfo.JinshenSkillObj;}}
		
		public override void SwapJinYuan(bool A_0){
			F9F78.fxWorldActor.AddJinYuanSwap(CurrTime, A_0);
		}

		public override short[] P107364A {get{return s_DefaultWeights;}}

		/// <summary>
		/// 主动出击寻找敌人
		/// </summary>
		protected void SeekAndMove(){
			// Target choice follows three paths. If P91DC holds and ME515 fails, the cached enemy
			// is reused until it dies. If P91DC is off and ME515 fails, a fresh FindEnemy(true) is
			// stored into P9174. In every other case P9174 stays and the cache is cleared.
			AI_FightUnit target = P9174;
			if (P91DC){
				if (!ME515(F9F78 , null)){
					if (m_CachedEnemy == null || m_CachedEnemy.P91B2){
						m_CachedEnemy = FindEnemy(false);
					}
					target = m_CachedEnemy;
				}
				else{
					target = P9174;
					m_CachedEnemy = null;
				}
			}
			else if (!ME515(F9F78 , null)){
				target = P9174 = FindEnemy(true);
			}
			else{
				target = P9174;
				m_CachedEnemy = null;
			}
			
			// With nothing to chase, the unit idles for P9154 and then tries again.
			if (target == null){
				Wait(P9154);
				return;
			}
			
			// The path counts as usable when P9134.CanMove holds and F4795D4 is off, or when P989276
			// is zero, whatever the other flags say.
			bool pathUsable = P9134.CanMove && !F7206.F4795D4 || P989276 == 0;
			// This one-off move runs only once, because F25771FF is cleared at once. It uses the
			// whole turn and stores the actor's end position into F2447226 and F7227.
			if (F25671FF && F25771FF && pathUsable){
				F25771FF = false;
				float x = P9256.F528C;
				float y = P9256.F4449993;
				float z = AIExtension.GetPositionMidLine(P9591DC);
				float t = F9F78.fxWorldActor.AddMoveTo(CurrTime, x + z, y, x, y, P989276 * TEEAF.PA39F, out F2447226, out F7227);
				ReduceTime(t);
				return;
			}
			// A target already in attack range switches the unit to Fighting without moving it.
			if (AIExtension.IsWithinCellRange(this , target , P209654E.AtkRange)){
				P9276 = HeroST.Fighting;
				Wait(P9154);
				return;
			}
			
			// The target can have died between lookup and here, so it is checked again before any
			// pathing.
			if (!pathUsable || target == null || target.P91B2){
				Wait(P9154);
				return;
			}
			// 各种判断是否该重寻路
			AI_Battlefield bf = P9114;
			FightGrid targetNode = target.P9256;
			if (targetNode != null){
				bool needMoveNow;
				AI_FightUnit targetHero, curNextHero;
				// The grid gives either the next node to move to, or a unit that blocks the way
				// (targetHero). When it gives a node, the move goes ahead.
				FightGrid moveTargetNode = bf.GridMap.MC5(P105364D, P209654E.DirectionGuideType, P9256, F71FF, targetNode, out needMoveNow, out targetHero, out curNextHero);
				if (moveTargetNode != null){
					// F409636 is passed only when this soldier is the squad's F38973C.
					M125D874(moveTargetNode, F9F78, F7206.F38973C == this? F7206.F409636:null);
					return;
				}
				// A blocking unit becomes the new target, and a short 0.1 wait lets the Fighting
				// state act on the next loop.
				if (targetHero != null){
					P9174 = targetHero;
					P9276 = HeroST.Fighting;
					Wait(0.1f);
					return;
				}
			}
			
			P9276 = HeroST.Wait;
			Wait(P9154);
		}

		protected override void PlayCommonDieEffect(AI_FightUnit A_0)
		{
			F9F78.KnockBack(A_0, this, "die", P209654E.ZiyuanBaoming, P209654E.ZiyuanBaomingZuoqi);
		}

		/// <summary>
		/// ZhangAi soldiers never fly or explode on death and always fall back to the common die
		/// effect.
		/// </summary>
		protected override void PlayFlyDieEffect(AI_FightUnit A_0, byte A_1) {
			if ((SoldierType)P209654E.Type == SoldierType.ZhangAi)
			{
				PlayCommonDieEffect(A_0);
			}
			else
			{
				F9F78.FlyAway(A_0, this, A_1, "die", P209654E.ZiyuanBaoming, P209654E.ZiyuanBaomingZuoqi);
			}
		}

		public void M30813BC(float A_0){
			// Byte 0 marks an Attacker squad and 1 any other flag. The bool is true only when
			// ZiyuanBaomingZuoqi is non-empty.
			F9F78 = PrivaLix.Create<UnitShape>(new UnitShape(F7206.P9114, A_0, P209654E.ZiyuanBaoming, P209654E.ZiyuanBaomingZuoqi, T7236.FF438, (byte)(F7206.F4495B4 == ArmyFlag.Attacker ? 0 : 1), !string.IsNullOrEmpty(P209654E.ZiyuanBaomingZuoqi), false, P209654E.ID));
		}

		protected override void PlayExplodedDieEffect(AI_FightUnit A_0)
		{
			if ((SoldierType)P209654E.Type == SoldierType.ZhangAi)
			{
				PlayCommonDieEffect(A_0);
			}
			else
			{
				F9F78.PlayFenshi(A_0, this, "die");
			}
		}

		protected override void PlayEscapeEffect(float A_0, float A_1)
		{
			F9F78.HotMoveBegin(A_0, this, A_1);
		}

		/// <summary>
		/// Each death lowers the squad count once. Two separate events can fire: one when the count
		/// reaches exactly 0, and one whenever F95D4 accepts the new count.
		/// </summary>
		protected override void OnDie(AI_FightUnit A_0, float A_1) {
			if (A_0 != null && A_0.P9691B2 == UnitType.Hero){
				((AI_Hero)A_0).AddKillSoldiersCount(1);
			}
			F7206.F49971C--;
			if (F7206.F49971C == 0){
				P9114.Event.M114D7D6(F7206);
			}
			if (F7206.F95D4.M43844C5(F7206.F49971C)){
				P9114.Event.M115D7D6(F7206);
			}
			// When the dying soldier is the squad's F38973C, M4088 picks a new one near this spot.
			// F39971C is then moved onto it, or removed from the world if none is left.
			if (F7206.F38973C == this){
				F7206.M4088(this.P9256.F528C, this.P9256.F4449993);
				if (F7206.F38973C != null){
					FightGrid c = F7206.F38973C.P9256;
					float _;
					F7206.F39971C.AddMoveTo(A_1, c.F528C, c.F4449993, c.F528C, c.F4449993, 1000, out _, out _);
				}
				else if (F7206.F39971C != null)
					P9114.WorldActor.M445D(A_1, F7206.F39971C.FC74C);
			}
			// Runs after the count update, so M29A9 sees the lowered count.
			if (F7206.F4795D4 && F7206.F459594 == SquareJoinState.F39E15)
			{
				F7206.M29A9();
			}
		}
		
		public override int P109364A {get{return F7206.F6CDC.soldiersLevel;}}
		/// <summary>
		/// 转移到另一个方块里。仅马副将专用
		/// </summary>
		public void M30913BC(float A_0, AI_FightUnit A_1){
			// Dead units are not moved. Counts and sets are changed on both squads before F7206 is
			// reassigned, because the removal needs the old squad.
			if (P91B2)
				return;
			F7206.F49971C--;
			F7206.F419616.Remove(this);
			F7206.F429682.Remove(this);
			F7206.F439662.Remove(this);
			A_1.F7206.F49971C++;
			A_1.F7206.F419616.Add(this);
			
			// The actor is told the new side before any later step reads P9591DC, which after the
			// reassignment returns the new squad's flag.
			F9F78.fxWorldActor.AddSetFlag(A_0, A_1.P9591DC);
			
			P9174 = null;
			F7206 = A_1.F7206;
			
			// After the move, every unit on the new side that was targeting this soldier drops it,
			// so no one attacks a teammate.
			ArmyFlag flag = P9591DC;
			AI_Battlefield bf = P9114;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			for (int n = ls.Count, i = 0; i < n; i++){
				ArmySquare square = ls[i];
				if (square.F4495B4 != flag)
					continue;
				if (square.F6CDD.P9174 == this){
					square.F6CDD.P9174 = null;
				}
				foreach (AI_Soldier unit in square.F419616){
					if (unit.P9174 == this){
						unit.P9174 = null;
					}
				}
			}
			
			// The squad switch is credited as one streak hit to the receiving side.
			P9114.GetLianzhan(A_1.P9591DC).AddLianzhan(A_1, A_0, 1);
		}

		public override void HitMe(AI_FightUnit A_0)
		{
			// ZhangAi units ignore hits.
			if ((SoldierType)P209654E.Type == SoldierType.ZhangAi)
			{
				return;
			}

			// A P91DC attacker takes over the target only when the unit is not already fighting.
			// Otherwise the attacker is kept in F25871FF, unless a live soldier is already stored
			// there.
			if (A_0.P91DC && P9276 != HeroST.Fighting){
				P9174 = A_0;
				P9276 = HeroST.Fighting;
			}
			else {
				if (F25871FF == null || F25871FF.P91B2 || F25871FF.P9691B2 != UnitType.Soldiers)
					F25871FF = A_0;
			}
		}

		public override void OnJoin(AI_Battlefield A_0, float A_1){
			base.OnJoin(A_0, A_1);
			if ((SoldierType)P209654E.Type == SoldierType.ZhangAi)
			{
				P9276 = HeroST.Wait;
				// ZhangAi soldiers wait in practice forever, so they never move.
				this.Wait(999999.0F);
			}else{
				P9276 = HeroST.Moveing;
			}
		}
		public override int P979192 {get{return P209654E.AtkRange;}}
		public override Skill[] P102364D {get{return P209654E.BishaSkills;}}
		/// <summary>
		/// Hits on a dead unit are ignored, so the kill events below fire only once, on the hit
		/// that causes the death.
		/// </summary>
		public override void Lost_HP(int A_0, AI_FightUnit A_1, DieEffect A_2, bool A_3, PiaoXueType A_4, byte A_5){
			if (P91B2)
				return;
			base.Lost_HP(A_0, A_1, A_2, A_3, A_4, A_5);
			if (P91B2){
				AI_Hero hero = A_1 as AI_Hero;
				if (hero != null){
					P9114.Event.M118D7D6(hero, this);
				}
				P9114.Event.M106D836(this, A_1);

				// A_3 adds one streak hit to the killer's side at the battlefield's current time.
				if (A_3){
					P9114.GetLianzhan(A_1.P9591DC).AddLianzhan(A_1, P9114.TotalLostTime, 1);
				}
			}
		}

		public override int P360E { get { return P209654E.JinshenSkill; } }

		public override void DoAI(){
			// The loop spends this unit's time budget. If M149D8B8 handles the step, the state
			// switch is skipped, and a FightST of 10 or more stops the loop.
			while (HasNotUsedTime && !P91B2){
				if (M149D8B8()){
				}
				else if ((int)base.ownerBattlefield.FightST >= 10){
					break;
				}
				else{
					switch (P9276){
						case HeroST.Moveing:
							SeekAndMove();
							break;
						case HeroST.None:
							ReduceAllTime();
							break;
						// Wait always turns back into Moveing, so an idle unit searches again on
						// the next pass.
						case HeroST.Wait:
							P9276 = HeroST.Moveing;
							break;
						case HeroST.Fighting:
							M136D814(F9F78);
							break;
					}
				}
			}
		}
		
		public void M135B(){
			if ((SoldierType)P209654E.Type == SoldierType.ZhangAi){
				return;
			}
			// Soldiers are searched before fighters; fighters are tried only when no soldier was
			// found. The range values are subtracted, so units that are nearer, or on the same
			// row, rank as closer.
			float tonghang = MonoEX.Singleton<SData_FightKeyValue>.Single.GetArmyTonghangByType(P209654E.Type);
			float fixtonghang = MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToArmyDis;
			// The sentinel is larger than any expected distance, so the first live candidate
			// always replaces it.
			float minLen = 10000000;
			AI_FightUnit t = null;
			
			AI_Battlefield bf = P9114;
			float curNodeX = P9256.F528C;
			float curNodeY = P9256.F4449993;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			for (int n = ls.Count, i = 0; i < n; i++){
				ArmySquare nei = ls[i];
				if (nei.F4495B4 == this.F7206.F4495B4)
					continue;
				FindNearestIn(nei.F439662 , curNodeX , curNodeY , fixtonghang , tonghang , ref minLen , ref t);
			}
			
			if (t == null){
				for (int n = ls.Count, i = 0; i < n; i++){
					ArmySquare nei = ls[i];
					if (nei.F4495B4 == this.F7206.F4495B4)
						continue;
					FindNearestIn(nei.F429682 , curNodeX , curNodeY , fixtonghang , tonghang , ref minLen , ref t);
				}
			}
			
			if (t != null){
				P9174 = t;
			}
		}
		
		private void FindNearestIn(HashSet<AI_FightUnit> A_0 , float A_1, float A_2, float A_3, float A_4, ref float A_5, ref AI_FightUnit A_6){
			foreach (AI_FightUnit e in A_0){
				if (e.P91B2)
					continue;
				FightGrid toNode = e.P9256;
				// Example: distance 50 to a soldier on the same row, with A_3=10 and A_4=5, gives
				// len 35.
				float d = AIExtension.Distance(A_1, A_2, toNode.F528C, toNode.F4449993);
				float len = d;
				if (e.P9691B2 == UnitType.Soldiers){
					len -= A_3;
				}
				if (e.P9256.F446F4BB == P9256.F446F4BB){
					len -= A_4;
				}
				if (len < A_5){
					A_5 = len;
					A_6 = e;
				}
			}
		}

		/// <summary>
		/// 找与自己最近的敌方士兵
		/// </summary>
		public override AI_FightUnit FindEnemy(bool A_0){
			// When P9192 holds, or for ZhangAi units, the locked target is returned as it is, even
			// when it is null.
			if (P9192 || (SoldierType)P209654E.Type == SoldierType.ZhangAi){
				// 玩家手动开打时 进入战斗状态后 始终锁定一个明确敌人，
				// 如果所有敌人都死光了 那么无法继续战斗
				return P9174;
			}
			
			float armyNodeDis = MonoEX.Singleton<SData_FightKeyValue>.Single.GetArmyTonghangByType(SoldierType.Dao);
			float fixArmyNodeDis = MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToArmyDis;
			float minLen = 10000000;
			AI_FightUnit resultEnemy = null;
			
			AI_Battlefield bf = P9114;
			List<ArmySquare> ls = bf.m_ArmySquareList;
			int num = ls.Count;
			FightGrid curNode = P9256;
			float curNodeX = curNode.F528C;
			float curNodeY = curNode.F4449993;
			
			// Here the nearest one wins. Soldiers are only looked at when A_0 is set. The squad's
			// F6CDD is always a candidate and does not get the fixArmyNodeDis discount.
			if (P91DC){
				for (int i = 0; i < num; i++){
					ArmySquare nei = ls[i];
					if (nei.F4495B4 == this.F7206.F4495B4)
						continue;
					if (A_0){  // 下一方块优先看士兵，有再进入看将领攻击感化范围内的目标
						foreach (AI_Soldier e in nei.F419616){
							if (e.P91B2){
								continue;
							}
							FightGrid toNode = e.P9256;
							float d = AIExtension.Distance(curNodeX, curNodeY, toNode.F528C, toNode.F4449993);
							float len = d - fixArmyNodeDis;
							if (e.P9256.F446F4BB == this.P9256.F446F4BB){
								len -= armyNodeDis;
							}
							if (len < minLen){
								minLen = len;
								resultEnemy = e;
							}
						}
					}
					if (nei.F6CDD != null && !nei.F6CDD.P91B2){
						FightGrid toNode = nei.F6CDD.P9256;
						float d = AIExtension.Distance(curNodeX, curNodeY, toNode.F528C, toNode.F4449993);
						float len = d;
						if (toNode.F446F4BB == this.P9256.F446F4BB){
							len -= armyNodeDis;
						}
						if (len < minLen){
							minLen = len;
							resultEnemy = nei.F6CDD;
						}
					}
				}
				
				return resultEnemy;
			}
			
			// Until some candidate is within attack range, the nearest one wins. After that, only
			// in-range candidates with a larger len replace it, so the farthest unit in range is
			// chosen.
			int atkrng = P209654E.AtkRange;
			bool hasR = false;
			for (int i = 0; i < num; i++){
				ArmySquare nei = ls[i];
				if (nei.F4495B4 == this.F7206.F4495B4)
					continue;
				if (A_0){  // 下一方块优先看士兵，有再进入看将领攻击感化范围内的目标
					foreach (AI_Soldier e in nei.F419616){
						if (e.P91B2){
							continue;
						}
						FightGrid toNode = e.P9256;
						float d = AIExtension.Distance(curNodeX, curNodeY, toNode.F528C, toNode.F4449993);
						float len = d - fixArmyNodeDis;
						if (e.P9256.F446F4BB == this.P9256.F446F4BB){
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
				if (nei.F6CDD != null && !nei.F6CDD.P91B2){
					FightGrid toNode = nei.F6CDD.P9256;
					float d = AIExtension.Distance(curNodeX, curNodeY, toNode.F528C, toNode.F4449993);
					float len = d;
					if (toNode.F446F4BB == this.P9256.F446F4BB){
						len -= armyNodeDis;
					}
					if (!hasR){
						if (AIExtension.IsWithinCellRange(this, nei.F6CDD, atkrng)){
							hasR = true;
						}
						if (len < minLen){
							minLen = len;
							resultEnemy = nei.F6CDD;
						}
					}
					else if (len > minLen && AIExtension.IsWithinCellRange(this, nei.F6CDD, atkrng)){
						minLen = len;
						resultEnemy = nei.F6CDD;
					} 
				}
			}
			
			return resultEnemy;
		}

	}
}
