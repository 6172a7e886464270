/*
 * Groups pages into tab sets keyed by a shared nonzero number in a static dictionary, so choosing
 * one page makes it the only active page in its set. A page joins its set on enable or when
 * TabGrop is assigned, and leaves it when TabGrop changes or the object is destroyed. Clicking a
 * page's inactive button, calling SetActivity, or starting with Activity set runs UpdateFace.
 * UpdateFace fades the chosen page in, fades the others out, and swaps which button each page
 * shows.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("QK/UI/UIAttributePage")]
public class UIAttributePage : MonoBehaviour
{
	public GameObject       ActivityButton;
	public GameObject       InactiveButton;
	public GameObject       Page;

    [SerializeField]
	[HideInInspector]
	private int _TabGrop;

	public int TabGrop {
		get { return _TabGrop; }
		set {
			// Leaving the old set first keeps a page in at most one set, and a set that becomes
			// empty is removed from the dictionary.
			if(_TabGrop != 0 && g_TabGroups.ContainsKey(_TabGrop)) {
				g_TabGroups[_TabGrop].Remove(this);
				if(g_TabGroups[_TabGrop].Count == 0)
					g_TabGroups.Remove(_TabGrop);
			}
			_TabGrop = value;
			RegTabGrop();
		}
	}

	public bool             Activity;
	public bool             IsHide;
	public float            FadeTime = 0.3f;

	static Dictionary<int, HashSet<UIAttributePage>> g_TabGroups = MemoryManage.Create<Dictionary<int, HashSet<UIAttributePage>>>(new Dictionary<int, HashSet<UIAttributePage>>());

	void RegTabGrop()
	{
		// Group 0 means no group, so such a page is never registered.
		if(_TabGrop == 0)
			return;

		if(!g_TabGroups.ContainsKey(_TabGrop))
			g_TabGroups.Add(_TabGrop, MemoryManage.Create<HashSet<UIAttributePage>>(new HashSet<UIAttributePage>()));

		g_TabGroups[_TabGrop].Add(this);
	}

	public void SetActivity()
	{
		UpdateFace(this);
	}

	void Start()
	{
		if(InactiveButton != null)
		{
			UIEventListener.Get(InactiveButton).onClick += OnInactiveButtonClick;
		}

		if(this.Activity)
			UpdateFace(this);
	}

	public void SetHide(bool hide)
	{
		IsHide = hide;
		// Re-applies the set's current selection so the new hidden flag shows; if no page is
		// active, nothing is redrawn.
		if(!g_TabGroups.ContainsKey(_TabGrop))
			return;
		var tabGroup = g_TabGroups[_TabGrop];
		foreach(var page in tabGroup)
		{
			if(page.Activity)
			{
				UpdateFace(page);
				break;
			}
		}
	}

	void OnEnable()
	{
		RegTabGrop();
	}

	void OnDestroy()
	{
		this.TabGrop = 0;
	}

	void UpdateFace(UIAttributePage activePage)
	{
		if(this.TabGrop == 0)
			return;
		if(!g_TabGroups.ContainsKey(TabGrop))
		{
			g_TabGroups.Add(_TabGrop, MemoryManage.Create<HashSet<UIAttributePage>>(new HashSet<UIAttributePage>()));
			g_TabGroups[_TabGrop].Add(this);
		}
		var tabGroup = g_TabGroups[TabGrop];
		foreach(var page in tabGroup)
		{
			// Every page in the set fades over the calling page's FadeTime, not its own.
			bool isself = (page == activePage);
			page.Activity = isself;
			// A hidden page fades out with both buttons off, even if it is the active one.
			if(page.IsHide)
			{
				NGuiHelper.FadeHide(page.Page, FadeTime);
				if(page.ActivityButton != null)
					page.ActivityButton.SetActive(false);
				if(page.InactiveButton != null)
					page.InactiveButton.SetActive(false);
			}
			else if(isself)
			{
				NGuiHelper.AlphaTo(page.Page, 1, FadeTime);

				if(page.InactiveButton != null)
					page.InactiveButton.SetActive(false);

				if(page.ActivityButton != null)
					page.ActivityButton.SetActive(true);
			}
			else
			{
				NGuiHelper.FadeHide(page.Page, FadeTime);

				if(page.ActivityButton != null)
					page.ActivityButton.SetActive(false);

				if(page.InactiveButton != null)
					page.InactiveButton.SetActive(true);
			}
		}
	}

    void OnInactiveButtonClick(GameObject obj)
    {
        UpdateFace(this);
    }
}
