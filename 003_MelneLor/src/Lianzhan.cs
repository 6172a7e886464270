/*
 * Counts one side's hero kills and kill chains in a battle and plays configured audio cues at set
 * counts. A call to AddLianzhan within LianzhanTime of the previous call adds to the current
 * chain. A later call closes that chain and starts a new one with a fresh battlefield id.
 */
using System;

/// <summary>
/// 击杀与连战信息
/// </summary>
public class Lianzhan
{
	/// <summary>
	/// Values below 1, including the initial -1, mean no chain has started yet.
	/// </summary>
	private int m_LianzhanID = -1;
	/// <summary>
	/// 杀戮英雄数量
	/// </summary>
	private int m_KillHeroCount = 0;

	public int KillHeroCount
	{
		get { return m_KillHeroCount; }
	}
	/// <summary>
	/// 当前连战音频索引
	/// </summary>
	private int m_LianzhanAudioFXIdx = 0;
	/// <summary>
	/// 记录连战次数
	/// </summary>
	private int m_LianzhanNum = 0;
	/// <summary>
	/// 上次击杀的时间，用于判断连战的时效性
	/// </summary>
	private float m_LastLianzhanTime = 0.0f;
	/// <summary>
	/// 战场
	/// </summary>
	private AI_Battlefield OwnerBattlefield = null;
	/// <summary>
	/// 队伍
	/// </summary>
	private ArmyFlag Flag = ArmyFlag.Attacker;


	public Lianzhan(AI_Battlefield battlefield, ArmyFlag flag)
	{
		OwnerBattlefield = battlefield;
		Flag = flag;
	}
	/// <summary>
	/// 添加杀戮英雄的次数，用于判断是否触发相应的音频内容
	/// </summary>
	public void AddShadi(AI_Hero unit, float time)
	{
		++m_KillHeroCount;

		if (Flag == ArmyFlag.Attacker && OwnerBattlefield.GetFightParameter().PlayShadiAudio)
		{
			// The first kill plays cue 0, the second plays cue 1, and so on; kills past the end of
			// the table play nothing.
			int nIndex = m_KillHeroCount - 1;

			if (nIndex < SData_FightKeyValue.Single.ShadiAudioFx.Length)
			{
				MelneLor.AudioFxHelper.CreateAtPosition(time, SData_FightKeyValue.Single.ShadiAudioFxObj[nIndex], OwnerBattlefield, 0f, 0f, 0f, 1f, 0f, true);
			}
		}
	}
	/// <summary>
	/// 添加连战的参数
	/// </summary>
	public void AddLianzhan(MelneLor.AI_FightUnit unit, float time, short num)
	{
		if (m_LianzhanID < 1)
		{
			m_LianzhanID = OwnerBattlefield.NewDPID;
			m_LianzhanNum = (int)num;
			m_LianzhanAudioFXIdx = 0;
		}
		else if (time - m_LastLianzhanTime > SData_FightKeyValue.Single.LianzhanTime)
		{
			// Reporting -1 closes the old chain before the new id is taken.
			OwnerBattlefield.Event.SetLianZhan(unit, m_LianzhanID, -1);
			m_LianzhanID = OwnerBattlefield.NewDPID;
			m_LianzhanNum = (int)num;
			m_LianzhanAudioFXIdx = 0;
		}
		else
		{
			m_LianzhanNum += (int)num;
		}

		int nLianzhan = m_LianzhanNum;
		m_LastLianzhanTime = time;

		OwnerBattlefield.Event.SetLianZhan(unit, m_LianzhanID, nLianzhan);

		if (unit.Flag == ArmyFlag.Attacker)
		{
			OwnerBattlefield.WorldActor.SetLianZhan(time, nLianzhan);

			// With LianzhanNO {3, 5}, cue 0 plays when the chain reaches 3 and cue 1 plays at 5.
			// The index then becomes -1, which ends cues for this chain. Only one threshold is
			// checked per call.
			if (m_LianzhanAudioFXIdx >= 0 && m_LianzhanNum >= SData_FightKeyValue.Single.LianzhanNO[m_LianzhanAudioFXIdx])
			{
				MelneLor.AudioFxHelper.CreateAtPosition(time, SData_FightKeyValue.Single.LianzhanAudioFxObj[m_LianzhanAudioFXIdx], OwnerBattlefield, 0f, 0f, 0f, 1f, 0f, true);
				++m_LianzhanAudioFXIdx;

				if (m_LianzhanAudioFXIdx >= SData_FightKeyValue.Single.LianzhanNO.Length)
				{
					m_LianzhanAudioFXIdx = -1;
				}
			}
		}
	}
}
