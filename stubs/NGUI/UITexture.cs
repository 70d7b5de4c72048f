// Stand-in for NGUI's UITexture (plain .NET, no rendering: texture and shader state only).
using System;
using UnityEngine;

public class UITexture : UIBasicSprite
{
    private Texture mTexture;
    private Shader mShader;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Shader shader
    {
        get { return mShader; }
        set { mShader = value; }
    }

    public void MakePixelPerfect()
    {
        if (mTexture != null)
        {
            width = mTexture.width;
            height = mTexture.height;
        }
    }
}
