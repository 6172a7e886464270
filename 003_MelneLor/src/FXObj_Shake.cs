/*
 * Plays a shake through ShakeManage as an effect object. Switching the active state kills any
 * running tweener, and switching on starts a new shake. Update adds up elapsed time and, in Loop
 * and LiveLoop modes, restarts the shake each time LiveTime passes.
 */
using DG.Tweening;

class FXObj_Shake:IFXObj
{
	ShakeManage m_shakeManage;
	VibrationInfo m_shakeInfo;
	float lostTime;
	bool m_isActive;
	Tweener m_Tweener;

	public FXObj_Shake(ShakeManage shakeManage, VibrationInfo shakeInfo)
	{	
		m_shakeManage = shakeManage;
		m_shakeInfo = shakeInfo;
	}

	public void SetActive(bool isActive)
	{
		// Repeating the current state does nothing, so an active shake is not restarted midway.
		if(m_isActive == isActive)
			return;
		m_isActive = isActive;
		Destroy();
		if(m_isActive)
		{
			m_Tweener = m_shakeManage.Shake(m_shakeInfo.Vibration, m_shakeInfo.LiveTime);
		}
	}

	public void Destroy()
	{
		if(m_Tweener != null && m_Tweener.IsActive())
		{
			m_Tweener.Kill();
		}
	}

	public void Update(float lostTime)
	{
		this.lostTime += lostTime;
		if(m_shakeInfo.AnimMode == VibrationAnimMode.Loop||
			m_shakeInfo.AnimMode == VibrationAnimMode.LiveLoop)
		{
			if(this.lostTime > m_shakeInfo.LiveTime)
			{
				// Subtracting instead of zeroing keeps the overshoot: with LiveTime 1.0 and an
				// accumulated 1.25, the next cycle starts with 0.25 already counted.
				this.lostTime -= m_shakeInfo.LiveTime;
				Destroy();
				m_Tweener = m_shakeManage.Shake(m_shakeInfo.Vibration, m_shakeInfo.LiveTime);
			}
		}
	}
	
	public void SetVolume(float soundVolume){}
	public bool NeedUpdate{get{return true;}}
}
