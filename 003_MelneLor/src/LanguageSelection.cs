/*
 * Fills the attached NGUI popup list with Localization's known languages and selects the current
 * one; picking an entry sets Localization.language to the chosen value.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	void Awake () { mList = GetComponent<UIPopupList>(); Refresh(); }
	void Start () { EventDelegate.Add(mList.onChange, () => Localization.language = UIPopupList.current.value); }

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
	}
}
