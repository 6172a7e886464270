/*
 * Runs an overhead cast bar from Yinchang keys. OnKeyChanged starts a fill tween over the key's
 * len, fades the bar in over 0.3s and sets m_HideCountdown. Update is fed the frame time: it
 * counts that down, then fades the bar out and deactivates it when that fade is killed. With
 * m_NotifyPanel set, the left hero panel entry at m_Index is told when a cast starts, ends or is
 * cut. Destroy kills both tweens.
 */
using System;
using UnityEngine;
using DG.Tweening;


namespace MelneLor{
	internal class OverheadPowerBar
	{
		private GameObject m_Root;
		private UIProgressBar m_PowerBar;
		/// <summary>
		/// Seconds left before the fade-out starts; 0 or below means no countdown is running.
		/// </summary>
		private float m_HideCountdown;
		private DG.Tweening.Tweener m_AlphaTween;
		private DG.Tweening.Tweener m_ValueTween;
		private bool m_NotifyPanel;
		private int m_Index;
		private GameObject m_PowerObj;

		public OverheadPowerBar(GameObject root, bool notifyPanel, int index){
			m_Root = root;
			m_PowerObj = root.transform.Find("power").gameObject;
			m_PowerBar = m_PowerObj.GetComponent<UIProgressBar>();
			m_PowerBar.alpha = 0.0F;
			m_PowerObj.SetActive(false);
			m_NotifyPanel = notifyPanel;
			m_Index = index;
		}
		
		/// <summary>
		/// deltaTime is the frame time. When the countdown runs out, the bar fades over 0.3s and is
		/// deactivated when the fade tween is killed.
		/// </summary>
		public void Update(float deltaTime){
			if (m_HideCountdown > 0.0F){
				m_HideCountdown -= deltaTime;
				if (m_HideCountdown <= 0.0F){
					if (m_AlphaTween != null){
						m_AlphaTween.Kill(false);
					}
					m_AlphaTween = DG.Tweening.DOTween.To(()=>{return m_PowerBar.alpha;}, (float v)=>{m_PowerBar.alpha = v;}, 0.0F, 0.3F).SetEase(DG.Tweening.Ease.Linear).SetAutoKill(true).OnKill(delegate{
						m_AlphaTween = null;
						m_PowerObj.SetActive(false);
					});
					if (m_NotifyPanel){
						wnd_fight.Single.LeftHeroPanel.SetCast(m_Index, 0.0F, false);
					}
				}
			}
		}
		
		public void OnKeyChanged(DP_Key key){
			DPKeyType a = key.KeyType;
			if (a == DPKeyType.Yinchang){
				DPKey_Yinchang dPKey_Yinchang = (DPKey_Yinchang)key;
				if (dPKey_Yinchang.len > 0.0F){
					m_PowerObj.SetActive(true);
					if (m_ValueTween != null){
						m_ValueTween.Kill(false);
					}
					m_PowerBar.value = 0.0F;
					// The fill runs linearly from 0 to 1 over len seconds, so len 2 reaches 0.5
					// after 1s. Its OnKill reports the cast end to the panel, which also fires
					// when a new key or Destroy kills it early.
					m_ValueTween = DG.Tweening.DOTween.To(()=>{return m_PowerBar.value;}, (float v)=>{m_PowerBar.value = v;}, 1F, dPKey_Yinchang.len).SetEase(DG.Tweening.Ease.Linear).SetAutoKill(true).OnKill(delegate{
						m_ValueTween = null;
						if (m_NotifyPanel){
							wnd_fight.Single.LeftHeroPanel.EndCast(m_Index, false);
						}
					});
					// Killing a running fade-out fires its OnKill, which deactivates the bar, so
					// the bar is switched back on right after.
					if (m_AlphaTween != null){
						m_AlphaTween.Kill(false);
						m_PowerObj.SetActive(true);
					}
					m_AlphaTween = DG.Tweening.DOTween.To(()=>{return m_PowerBar.alpha;}, (float v)=>{m_PowerBar.alpha = v;}, 1F, 0.3F).SetEase(DG.Tweening.Ease.Linear).SetAutoKill(true).OnKill(delegate{
						m_AlphaTween = null;
					});
					m_HideCountdown = dPKey_Yinchang.len;
					if (m_NotifyPanel){
						wnd_fight.Single.LeftHeroPanel.SetCast(m_Index, dPKey_Yinchang.len, false);
					}
				}
				else{
					if (m_AlphaTween != null){
						m_AlphaTween.Kill(false);
						m_AlphaTween = null;
					}
					if (m_ValueTween != null){
						m_ValueTween.Kill(false);
						m_ValueTween = null;
					}
					// A len of 0 or less cancels the cast: both tweens stop, and the short
					// countdown makes Update fade the bar out 0.1s later.
					m_HideCountdown = 0.1F;
					if (m_NotifyPanel){
						wnd_fight.Single.LeftHeroPanel.SetCast(m_Index, 0.0F, true);
					}
					if (m_NotifyPanel){
						wnd_fight.Single.LeftHeroPanel.EndCast(m_Index, false);
					}
				}
			}
		}
		
		public void SetAlpha(float alpha){
			m_PowerBar.alpha = alpha;
			m_PowerObj.SetActive(m_PowerBar.alpha > 0.0F);
		}
		
		public void Destroy(){
			if (m_AlphaTween != null){
				m_AlphaTween.Kill(false);
				m_AlphaTween = null;
			}
			if (m_ValueTween != null){
				m_ValueTween.Kill(false);
				m_ValueTween = null;
			}
		}
	}
}
