/*
 * Replaces face codes ("#i" followed by two digits) in an NGUI label with inline images. Each
 * valid code becomes a run of dashes as wide as a face sprite. The dashes are hidden with a
 * transparent colour tag, and a pooled child sprite is placed over the gap. Awake caches the
 * label, the "meprb" prefab and the "talkbg" background. OnEnable reprocesses only changed text:
 * replaceLabelFace shrinks line spacing, CutFindLabel rewrites the text and records positions in
 * eList, and DrawFace applies them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class AddMeme : MonoBehaviour
{
    private UILabel mLabel;
    private GameObject memePrefab;
    public int maxWidth;
    private const char spaceChar = '-';
    public string spaceStr = string.Empty;
    private int spaceCount;
    private int strwidth;
    public int lineAdd = 2;
    public int memeCount = 39;
    private int faceWidth;
    private int faceHeight;
    private int lineHeight;
    private int fontsize;
    public int spacingY;
    private int chaLine;
    private int agoLine;
    private int absolute;
    private string str;
    public int m_offsetX = -4;
    public int m_offsetY = 2;
    private int posOffset;
    private bool isch;
    private bool isLeft = true;
    private bool iscanAddMeme = true;
    private int faceNamelength = 4; //#i01 length is 4;
    private string enterChar = string.Empty;
    private string lastStr = string.Empty;

    Transform talkBG;
    UISprite talkBGSprite;
    /// <summary>
    /// Stores the label-local lower-left position and the sprite name, such as "i01", for one face
    /// in the current text.
    /// </summary>
    class FacePostion
    {
        public float posX;
        public float posY;
        public string faceName;
    }

    /// <summary>
    /// Holds the faces of the current text and is cleared on each reprocess, while faceSprites is a
    /// pool that keeps its sprites from text to text.
    /// </summary>
    private List<FacePostion> eList = new List<FacePostion>();

    private List<UISprite> faceSprites = new List<UISprite>();
    void Awake()
    {
        mLabel = GetComponent<UILabel>();
        // Keeps the original spacing because replaceLabelFace overwrites mLabel.spacingY; OnEnable
        // restores it before each reprocess so the shrink is not applied twice.
        spacingY = mLabel == null ? 0 : mLabel.spacingY; //save spacingY
        Transform memeTrans = transform.Find("meprb");
        memePrefab = memeTrans == null ? null : memeTrans.gameObject;
        if (memePrefab == null)
        {
            CLog.LogError("memePrefab not found");
            iscanAddMeme = false;
        }

        // If either value is zero, face handling is disabled and the label text is left unchanged.
        if (maxWidth == 0 || memeCount == 0)
        {
            CLog.LogError("maxWidth == 0 || memeCount == 0");
            iscanAddMeme = false;
        }
        if (memePrefab != null)
        {
            faceWidth = memePrefab.GetComponent<UISprite>().width;
            faceHeight = memePrefab.GetComponent<UISprite>().height;
        }

        fontsize = this.mLabel.fontSize;
        // enterChar holds lineAdd newlines, two by default; CutFindLabel inserts it plus one more
        // newline to make room for a face below a wrapped line.
        for (int i = 1; i <= lineAdd; i++)
        {
            enterChar += "\n";
        }
        talkBG = transform.Find("talkbg");
        if (talkBG != null)
        {
            talkBGSprite = talkBG.GetComponent<UISprite>();
            // Saves the base anchor offset; replaceLabelFace adds the spacing change to this
            // value, not to an offset that was already adjusted.
            this.absolute = talkBGSprite.bottomAnchor.absolute;
        }
    }

    void OnEnable()
    {
        // A parent named "messageR" marks a right-side bubble, which is moved once further down.
        if (this.transform.parent.name == "messageR")
        {
            isLeft = false;
        }
        // lastStr holds the processed text, so re-enabling an unchanged label skips all work and
        // never reads its own dash placeholders as new input.
        if (lastStr == this.mLabel.text)
        {
            return;
        }
        if (iscanAddMeme)
        {
            this.mLabel.spacingY = this.spacingY;
            eList.Clear();
            str = mLabel.text;
            replaceLabelFace(ref this.str);
            mLabel.text = this.str;
            this.lastStr = this.str;
        }
        if (!isLeft && !this.isch)
        {
            transform.parent.transform.localPosition = new Vector3(0, transform.parent.transform.localPosition.y, 0);

            // Moves the label left by its width before switching to a TopLeft pivot; for example,
            // x 300 and width 200 give x 100. The isch flag stops this from running again on later
            // enables.
            posOffset = (int)transform.localPosition.x - mLabel.width;
            mLabel.pivot = UIWidget.Pivot.TopLeft;
            transform.localPosition = new Vector3(posOffset, transform.localPosition.y, 0);

            this.isch = true;
        }

    }

    void replaceLabelFace(ref string text)
    {
        if (!string.IsNullOrEmpty(text) && ContainsFace(text))
        {
            NGUIText.dynamicFont = mLabel.trueTypeFont;
            // Sets the new spacing to half the original line pitch minus the font size, rounded
            // up. For example, font 20 and spacing 4 give ceil(24/2 - 20) = -8, so lineHeight
            // becomes 12, half the former 24.
            var a = (int)System.Math.Ceiling((this.mLabel.spacingY + fontsize) / 2f - fontsize);
            this.mLabel.spacingY = a;
            if (this.talkBGSprite != null)
            {
                this.talkBGSprite.bottomAnchor.absolute = this.absolute + a;
            }
            lineHeight = fontsize + a;
            chaLine = 0;
            agoLine = 0;
            mLabel.UpdateNGUIText();
            if (this.spaceStr == string.Empty)
            {
                UpString();
                strwidth = Convert.ToInt32(NGUIText.CalculatePrintedSize(this.spaceStr).x) + 1; //+1 add to fix the bug that faceSprite not add to the far right
            }
            else
            {
                strwidth = Convert.ToInt32(NGUIText.CalculatePrintedSize(spaceStr).x);
            }
            CutFindLabel(ref text);
            DrawFace();
            text = NGUIText.AddEnterOnText(text, lineAdd, maxWidth);
            // Wraps every occurrence of the dash run, including one typed by a user, in a
            // zero-alpha colour tag, so the placeholder keeps its width but cannot be seen under
            // the sprite.
            text = text.Replace(spaceStr, "[ffffff00]" + spaceStr + "[-]");
        }
        else
        {
            // Hides every pooled sprite when the text has no face code, since OnEnable cleared
            // eList just before this call.
            for (int i = this.eList.Count; i < this.faceSprites.Count; i++)
            {
                this.faceSprites[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Handles the first "#i" in the text, then calls itself on the rewritten text until no code
    /// with two more characters remains. For codes outside 1..memeCount, '#' becomes '$' so the
    /// next search skips them.
    /// </summary>
    private void CutFindLabel(ref string text)
    {
        int x = text.IndexOf("#i");
        if (x != -1 && x + 4 <= text.Length)
        {
            string numstr = text.Substring(x + 2, 2);
            if (numstr == string.Empty) return;
            int num = -1;
            bool canparse = Int32.TryParse(numstr, out num);
            if (num > 0 && num <= memeCount)
            {
                int breakX = 0;
                mLabel.UpdateNGUIText();
                // size.x is the width of the text before the code on its last line; size.y is used
                // as a line count, since positions multiply it by lineHeight.
                Vector2 size = NGUIText.CalculatePrintedSize(text.Substring(0, x), ref breakX, maxWidth);

                // chaLine is a line correction carried from face to face. On the first face with 5
                // lines before it, it becomes 3. On later faces it changes only when the count
                // grew by more than 3, e.g. from 4 to 9 gives 2.
                if (agoLine == 0)
                {
                    if (size.y > 2.1)
                    {
                        chaLine = (int)size.y - 2;
                    }
                }
                else if ((int)size.y - agoLine > 3)
                {
                    chaLine = (int)size.y - agoLine - 3;

                }
                agoLine = (int)size.y;
                // A face at the very start of the text goes at the left edge, after an inserted
                // newline, at -3 * lineHeight plus m_offsetY.
                if (x == 0)
                {
                    FacePostion fp1 = new FacePostion();
                    fp1.faceName = text.Substring(x + 1, 3);
                    fp1.posX = m_offsetX;
                    fp1.posY = -3 * lineHeight + m_offsetY;
                    eList.Add(fp1);
                    text = text.Remove(x, faceNamelength);
                    text = text.Insert(x, "\n" + spaceStr);
                }
                else if (size.x + strwidth <= maxWidth)
                {
                    FacePostion fp2 = new FacePostion();
                    fp2.faceName = text.Substring(x + 1, 3);
                    fp2.posX = size.x + m_offsetX;
                    text = text.Remove(x, faceNamelength);
                    text = text.Insert(x, spaceStr);
                    // On the first line a leading newline is added, so a face with size.y 1 also
                    // lands at -3 * lineHeight plus m_offsetY.
                    if (size.y < 2)
                    {
                        text = text.Insert(0, "\n");
                        fp2.posY = -(size.y + 2) * lineHeight + m_offsetY;
                    }
                    else if (size.y == 2 && text[0] == '\n')
                    {
                        fp2.posY = -(size.y + 1 + chaLine) * lineHeight + m_offsetY;
                    }
                    else if (text[breakX] == '\n' || text[breakX - 1] == '\n')
                    {
                        fp2.posY = -(size.y + 1 + chaLine) * lineHeight + m_offsetY;
                    }
                    else
                    {
                        // Forces a wrap at breakX with lineAdd + 1 newlines, which places the face
                        // at size.y + 3 + chaLine lines down instead of + 1.
                        text = text.Insert(breakX, enterChar + "\n");
                        if (text[breakX - 3] == '-' || text[breakX - 4] == '-')
                        {
                            fp2.posX = size.x + m_offsetX;
                        }
                        else
                        {
                            fp2.posX = size.x + m_offsetX;
                        }
                        fp2.posY = -(size.y + 3 + chaLine) * lineHeight + m_offsetY;

                    }
                    eList.Add(fp2);
                }
                else
                {
                    // When the face does not fit in the rest of the line, it starts a new line at
                    // the left edge, one line lower than in the forced-wrap case.
                    FacePostion fp3 = new FacePostion();
                    fp3.faceName = text.Substring(x + 1, 3);
                    fp3.posX = m_offsetX;
                    fp3.posY = -(size.y + 4 + chaLine) * lineHeight + m_offsetY;
                    eList.Add(fp3);
                    text = text.Remove(x, faceNamelength);
                    text = text.Insert(x, enterChar + "\n" + spaceStr);
                }

            }
            else
            {
                text = text.Remove(x, 1);
                text = text.Insert(x, "$");
            }

            CutFindLabel(ref text);
        }
        else
        {
            return;
        }

    }

    private void UpString()
    {
        int charwidth = Convert.ToInt32(NGUIText.CalculatePrintedSize(spaceChar.ToString()).x);
        // Sets the dash count to the face width divided by one dash's width, rounded up. For
        // example, width 30 and 8-pixel dashes give 3 remainder 6, so 4 dashes spanning 32 pixels.
        spaceCount = faceWidth / charwidth;
        if (faceWidth % charwidth != 0)
        {
            spaceCount++;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < spaceCount; i++)
        {
            sb.Append(spaceChar);
        }
        spaceStr = sb.ToString();
    }

    private bool ContainsFace(string text)
    {
        return text.Contains("#i");
    }

    private void DrawFace()
    {
        for (int i = 0; i < eList.Count; i++)
        {
            UISprite tmp = GetSprite(i);
            tmp.gameObject.SetActive(true);
            tmp.spriteName = eList[i].faceName;
            // Convert.ToInt32 rounds posX to whole pixels, rounding halves to even; posY is used
            // unchanged.
            tmp.transform.localPosition = new Vector3(Convert.ToInt32(eList[i].posX), eList[i].posY);
        }

        for (int i = eList.Count; i < faceSprites.Count; i++)
        {
            faceSprites[i].gameObject.SetActive(false);
        }
    }

    private UISprite GetSprite(int index)
    {
        // The pool grows by one sprite only when the index reaches its end; DrawFace requests
        // indexes in order from zero.
        if (this.faceSprites.Count <= index)
        {
            var go = memePrefab.InstantiateFromPreobj( this.gameObject);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            var sprite = go.GetComponent<UISprite>();
            // The BottomLeft pivot makes the stored position the sprite's lower-left corner.
            sprite.pivot = UIWidget.Pivot.BottomLeft;
            this.faceSprites.Add(sprite);
            return sprite;
        }
        else
        {
            return this.faceSprites[index];
        }
    }


}
