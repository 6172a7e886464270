// Stand-in for NGUI's UIInput: an edit field's text. Setting value shows it on the label (defaultText when empty)
// and runs onChange; selecting it (the OnSelect event) runs onSelect, Submit runs onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }

    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public bool hideInput;
    public OnValidate onValidate;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSelect = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField] string mValue = string.Empty;
    string mDefaultText = string.Empty;

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value; UpdateLabel(); }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = string.Empty;
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Run(onChange);
        }
    }

    void UpdateLabel()
    {
        if (label == null) return;
        if (string.IsNullOrEmpty(mValue)) label.text = mDefaultText;
        else label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
    }

    void Run(List<EventDelegate> list)
    {
        UIInput before = current;
        current = this;
        EventDelegate.Execute(list);
        current = before;
    }

    /// <summary>
    /// This stub only runs onSelect. NGUI's field also starts editing when it is selected.
    /// </summary>
    void OnSelect(bool isSelected)
    {
        if (isSelected) Run(onSelect);
    }

    public void Submit()
    {
        Run(onSubmit);
    }
}
