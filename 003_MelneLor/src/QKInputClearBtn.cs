/*
 * Clears the linked UIInput and hides this button on click, and does nothing when no input is
 * assigned.
 */
using UnityEngine;

public class QKInputClearBtn : MonoBehaviour {
    public UIInput minput;
	// Use this for initialization
	void Start () {
	
	}

    public void OnClick()
    {
        if (minput != null)
        {
            minput.value = string.Empty;
            this.gameObject.SetActive(false);
        }
    }
}
