/*
 * Collects the fight's events in one static place. Each Raise method calls its event only when it
 * has at least one subscriber, so raising an event that has no subscribers does nothing. Handlers
 * run synchronously on the caller's thread in subscription order. An exception in one handler
 * passes back to the raiser and skips the handlers after it.
 */
using System;
namespace MelneLor {
	/** 战斗空间所用委托定义 */
	static class FightEventHub {
		/* Npc事件的状态变化 */
		public delegate void FightNpcEventDoneHandler(FightNpcEvent ftNpcEvent);
		public static event FightNpcEventDoneHandler OnFightNpcEventDone;

		/* 单位开始移动事件（普通或巡航，带范围或不带范围） */
		public delegate void ActorMoveHandler(int actorGuid);
		public static event ActorMoveHandler OnActorMove;

		/* 战斗结束 */
		public delegate void FightEndHandler(FightResult ftResult);
		public static event FightEndHandler OnFightEnd;

		/* 屠神第N层的连展变化 */
		public delegate void LianzhanChangedHandler(int val);
		public static event LianzhanChangedHandler OnLianzhanChanged;

		/* Npc事件因为条件满足而启动 */
		public delegate void NpcEventStartHandler(int npcEventID);
		public static event NpcEventStartHandler OnNpcEventStart;

		/* 屠神第N层的被击破的守备的数量变更了 */
		public delegate void KillSBCountChangedHandler(int room);
		public static event KillSBCountChangedHandler OnKillSBCountChanged;

		/* 给目标单位添加了buff */
		public delegate void AddBuffHandler(ArmyFlag from, ArmyFlag to, int buff_gid, int buff_id, int ms, int grade);
		public static event AddBuffHandler OnAddBuff;

		/* 解除了目标单位身上的buff */
		public delegate void RemoveBuffHandler(ArmyFlag to, int buff_gid, int io);
		public static event RemoveBuffHandler OnRemoveBuff;

		/* BOSS蓄力 */
		public delegate void StartChargeHandler();
		public static event StartChargeHandler OnStartCharge;

		/* 主动技能生效 */
		public delegate void ShoudongActiveHandler(ArmyFlag who, int arg1, int arg2);
		public static event ShoudongActiveHandler OnShoudongActive;

		/* 场景加载完成时，首次获得触控权 */
		public static event System.Action OnFirstTouchScene;

		/* 自己进攻的队伍的第N个人死了 */
		public delegate void HeroDieHandler(int idx, ArmyFlag af);
		/// <summary>
		/// Subscribers receive the index within the attacking team and the ArmyFlag of the side
		/// that died.
		/// </summary>
		public static event HeroDieHandler OnHeroDie;
		public static void RaiseHeroDie(int idx, ArmyFlag af) { if (OnHeroDie != null) OnHeroDie(idx, af); }
		/// <summary>
		/// The arguments map by position, not by name: type becomes buff_gid and grid becomes
		/// buff_id.
		/// </summary>
		public static void RaiseAddBuff(ArmyFlag af, ArmyFlag target, int type, int grid, int ms, int grade) { if (OnAddBuff != null) OnAddBuff(af, target, type, grid, ms, grade); }
		/// <summary>
		/// grid is passed as buff_gid, and io is passed on unchanged.
		/// </summary>
		public static void RaiseRemoveBuff(ArmyFlag af, int grid, int io) { if (OnRemoveBuff != null) OnRemoveBuff(af, grid, io); }
		public static void RaiseKillSBCountChanged(int room) { if (OnKillSBCountChanged != null) OnKillSBCountChanged(room); }
		public static void RaiseNpcEventStart(int npceventID) { if (OnNpcEventStart != null) OnNpcEventStart(npceventID); }
		public static void RaiseStartCharge() { if (OnStartCharge != null) OnStartCharge(); }
		public static void RaiseFightNpcEventDone(FightNpcEvent ftNpcEvt) { if (OnFightNpcEventDone != null) OnFightNpcEventDone(ftNpcEvt); }
		public static void RaiseActorMove(int actorGuid) { if (OnActorMove != null) OnActorMove(actorGuid); }
		public static void RaiseFightEnd(FightResult ftResult) { if (OnFightEnd != null) OnFightEnd(ftResult); }
		public static void RaiseLianzhanChanged(int val) { if (OnLianzhanChanged != null) OnLianzhanChanged(val); }
		public static void RaiseFirstTouchScene() { if (OnFirstTouchScene != null) OnFirstTouchScene(); }
		/// <summary>
		/// skill_gid and skill_id reach handlers as arg1 and arg2, in that order.
		/// </summary>
		public static void RaiseShoudongActive(ArmyFlag who, int skill_gid, int skill_id) { if (OnShoudongActive != null) OnShoudongActive(who, skill_gid, skill_id); }
	};
}
