/*
 * Restarts each UIAudioFx on the button when it is clicked, unless sound is disabled in settings.
 */
using UnityEngine;

public class UIBtnPlayAudio : MonoBehaviour
{
	public GameObject BTN;
	public UIAudioFx[] AFX;
	public SClickType type;
	// Use this for initialization
	void Start ()
	{
		if (BTN == null) {
			BTN = gameObject;
		}
		// Overwrites any inspector-set array with BTN's own components.
		AFX = BTN.GetComponents<UIAudioFx> ();
		if (BTN != null && type == SClickType.ST_Click) {
			UIEventListener.Get (BTN).onClick += PlaySound;
		}
	}

	void PlaySound (GameObject go)
	{
		if (!EvreVikSetting.Single.SoundEnable)
			return;
		if (AFX != null) {
			// Activates the object so the effects can restart, then restores its earlier active
			// state.
			bool isActive = go.activeSelf;
			go.SetActive (true);
			for (int i = 0; i < AFX.Length; i++) {
				AFX [i].enabled = true;
				AFX [i].ReStart ();
			}
			go.SetActive (isActive);
		}
	}
}
