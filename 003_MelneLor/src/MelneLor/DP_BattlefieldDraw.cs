/*
 * Advances and draws the battle each frame. LateUpdate scales Unity's frame time by the fight
 * speed and passes it to UpdateFrame. UpdateFrame adds it to the total elapsed time, capped when
 * MaxTotalLostTime is positive. Outside FA528 mode it then works under the AI mutex: it replays
 * queued commands, runs the AI up to that time, births due actors, draws them and handles stateful
 * commands. Finally it signals the AI thread. Reset must run before RandomInt, since m_Random is
 * only created there.
 */
using System.Collections.Generic;
using UnityEngine;
namespace MelneLor
{
	class DP_BattlefieldDraw :MonoBehaviour
	{
		static public DP_BattlefieldDraw Single=null;

		
		public DP_BattlefieldDraw()
		{
			Single=this;
		}
		/// <summary>
		/// Assumes the timeline is ordered by BirthTime. It pops actors from the front while they
		/// are due and stops at the first one that is not. In FBBF2 mode the born actors are also
		/// kept for DetachActors.
		/// </summary>
		void DPActorBirth()
		{
			float lostTime=Single.TotalLostTime;
			LinkList<DrawActorBase> timeLine	=AI_Single.Battlefield.DPTimeLine.Actors;
			LinkList<DrawActorBase>.Node	InfoNode		=timeLine.Front;
			while(InfoNode!=null)
			{
				if(InfoNode.v.BirthTime<=lostTime)
				{
					DrawActorBase	actor		=InfoNode.v;
					m_CurrBattlefieldShown.OnActorBirth(actor);
					timeLine.PopFront();
					InfoNode=timeLine.Front;
					if(NeedSaveKeys)
					{
						m_DieActors.Add(actor);
					}
				}
				else
				{
					break;
				}
			}
		}
		/// <summary>
		/// A value of zero or below means no cap; Reset sets it back to -1.
		/// </summary>
		public float MaxTotalLostTime=-1f;
		VisibleDrawer	m_VisibleMode		=MemoryManage.Create<VisibleDrawer>(new VisibleDrawer());
		HiddenDrawer	m_HiddenMode		=MemoryManage.Create<HiddenDrawer>(new HiddenDrawer());
		List<DrawActorBase>	m_DieActors		=MemoryManage.Create<List<DrawActorBase>>(new List<DrawActorBase>());
		public enum DrawMode			:int
		{
			FBBF2,
			F308D,
			FA528,
		}
		bool NeedSaveKeys
		{
			get
			{ 
				return (m_ShownMode==DrawMode.FBBF2 );
			}
		}
		void LateUpdate()
		{

			// FA528 runs without a battlefield; other modes wait until one exists with FightST at
			// least 1.
			if( m_ShownMode!=DrawMode.FA528)
			{
				if( AI_Single.Battlefield==null || (int)AI_Single.Battlefield.FightST<1 )
				{
					return;
				}
			}
			// While paused the frame time is 0. Otherwise, for example, 0.016 s at speed 60 gives
			// 0.96.
			float 	frameLostTime		=m_isPause?0:Time.deltaTime*m_FightSpeed;
			// The AI look-ahead is 0.2 times the speed, so 0.2 at speed 1.
			UpdateFrame(frameLostTime,1f/5*m_FightSpeed);
		}
		public void UpdateFrame(float frameLostTime,float aiOneFrameTime)
		{
			if(MaxTotalLostTime >0)
			{
				// Example: total 9.5, frame 1, cap 10 gives a frame of 0.5 and a total of 10. Once
				// the cap is reached, every later frame is 0.
				if(m_totalLostTime+frameLostTime>MaxTotalLostTime)
				{
					frameLostTime=MaxTotalLostTime-m_totalLostTime;
					m_totalLostTime=MaxTotalLostTime;
				}
				else
				{
					m_totalLostTime+=frameLostTime;
				}
			}
			else
			{
				m_totalLostTime+=frameLostTime;
			}
			// The drawer and speed are chosen lazily on the first frame after Reset. The speed
			// only takes effect from the next LateUpdate.
			if(m_CurrBattlefieldShown==null)
			{
				if(m_ShownMode==DrawMode.FBBF2)
				{
					m_FightSpeed=60;
					m_CurrBattlefieldShown=m_HiddenMode;
				}
				else
				{
					m_FightSpeed=1;
					m_CurrBattlefieldShown=m_VisibleMode;
				}
			}
			
			m_CurrBattlefieldShown.Update0(frameLostTime);
			if( m_ShownMode ==DrawMode.FA528)
			{
				DPActorBirth();
				m_CurrBattlefieldShown.DrawActors(frameLostTime,NeedSaveKeys);
			}
			else 
			{
				
				// Queued commands must be applied before T_Do, so the AI sees them when it runs up
				// to the current time.
				lock(AI_Thread.Single.MutexLock)
				{
					if( m_ActiveCmd.Count>0 )
					{
						foreach( BattleEvent activeCmd in m_ActiveCmd )
						{
							BattlefieldEventHandler.HandleEvent(AI_Single.Battlefield,activeCmd);
						}
						m_ActiveCmd.Clear();
					}
					AI_Thread.Single.T_SetEndTime(m_totalLostTime);
					AI_Thread.Single.T_Do();
					
					DPActorBirth();
					
					m_CurrBattlefieldShown.DrawActors(frameLostTime,NeedSaveKeys);
					// The end time is moved one look-ahead step past the current time, which lets
					// the AI thread run ahead once Event.Set wakes it.
					AI_Thread.Single.T_SetEndTime(m_totalLostTime+aiOneFrameTime);
					DoRCmd();
				}
				AI_Thread.Single.Event.Set();
			
			}
			m_CurrBattlefieldShown.Update2(frameLostTime);
		}
		List<StatefulBattleEvent>	m_RCmdList	=MemoryManage.Create<List<StatefulBattleEvent>>(new List<StatefulBattleEvent>());
		void DoRCmd()
		{
			if( m_RCmdList.Count<1)
			{
				return;
			}
			// The index only advances when an entry is kept, because RemoveAt shifts the later
			// entries down.
			for(int i=0;i<m_RCmdList.Count;)
			{
				StatefulBattleEvent	cmd		=m_RCmdList[i];
				if( cmd.State==StatefulBattleEvent.EventState.Accepted && cmd.EventType==BattleEventType.F2428 )
				{
					ReleaseSkillEvent		heroCmd		=cmd as ReleaseSkillEvent;
					if(heroCmd.Side==ArmyFlag.Attacker )
					{
						wnd_fight.Single.LeftHeroPanel.HideShoudongIcon(heroCmd.SkillInstanceId);
					}
					else
					{
						wnd_fight.Single.RightHeroPanel.HideShoudongIcon(heroCmd.SkillInstanceId);
					}
				}
				// Pending entries stay in the list and are revisited every frame.
				if( cmd.State!=StatefulBattleEvent.EventState.Pending )
				{
					m_RCmdList.RemoveAt(i);
				}
				else
				{
				  ++i;
				}
			}
		}
		/// <summary>
		/// Reseeding with 1 makes RandomInt repeat the same sequence after each Reset.
		/// </summary>
		public void Reset()
		{
			m_CurrBattlefieldShown=null;
			m_RCmdList.Clear();
			m_DieActors.Clear();
			m_totalLostTime=0;
			m_Random=MemoryManage.Create<QKRandom>(new QKRandom(1));
			m_ActiveCmd.Clear();
			m_isPause=false;
			m_VisibleMode.Reset();
			m_HiddenMode.Reset();
			MaxTotalLostTime=-1f;
			m_ShownMode=DrawMode.F308D;
		}
		public int RandomInt(int min,int max)
		{
			return m_Random.RangeI(min,max);
		}
		List<BattleEvent> m_ActiveCmd			=MemoryManage.Create<List<BattleEvent>>(new List<BattleEvent>());
		DrawMode	m_ShownMode= DrawMode.F308D;
		float	m_FightSpeed= 1;
		QKRandom m_Random;
		float m_totalLostTime=0;
		/// <summary>
		/// Stateful events are always tracked. Non-immediate commands wait until the next
		/// UpdateFrame outside FA528 mode.
		/// </summary>
		public void PushAICmd(BattleEvent cmd,bool immediately)
		{
			StatefulBattleEvent rCmd =cmd as StatefulBattleEvent;
			if(rCmd!=null)
			{
				m_RCmdList.Add(rCmd);
			}
			if(immediately )
			{
				lock(AI_Thread .Single.MutexLock)
				{
					BattlefieldEventHandler.HandleEvent(AI_Single.Battlefield,cmd);
				}
			}
			else
			{
				m_ActiveCmd.Add(cmd);
			}
		}
		public float TotalLostTime
		{
			get
			{
				return m_totalLostTime;
			}
		}
		bool m_isPause=false;
		public void OnPause(bool isPause)
		{
			m_isPause=isPause;
		}
		IActorDrawer m_CurrBattlefieldShown;
		public VisibleDrawer VisibleMode
		{
			get
			{
				return m_VisibleMode;
			}
		}
		/// <summary>
		/// Hands the caller the current list and starts a new one, so the next born actors do not
		/// reach that caller.
		/// </summary>
		public List<DrawActorBase> DetachActors()
		{
			List<DrawActorBase> actors=m_DieActors;
			m_DieActors=MemoryManage.Create<List<DrawActorBase>>(new List<DrawActorBase>());
			return actors;
		}
		public DrawMode ShownMode
		{
			get
			{
				return m_ShownMode;
			}
			set
			{
				m_ShownMode=value;
			}
		}
    }
}
