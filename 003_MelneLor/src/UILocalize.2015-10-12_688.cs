using UnityEngine;

/// <summary>
/// Localize widgets using this script with the specified key.
/// </summary>

[UnityEngine.RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/UI/Localize")]
[ExecuteInEditMode]
public class UILocalize : MonoBehaviour
{
	/// <summary>
	/// What key is going to be used for localization.
	/// </summary>
	public string key;
	/// <summary>
	/// Guards OnEnable so the first localization runs in Start, after the key and widgets are set
	/// up; later re-enables refresh the text.
	/// </summary>
	bool mStarted = false;

	/// <summary>
	/// Set the localized value manually.
	/// </summary>

	public string value
	{
		set
		{
			// A null or empty result leaves the widget unchanged, so a missing translation never
			// blanks the current text or sprite.
			if (!string.IsNullOrEmpty(value))
			{
				UIWidget w = GetComponent<UIWidget>();
				UILabel lbl = w as UILabel;
				UISprite sp = w as UISprite;

				if (lbl != null)
				{
					// If this is a label used by an input field, update the input field instead
					UIInput input = NGUITools.FindInParents<UIInput>(lbl.gameObject);

					// Only the input's own label is routed to defaultText; writing lbl.text
					// directly would be replaced by the input's display text.
					if (input != null && input.label == lbl)
					{
						input.defaultText = value;
					}
					else
					{
						lbl.text = value;
					}
				}
				else if (sp != null)
				{
					// Try to find this sprite inside a button
					UIButton btn = NGUITools.FindInParents<UIButton>(sp.gameObject);

					// Update the button's normal sprite
					if (btn != null && btn.tweenTarget == sp.gameObject)
					{
						// The button restores normalSprite when its state changes, so it must be
						// updated too or the old image would come back.
						btn.normalSprite = value;
					}

					// Update the sprite's name
					sp.spriteName = value;
					sp.MakePixelPerfect();
				}
			}
		}
	}

	void OnEnable()
	{
		if (mStarted) OnLocalize();
	}

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	/// <summary>
	/// This function is called by the Localization manager via a broadcast SendMessage.
	/// Think carefully before modifying this function, as it can affect every single localized script.
	/// </summary>

	void OnLocalize()
	{
		// If no localization key has been specified, set it to the current value of the label.
        if (string.IsNullOrEmpty(key))
        {
            UILabel lbl = GetComponent<UILabel>();

            if (lbl != null)
            {
                // The label's current text becomes the key once, so later OnLocalize calls
                // translate from that text rather than from the already translated value.
                key = lbl.text;
            }
        }

		// If we still don't have a key, leave the value as blank
		if (!string.IsNullOrEmpty(key)) this.value = Localization.Get(key);
	}
}
