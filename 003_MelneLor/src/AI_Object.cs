/*
 * Keeps one battlefield participant's own clock and compares it with the battlefield's
 * TotalLostTime. OnJoin must run first, because it stores the battlefield that the clamping
 * methods and the remaining-time properties read. Before OnJoin, those members throw on the null
 * battlefield, except ReduceAllTime, which just returns.
 */
using UnityEngine;

public class AI_Object {

	public const float NormalBrightness = 1.2f;
	public const float HightBrightness = 2.5f;

	private float m_CurrTime;
    protected AI_Battlefield ownerBattlefield;
 
	public virtual void OnJoin(AI_Battlefield battlefield,float joinTime)
	{
        ownerBattlefield = battlefield;
		ResetTime (joinTime);
	}

	public void ResetTime(float joinTime)
	{
		m_CurrTime = joinTime;
	}

	/// <summary>
	/// Adds the argument to the clock, so a positive value moves it forward.
	/// </summary>
	public void ReduceTime(float time)
	{
		this.m_CurrTime+=time;
	}

    public void ReduceAllTime()
    {
        if (ownerBattlefield == null || m_CurrTime >= ownerBattlefield.TotalLostTime) return;
        m_CurrTime = ownerBattlefield.TotalLostTime;
    }

	/// <summary>
	/// The argument is ignored. If the clock has reached TotalLostTime, it is pulled just below it:
	/// with a total of 5 and a clock of 6, it becomes 4.999, so HasNotUsedTime turns true.
	/// </summary>
	public void ObtainActionTime(float currTime)
	{
		if(m_CurrTime >= ownerBattlefield.TotalLostTime)
		{
			m_CurrTime = ownerBattlefield.TotalLostTime-0.001f;

		}
	}
	public float CurrTime{
		get{return m_CurrTime;}
	}

	public bool HasNotUsedTime{
		get{return ownerBattlefield.TotalLostTime > m_CurrTime;}
	}

	public float NotUsedTime{
		//未使用的时间
		get{return ownerBattlefield.TotalLostTime - m_CurrTime;}
	}


}
