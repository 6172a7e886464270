/*
 * Keeps an input field's clear button and collider in step with its text, and empties a linked
 * password field whenever this field changes.
 */
using UnityEngine;

public class QKInputCtrl : MonoBehaviour {

    public GameObject clearBtn;

    public BoxCollider boxCollider;

    private UIInput mInput;

    public UIInput passwordInput;

    void Awake()
    {
        mInput = this.gameObject.GetComponent<UIInput>();
    }

    public void OnmInputChange()
    {
        if (boxCollider != null)
        {
            // The collider is enabled only for password-type input, and the empty-text case below
            // switches it off again.
            if (mInput.inputType == UIInput.InputType.Password)
            {
                boxCollider.enabled = true;
            }
            else
            {
                boxCollider.enabled = false;
            }
        }

        if (clearBtn != null)
        {
            if (string.IsNullOrEmpty(mInput.value))
            {
                clearBtn.SetActive(false);
                if (boxCollider != null)
                {
                    boxCollider.enabled = false;
                }
                
            }
            else
            {
                clearBtn.SetActive(true);
            }
        }

        if (passwordInput != null)
        {
            // Running the password field's onChange after clearing it lets that field's own
            // handlers react to the emptied value.
            passwordInput.value = string.Empty;
            EventDelegate.Execute(passwordInput.onChange);
        }
    }
}
