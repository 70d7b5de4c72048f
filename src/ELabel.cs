/*
 * Builds one line-wrapped row of rich text as NGUI label and sprite children under this transform.
 * Setting estring runs CreateELabel: it strips line breaks, can pull out the equipment text as its
 * own segment, and then Split cuts the rest into plain-text pieces and four-character "::NN"
 * codes. Split measures widths with per-character tables and breaks a piece where the running
 * width reaches mNextline. Each segment then becomes an instantiated label or sprite at
 * mOffsetx/mOffsety, which advance and wrap as children are added. CreateELabel does not reset
 * mOffsety, so it carries over between calls and callers read it back with the width and padding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class ELabel : MonoBehaviour
{
    /// <summary>
    /// Width table: each character maps to the width at the same index in the next array.
    /// GetPerCharLength searches uppercase, then lowercase, digits and specials, and the first
    /// match wins.
    /// </summary>
    private readonly string muppercase = "ABCDEFGHIGKLMNOPQRSTUVWXYZ";
    private readonly int[] muppersize = new int[] {22, 19, 20, 20, 19, 17, 22, 20, 8, 22, 19, 16, 24, 20, 22, 19, 22, 20, 19, 17, 20, 20, 27, 20, 20, 18};

    private readonly string mlowcase = "abcdefghijklmnopqrstuvwxyz";
    private readonly int[] mlowsize = new int[] { 18, 18, 16, 18, 16, 18, 18, 18 ,7 ,7 ,18 ,7 ,25 ,18 ,18 ,18 ,18 , 17, 17, 15,18 , 17, 21, 17, 19, 16 };

    private readonly string mnumber = "0123456789";
    private readonly int[] mnumbersize = new int[]{ 20, 10, 20, 20, 20, 20, 20, 20, 20, 20 };

    private readonly string mspeicalstr = " ,./?:@+-*/&][";
    private readonly int[] mspecialsize = new int[] { 7, 8, 9, 8, 15, 8, 27, 16, 12, 8, 20, 20, 8, 8 };
   
    public GameObject mLabel;
    public GameObject mSprite;
    /// <summary>
    /// Exact codes that become sprites; the two digits after "::" are used as the sprite name.
    /// </summary>
    private string[] mETextCode = new string[] { "::01", "::02", "::03", "::04", "::05", "::06", "::07", "::08", "::09", "::10", "::11", "::12", "::13", "::14", "::15","::16","::17","::18","::19","::20","::21"  };
    private string[] mEEName = new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15","16","17","18","19","20","21" };

    private string mSpecialStr = "::";

    /// <summary>
    /// Width for any character missing from the tables, and the per-character width used to size
    /// label widgets.
    /// </summary>
    int mFontSize_w = 24;
    int mFontSize_h = 24;
    /// <summary>
    /// Sprite width and height, and the width Split reserves for each code.
    /// </summary>
    int mSpriteSize = 36;
    /// <summary>
    /// Vertical step down to the next row.
    /// </summary>
    int mPadding = 36;
    /// <summary>
    /// Running row width used only while Split decides where to break; mOffsetx is the separate x
    /// used when placing children.
    /// </summary>
    int mOffset = 0;
    int mOffsetx = 0;
    int mOffsety = 0;
    /// <summary>
    /// Row width limit, set through wight; reaching it starts a new row.
    /// </summary>
    int mNextline = 550;
    bool mNeedNewLine = false;

    bool mIsLast = true;//是不是最后一个组件

    private bool mIsEquipment = false;//是不是装备 可以点击

    private string mEquipmentStr = string.Empty;//底 里面的字符串

    private int mEquipmentQuality = 0; //0 白 1 绿 2 蓝 3 紫 4 红 5黄

    private LuaFunction mEquipmentLabelFunc;

    System.Collections.ArrayList mStrList = new System.Collections.ArrayList();

    private void CreateELabel(string s)
    {
        // Wrapping is driven only by measured width, so explicit line breaks are dropped.
        s = s.Replace("\n", string.Empty).Replace("\r", string.Empty);

        mOffset = 0;
        mOffsetx = 0;
        mNeedNewLine = false;

        mStrList.Clear();

        // Only the first occurrence is removed and it becomes the first segment, so it is laid out
        // before the rest. Its width is not added to mOffset, but AddLabel does advance mOffsetx
        // by it.
        if (mIsEquipment && s.Contains(mEquipmentStr)) 
        {
            mStrList.Add(mEquipmentStr);

            s = s.Remove(s.IndexOf(mEquipmentStr), mEquipmentStr.Length);          
        }

        Split(s);
        foreach (string segment in mStrList)
        {
            if (isETextCode(segment))
            {
                // For the segment "::07" this passes "07".
                AddSprite(segment.Substring(mSpecialStr.Length,2));
            }
            else
            {
                AddLabel(segment);
            }
        }

        // With no wrap and this being the last component, the object moves right by mNextline -
        // mOffsetx so the content ends at the row limit: limit 550 and content 200 wide moves it
        // 350.
        if (!mNeedNewLine && mIsLast)
        {
            Vector3 pos = this.transform.localPosition;
            this.transform.localPosition = new Vector3(pos.x + mNextline-mOffsetx,pos.y,pos.z);
        }
    }

    void AddLabel(string s)
    {
        if (mLabel == null)
        {
            return;
        }
        GameObject go = GameObject.Instantiate(mLabel) as GameObject;
        UILabel lbl = go.GetComponent<UILabel>();
        if (lbl != null)
        {
            // Fills displayStr with the text minus recognised tags, so the widget width counts
            // only visible characters: "[ff0000]ab" gives "ab" and a width of 48.
            DisplayStr(s);

            lbl.width = mFontSize_w * displayStr.Length;
            lbl.height = mFontSize_h;
            lbl.pivot = UIWidget.Pivot.Left;
            lbl.text = s;
            lbl.transform.localScale = Vector3.one;

            go.transform.parent = this.transform;
            go.transform.localPosition = new Vector3(mOffsetx, mOffsety, 0);
            go.transform.localScale = Vector3.one;
            go.name = "word";
            go.SetActive(true);

            // Advances by the table width, not the widget width. Split has already broken the
            // text, so this mainly moves the next child to a new row after a break.
            mOffsetx += Mathf.RoundToInt(CalcStringLength(s));
            if (mOffsetx >= mNextline)
            {
                mOffsety -= mPadding;
                mOffsetx = 0;
                mNeedNewLine = true;
            }

            Color color = Color.white;
            // The equipment segment gets the quality colour from the field comment above (other
            // values stay white), underline markup, a collider so NGUI delivers clicks, and a
            // click handler.
            if (s.Equals(mEquipmentStr))
            {
                switch (mEquipmentQuality)
                {
                    case 0:
                        color = new Color(54 / 255f, 67 / 255f, 80 / 255f);
                        break;
                    case 1:
                        color = new Color(6 / 255f, 199 / 255f, 0);
                        break;
                    case 2:
                        color = new Color(91 / 255f, 166 / 255f, 250 / 255f);
                        break;
                    case 3:
                        color = new Color(211 / 255f, 106 / 255f, 1);
                        break;
                    case 4:
                        color = Color.red;
                        break;
                    case 5:
                        color = new Color(252 / 255f, 210 / 255f, 34 / 255f);
                        break;
                    default:
                        break;
                }

                lbl.text = string.Format("[u]{0}[/u]", s);
                lbl.color = color;
                NGUITools.AddWidgetCollider(lbl.gameObject);
                // The handler reads mEquipmentLabelFunc when clicked, so a function registered
                // after layout is still called, with the clicked GameObject.
                UIEventListener.Get(lbl.gameObject).onClick = (GameObject o) =>
                {                    
                    if (mEquipmentLabelFunc!=null)
                    {
                        mEquipmentLabelFunc.Call(new object[1] { o });
                    }
                };
            }
        }
    }    
    void AddSprite(string s)
    {
        if (mSprite == null)
        {
            return;
        }
        GameObject go = GameObject.Instantiate(mSprite) as GameObject;
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.pivot = UIWidget.Pivot.Left;
            sprite.width = mSpriteSize;
            sprite.height = mSpriteSize;
            sprite.spriteName = s;
            sprite.transform.localScale = Vector3.one;

            go.transform.parent = this.transform;
            go.transform.localPosition = new Vector3(mOffsetx, mOffsety, 0);
            go.transform.localScale = Vector3.one;
            go.name = "sprite";
            go.SetActive(true);

            // Each sprite takes mSpriteSize (36) of the row and wraps like a label.
            mOffsetx += mSpriteSize;
            if (mOffsetx >= mNextline)
            {
                mOffsety -= mPadding;
                mOffsetx = 0;
                mNeedNewLine = true;
            }
        }
    }

    /// <summary>
    /// Recursive: text before the first "::" is measured and queued, the next four characters are
    /// queued as a code or treated as text, and the remainder is split again. "ab::05cd" yields
    /// "ab", "::05", then "cd". If fewer than four characters start at "::", the whole string is
    /// treated as text.
    /// </summary>
    private void Split(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        int index = str.IndexOf(mSpecialStr);
        string cutstr; 
        if (index!=-1)
        {
            //截取
            if (str.Length>=(index+4))
            {
                cutstr = str.Substring(0, index);
                if (cutstr.CompareTo(string.Empty)!=0)
                {
                    isNeedNewLine(cutstr);
                }
                cutstr = str.Substring(index,4);

                //判断是不是特殊字符
                if (isETextCode(cutstr))
                {
                    // Codes are never broken, but their width counts toward the next text piece's
                    // break.
                    mOffset += mSpriteSize;  //特殊字符 4个字符表示 但是是占32字节大小
                    mStrList.Add(cutstr);
                    cutstr = str.Substring(index + 4, str.Length - (index + 4));                    
                }
                else
                {
                    isNeedNewLine(cutstr);
                    cutstr = str.Substring(index + 4, str.Length - (index + 4));                    
                }
                
                Split(cutstr);
            }
            else
            {
                isNeedNewLine(str);
            }
        }
        else
        {
            isNeedNewLine(str);
        }
    }
    
    /// <summary>
    /// Scratch result shared by DisplayStr, CalcStringLength and AddLabel; each call overwrites it.
    /// </summary>
    string displayStr = string.Empty;
    private void DisplayStr(string str)
    {
        displayStr = str;
        // Only the first '[' is examined, repeating after each removal. If that bracket does not
        // start a recognised tag, processing stops and any later tags stay counted.
        int index = str.IndexOf('[');
        if (index == -1)
        {
            return;
        }
        //显示字符的判断
        if (displayStr.Length > index + 2)
        {
            if (displayStr[index + 2] == ']')
            {
                string strl = displayStr.Substring(index, 3);
                if (strl.Equals(@"[u]"))
                {
                    displayStr = displayStr.Remove(index, 3);
                    DisplayStr(displayStr);
                    return;
                }       
            }
        }

        if (displayStr.Length > index + 4 && displayStr[index + 4] == ']')
        {
            string strr = displayStr.Substring(index, 4);
            if (strr.Equals(@"[/u]"))
            {
                displayStr = displayStr.Remove(index, 5);
                DisplayStr(displayStr);
                return;
            }
        }

        // A colour tag like "[ff8800]" is removed only when its six characters survive a parse and
        // re-encode round trip, so they must be hex digits; "[ff8800]x" becomes "x".
        if (displayStr.Length > index + 7 && displayStr[index + 7] == ']')
        {
            Color color = NGUIText.ParseColor24(displayStr, index + 1);
            if (NGUIText.EncodeColor24(color) == displayStr.Substring(index + 1, 6).ToUpper())
            {
                displayStr = displayStr.Remove(index, 8);
                DisplayStr(displayStr);
            }
        }        
    }

    private void isNeedNewLine(string str)
    {
        // mOffset carries the row width; when it reaches mNextline the string is cut so its first
        // part finishes the row, and the remainder restarts at 0 through Split.
        int strWidth = CalcStringLength(str);
        mOffset += strWidth;
        if (mOffset >= mNextline)
        {
            //需要断行
            int pos = GetSplitPos(str, mOffset - strWidth);
            //添加不需要断行的字符串
            mStrList.Add(str.Substring(0, pos));

            str = str.Substring(pos, str.Length - pos);

            mOffset = 0;
            Split(str);
        }
        else
        {
            mStrList.Add(str);
        }
    }

    /// <summary>
    /// n is the width already used on the row. The returned count includes the character that
    /// reaches the limit. GetSplitPos measures the raw string, tags included, and returns 0 if the
    /// limit is never reached.
    /// </summary>
    private int GetSplitPos(string str,int n)
    {
        int pos = n;
        for (int i = 0; i < str.Length;i++ )
        {
            pos += GetPerCharLength(str[i]);
            if (pos>=mNextline)
            {
                return i + 1;
            }
        }
        return 0;
    }

    private int CalcStringLength(string str)
    {
        int num = 0;
        // Measures the tag-stripped text, and as a side effect replaces displayStr.
        DisplayStr(str);
        str = displayStr;
        for (int i = 0; i < str.Length; i++)
        {
            num += GetPerCharLength(str[i]);                 
        }
        return num;
    }
                                         
    private int GetPerCharLength(char ch)
    {
        for (int i = 0; i < muppercase.Length; i++)
        {
            if (ch == (muppercase[i]))
            {
                return muppersize[i];
            }
        }

        for (int i = 0; i < mlowcase.Length; i++)
        {
            if (ch == (mlowcase[i]))
            {
                return mlowsize[i];
            }
        }

        for (int i = 0; i < mnumber.Length; i++)
        {
            if (ch == (mnumber[i]))
            {
                return mnumbersize[i];
            }
        }

        for (int i = 0; i < mspeicalstr.Length; i++)
        {
            if (ch == (mspeicalstr[i]))
            {
                return mspecialsize[i];
            }
        }

        // Any character absent from every table, such as '!' or a CJK character, counts as 24.
        return mFontSize_w;
    }

    bool isETextCode(string s)
    {
        for (int i = 0; i < mETextCode.Length;i++)
        {
            // Only the 21 exact codes "::01" to "::21" count, so "::22" or "::5x" stays text.
            if (s.CompareTo(mETextCode[i])==0)
                {
                    return true;
                }
        }

        return false;
    }

    #region
    /// <summary>
    /// Write-only; assigning lays out immediately, so set width, isme and the equipment properties
    /// first because CreateELabel reads them.
    /// </summary>
    public string estring
    {
        set
        {
            CreateELabel(value);
        }
    }

    public int offsetX
    {
        get
        {
            return mOffsetx;
        }
        
    }
    /// <summary>
    /// Cumulative y of the current row, negative after wraps.
    /// </summary>
    public int offsety
    {
        get
        {
            return mOffsety;
        }
    }

    /// <summary>
    /// Reads the full limit once any row wrapped, otherwise the width actually used; writing sets
    /// the wrap limit.
    /// </summary>
    public int wight
    {
        get
        {
            if (mNeedNewLine)
            {
                return mNextline;
            }
            else
            { 
                return mOffsetx;
            }
        }
        set
        {
            this.mNextline = value;
        }
    }

    public int padding
    {
        get
        {
            return mPadding;
        }
    }

    public bool isme
    {
        set
        {
            mIsLast = value;
        }
    }

    public bool isEquipment
    {
        set
        {
            mIsEquipment = value;
        }
    }

    public string equipmentStr
    {
        set
        {
            mEquipmentStr = value;
        }
    }

    public int equipmentQuality
    {
        set
        {
            mEquipmentQuality = value;
        }
    }

    public void RegisterEquipmentFunc(LuaFunction func)
    {
        mEquipmentLabelFunc = func;
    }
    #endregion
}
