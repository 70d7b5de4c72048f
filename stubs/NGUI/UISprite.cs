// Stand-in for NGUI's UIBasicSprite, UISprite, UIAtlas and UISpriteAnimation (plain .NET, no rendering: sprite state only).
using System;
using UnityEngine;

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    private string mSpriteName;
    private UIAtlas mAtlas;
    private float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UIAtlas : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
}
