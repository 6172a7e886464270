/*
 * Provides two IDisplayPart implementations that respond to display keys. AnimAudioTrigger handles
 * only PlayAudio keys: it sets its YQ2LightAudio to the key's audio id and restarts it.
 * HeroPowerBar keeps a 2D box pinned to the hero actor's 3D bone through a PosTrack2D that it
 * registers with the manager. On a Yinchang key, HeroPowerBar fills a progress bar and fades it
 * in; Update then counts a hide delay down by frame time and fades the bar out when the delay runs
 * out. When the resources report an attack, each cast start, end or cancel is mirrored on the
 * fight window's left hero panel.
 */
using System;
using DG.Tweening;

namespace MelneLor
{
	/// <summary>
	/// 动画关键帧触发的音效
	/// </summary>
	class AnimAudioTrigger : IDisplayPart
	{
		YQ2LightAudio m_audio;
		public AnimAudioTrigger(YQ2LightAudio au)
		{
			m_audio = au;
		}
		public void Update(float iframe_ms) { }
		public void OnYChanged(float yval) { }
		/// <summary>
		/// Every callback except this one is empty, so the trigger reacts to no display event other
		/// than a PlayAudio key.
		/// </summary>
		public void OnKeyChanged(DP_Key dk)
		{
			if (dk.KeyType == DPKeyType.PlayAudio)
			{
				DPKey_PlayAudio pa = dk as DPKey_PlayAudio;
				// The id is set before ReStart so that the restart plays the audio named by this
				// key.
				m_audio.AudioID = pa.AudioID;

				m_audio.ReStart();

			}
		}
		public void OnTransformChanged() { }
		public void SetAlpha(float fAlpha) { }
		public void SetBrightness(float fBrightness) { }
		public void Destroy() { }

		public void OnUISet3DPos(UnityEngine.Vector3 pos) { }

		/// <summary>
		/// This trigger returns 1 here, while HeroPowerBar returns 0.
		/// </summary>
		public float P3E3C
		{
			get
			{
				return 1;
			}
		}
	}

	/// <summary>
	/// 自己的武将吟唱进度条
	/// </summary>
	class HeroPowerBar : IDisplayPart
	{
		UnityEngine.GameObject m_box;
		UIProgressBar m_powerBar;
		/// <summary>
		/// Holds the time left before the fade-out and is counted down in the same units as
		/// iframe_ms. A cast sets it to dpk.len and a cancel sets it to 0.1; at zero or below,
		/// Update does nothing.
		/// </summary>
		float m_hideDelay;
		/// <summary>
		/// Both tween fields are nulled in OnKill, so a non-null value means the tween is still
		/// live.
		/// </summary>
		Tweener m_alphaTween;
		Tweener m_valueTween;
		BelowPanelResources m_resources;
		PosTrack2D m_posTrack;
		public HeroPowerBar(UnityEngine.Camera c3d, UnityEngine.Camera c2d, PosTrack2DManage mgr, BelowPanelResources bpr, UnityEngine.GameObject real2Dbox)
		{
			m_box = real2Dbox;
			m_posTrack = MemoryManage.Create<PosTrack2D>(new PosTrack2D());
			m_posTrack.Obj2D = real2Dbox;

			float sncale;
			UnityEngine.Transform bone;
			// Gets the hero's bone transform so the 2D box can follow it; the scale output is not
			// used.
			DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(bpr.HeroActorID, out bone, out sncale);

			m_posTrack.Obj3D = bone.gameObject;
			m_posTrack.Camera3D = c3d;
			m_posTrack.Camera2D = c2d;
			mgr.Add(m_posTrack);

			UnityEngine.GameObject powerGo = real2Dbox.transform.Find("power").gameObject;
			m_powerBar = powerGo.GetComponent<UIProgressBar>();
			// The bar stays invisible until the first Yinchang key fades it in.
			m_powerBar.alpha = 0;

			m_resources = bpr;
		}

		public void OnTransformChanged() { }
		public void OnYChanged(float yval) { }
		public void SetBrightness(float fBrightness) { }
		public void Update(float iframe_ms)
		{
			// Example: a delay of 0.5 with frames of 0.2 goes 0.3, then 0.1, then -0.1, so the
			// fade starts on the third frame.
			if (m_hideDelay > 0)
			{
				m_hideDelay -= iframe_ms;
				if (m_hideDelay <= 0)
				{
					// The old alpha tween is killed first so that two tweens do not write alpha at
					// once; the fade then runs from the current alpha to 0 over 0.3.
					if (m_alphaTween != null)
						m_alphaTween.Kill();
					m_alphaTween = DOTween.To(() => {
						return m_powerBar.alpha;
					}, (float v) => {
						m_powerBar.alpha = v;
					}, 0, 0.3f).SetEase(Ease.Linear).SetAutoKill().OnKill(() =>
					{
						m_alphaTween = null;
					});
					if (m_resources.IsAttack)
					{
						wnd_fight.Single.LeftHeroPanel.SetCast(m_resources.Cid, 0, false);
					}
				}
			}
		}
		public void OnUISet3DPos(UnityEngine.Vector3 pos) { }

		public void OnKeyChanged(DP_Key dk)
		{
			var ktype = dk.KeyType;
			switch (ktype)
			{
				case DPKeyType.Yinchang:
					DPKey_Yinchang dpk = dk as DPKey_Yinchang;
					// A positive length starts a cast; zero or a negative length cancels the
					// current one.
					if (dpk.len > 0)
					{
						if (m_valueTween != null)
							m_valueTween.Kill();
						// The value is reset to 0 so that each cast fills from empty to 1 over
						// dpk.len.
						m_powerBar.value = 0;
						m_valueTween = DOTween.To(() => { return m_powerBar.value; }, (float v) =>
						{
							m_powerBar.value = v;
						}, 1, dpk.len).SetEase(Ease.Linear).SetAutoKill().OnKill(() =>
						{
							m_valueTween = null;
						});

						if (m_alphaTween != null)
							m_alphaTween.Kill();
						m_alphaTween = DOTween.To(() => { return m_powerBar.alpha; }, (float v) =>
						{
							m_powerBar.alpha = v;
						}, 1, 0.3f).SetEase(Ease.Linear).SetAutoKill().OnKill(() => { m_alphaTween = null; });
						// The hide delay equals the fill time, so the fade-out begins about when
						// the bar reaches full.
						m_hideDelay = dpk.len;

						if (m_resources.IsAttack)
						{
							wnd_fight.Single.LeftHeroPanel.SetCast(m_resources.Cid, dpk.len, false);
						}
					}
					else
					{
						if (m_alphaTween != null)
						{
							m_alphaTween.Kill();
							m_alphaTween = null;
						}
						if (m_valueTween != null)
						{
							m_valueTween.Kill();
							m_valueTween = null;
						}
						// Cancelling freezes the bar at its current value and alpha; it then fades
						// out after 0.1.
						m_hideDelay = 0.1f;

						if (m_resources.IsAttack)
						{
							// The third argument is true only on cancel, whereas a start or a
							// normal finish passes false.
							wnd_fight.Single.LeftHeroPanel.SetCast(m_resources.Cid, 0, true);
						}
					}

					break;
			}
		}
		public void SetAlpha(float fAlpha)
		{
			m_powerBar.alpha = fAlpha;
		}
		public void Destroy()
		{
			if (m_alphaTween != null)
			{
				m_alphaTween.Kill();
				m_alphaTween = null;
			}
			if (m_valueTween != null)
			{
				m_valueTween.Kill();
				m_valueTween = null;
			}
		}
		public float P3E3C
		{
			get
			{
				return 0;
			}
		}
	}
}
