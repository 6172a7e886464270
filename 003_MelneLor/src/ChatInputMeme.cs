/*
 * Replaces face markers typed in an NGUI chat input with runs of spaces in the shown label, and
 * places pooled face sprites over those gaps. Start builds the sprite pool, sizes the space run to
 * one sprite's width and subscribes onInputChange to the input. On each change, CutFindInput
 * rewrites the text and fills two parallel lists with each face's x offset and sprite name, which
 * DrawFace then applies. The input's own value keeps the markers; only the label text changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatInputMeme : MonoBehaviour
{
    private UIInput inp;
    private UILabel mLabel;

    private List<GameObject> faceSprites = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
    private int faceWH = 0;
    private int spaceCount = 0;

    private const float m_offsetX = -128;
    private const float m_offsetY = 4;

    public int maxWidth = 200;
    public int poorCount = 5;
    
    private List<int> xPosList = MemoryManage.Create<List<int>>(new List<int>());
    private List<string> spNameList = MemoryManage.Create<List<string>>(new List<string>());
    public int adjustSpace = 2;

    private char spcechr = ' ';
    private string spaceStr = " ";

    // Use this for initialization
    void Start()
    {
        inp = gameObject.GetComponent<UIInput>();
        mLabel = gameObject.GetComponentInChildren<UILabel>();

        GameObject originObj = mLabel.transform.Find("memePref").gameObject;
        faceWH = originObj.GetComponent<UISprite>().width;
        faceSprites.Add(originObj);

        for (int i = 1; i < poorCount; i++)
        {
            GameObject newObj = GameObjectExtension.InstantiateFromPreobj(originObj, mLabel.gameObject);
            newObj.transform.localPosition = new Vector3(0, 2000, 0);
            newObj.transform.localRotation = Quaternion.identity;
            faceSprites.Add(newObj);
        }

        NGUIText.dynamicFont = mLabel.trueTypeFont;
        int spaceChrSize = (int)NGUIText.CalculatePrintedSize(spcechr.ToString()).x;
        // Ceiling division: a 24-pixel sprite and 5-pixel spaces give 4 remainder 4, so 5 spaces.
        spaceCount = faceWH / spaceChrSize;
        if (faceWH % spaceChrSize != 0)
            spaceCount++;

        // spaceStr starts with one space, so it ends at spaceCount - adjustSpace spaces (5 - 2 =
        // 3), or at one space if that difference is lower.
        for (int i = 1; i < (spaceCount - adjustSpace); i++)
        {
            spaceStr += spcechr;
        }

        EventDelegate.Add(inp.onChange, onInputChange);
    }

    private void onInputChange()
    {
        string strTxt = inp.value;
        
        // An empty value returns early, which leaves the label and sprites as the last non-empty
        // value set them.
        if (!string.IsNullOrEmpty(strTxt))
        {
            xPosList.Clear();
            spNameList.Clear();
            CutFindInput(ref strTxt);
            mLabel.text = strTxt;
            DrawFace();
        }
    }

    private void CutFindInput(ref string text)
    {
        int nIdx = text.IndexOf(":)i");
        if (nIdx != -1)
        {
            // A marker needs two more characters after it, so a trailing ":)i" or ":)i7" ends the
            // scan.
            if (text.Length >= (nIdx + 5))
            {
                int n = 0;
                int.TryParse(text.Substring(nIdx + 3, 2), out n);
                // ":)i07" gives 7 and sprite name "i07"; ":)iab" fails to parse, leaves n at 0 and
                // takes the else branch.
                if (n > 0 && n < 40)
                {
                    mLabel.UpdateNGUIText();

                    // Earlier faces are already spaces in this prefix, so its width is where this
                    // face starts on the label.
                    Vector2 v = NGUIText.CalculatePrintedSize(text.Substring(0, nIdx));
                    if (v.x > maxWidth || v.y > 30)
                    {
                        // An over-long or too tall prefix ends the whole scan, leaving this and
                        // later markers as typed.
                        return;
                    }
                    else
                    {
                        xPosList.Add((int)v.x);
                        spNameList.Add(text.Substring(nIdx + 2, 3));
                        text = text.Remove(nIdx, 5);
                        text = text.Insert(nIdx, spaceStr);
                    }
                }
                else
                {
                    text = text.Remove(nIdx, 3);
                    text = text.Insert(nIdx, "   ");
                }

                // The marker just handled is gone from the text, so recursion reaches the next one
                // and stops when none remains.
                CutFindInput(ref text);
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }
    }

    private void DrawFace()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i < xPosList.Count)
            {
                faceSprites[i].GetComponent<UISprite>().spriteName = spNameList[i];
				// A 40-pixel prefix puts the sprite at local x -88, y 4; only the first five
				// recorded faces are drawn.
				faceSprites[i].transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(xPosList[i] + m_offsetX, m_offsetY, 0));
			}
            else
            {
                faceSprites[i].transform.localPosition = MemoryManage.Create<Vector3>(new Vector3(0, 4000, 0));
			}
		}
	}

    private bool ContainsFace(string text)
    {
        return text.Contains(":)i");
    }
}
