/*
 * On Start, splits the serialized mText at each newline and adds every piece, in order, to this
 * object's UITextList.
 */
using UnityEngine;

[AddComponentMenu("QK/UI/UITextListContent")]
[RequireComponent(typeof(UITextList))]
public class UITextListContent : MonoBehaviour {
    [HideInInspector][SerializeField]
	public string mText;

	void Start()
	{
		// Null or empty text adds nothing; blank lines between newlines are still added as empty
		// entries.
		if(string.IsNullOrEmpty(mText))
		{
			return;
		}
		var m_textList = GetComponent<UITextList>();
		var splits = mText.Split('\n');
		for(int i=0;i<splits.Length;i++)
		{
			m_textList.Add(splits[i]);
		}
	}
}
