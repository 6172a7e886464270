/// <summary>
/// Plays randomly chosen ambient audio for the scene given by sceneid, repeating after each clip's
/// LiveTime plus the scene's MusicInterval.
/// </summary>
internal class CM_AmbientSound : UnityEngine.MonoBehaviour
{
	public int sceneid;

	private YQ2AudioFx m_AudioFx;

	private float m_NextPlayTime;

	public void Play()
	{
		SenceDefineInfo senceDefineInfo = MonoEX.Singleton<SData_SenceDefine>.Single.Get(sceneid);
		// Returning here leaves m_NextPlayTime unchanged, so Update calls Play again on every
		// frame.
		if (senceDefineInfo == null || senceDefineInfo.SenceMusicAudiofxID.Length < 1)
		{
			return;
		}
		int num = senceDefineInfo.SenceMusicAudiofxID[MelneLor.DP_BattlefieldDraw.Single.RandomInt(0, senceDefineInfo.SenceMusicAudiofxID.Length - 1)];
		AudioFxInfo audioFxInfo = MonoEX.Singleton<SData_AudioFx>.Single.Get(num);
		if (audioFxInfo != null)
		{
			// Unscaled time ignores timeScale, so a slowed or paused game doesn't delay the next
			// track: at 100 s with LiveTime 60 and MusicInterval 10, Play runs again at 170.
			m_NextPlayTime = UnityEngine.Time.unscaledTime + audioFxInfo.LiveTime + senceDefineInfo.MusicInterval;
			if (m_AudioFx == null)
			{
				m_AudioFx = GameObjectExtension.AutoInstance<YQ2AudioFx>(base.gameObject);
			}
			m_AudioFx.AudioFxID = num;
			m_AudioFx.ReStart();
		}
	}

	private void Start()
	{
		m_AudioFx = GameObjectExtension.AutoInstance<YQ2AudioFx>(base.gameObject);
		Play();
	}

	private void Update()
	{
		if (UnityEngine.Time.unscaledTime >= m_NextPlayTime)
		{
			Play();
		}
	}
}
