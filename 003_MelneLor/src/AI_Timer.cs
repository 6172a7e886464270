/*
 * A countdown timer. Start loads the time, AddTime subtracts elapsed time while running, and
 * Update fires OnComplete once the remainder is at or below zero. IsRuning reports whether any
 * time remains, not the running flag.
 */
using UnityEngine;
using System;

public class AI_Timer {
	bool isRuning=false;

	float m_Time=0;
	public event Action OnComplete;

	public void Start(float time)
	{
		m_Time = time;
		isRuning = true;
	}

	public void Stop()
	{
		m_Time = 0;
		isRuning = false;
	}
	public void AddTime(float time)
	{
		if(!isRuning)return;

		m_Time -= time;
	}

	public void Update(){

		if(!isRuning)return;

		if(m_Time <= 0){
			isRuning = false;
			OnComplete();
		}
	}

	//这个计时器是否在计时中
	public bool IsRuning{
		get{
			return m_Time>0;
		}
	}

}
