/*
 * Plays a scripted scene chosen by the static ScenePlotID. It shows a timed sequence of pictures
 * with tween effects copied from template tweens, and in parallel a timed sequence of dialogue
 * lines with voices. Update advances each sequence on its own clock through setTexture and setSay.
 * When the pictures run out, playerEnd plays the model animation and mask fades, then destroys the
 * object after animationTime. OnDestroy releases the pictures, stops the voice and calls
 * BattleLogic.ScenePlotBack.
 */
using UnityEngine;

public class ScenePlotMono : MonoBehaviour {
    private ScenePlotConfig plotConfig;
    
    /// <summary>
    /// These index the next entry to show in Texture_src and Say_info; each advances only after its
    /// entry has been shown.
    /// </summary>
    private int textureIndex = 0;
    private int sayIndex = 0;

    private GameObject texture1obj;                  // 无MASK的贴图
    
    private GameObject saylabelObj;
    private TweenPosition[] effectTP;
    private TweenScale[] effectTS;
    private TweenRotation[] effectTR;

    /// <summary>
    /// Seconds elapsed for the current picture and the current line, compared in Update against
    /// textureMaxTime and SayMaxTime.
    /// </summary>
    private float textureTime = 0;
    private float SayTime = 0;

    private float SayMaxTime = 0;

    public float animationTime = 1.0f;   // 收尾动画时间

    public int texHeight = 512;
    public int texWidth = 911;

    private float textureMaxTime = 100;
    int soundid = -1;      // 声音id

    /// <summary>
    /// Read once in Awake, so it must be set before the prefab is instantiated. Being static, the
    /// value stays for later plays.
    /// </summary>
    [HideInInspector]
    static public int ScenePlotID = 1;

    void Awake()
    {
        plotConfig = Singleton<DataManager>.Instance.GetScenePlotConfig(ScenePlotID);
        // With no config Init is skipped, so the UI references stay unset.
        if (plotConfig == null)
        {
            Debug.LogError("场景剧情为空  id=" + ScenePlotID);
            return;
        }

        textureIndex = 0;
        sayIndex = 0;
        Init();
    }


    void Init()
    {
        GameObject maskObj = transform.FindChild("frontmask").gameObject;
        // Mark 0 shows the top and bottom mask bars; any other value hides them.
        if (plotConfig.Mark == 0)
        {
            maskObj.SetActive(true);
        }else
        {
            maskObj.SetActive(false);
        }

        transform.FindChild("bg").gameObject.SetActive(true);

        texture1obj = transform.FindChild("texture/texture1").gameObject;
        saylabelObj = transform.FindChild("bottom/sayLabel").gameObject;
        effectTP = transform.FindChild("effectPosition").gameObject.GetComponents<TweenPosition>();
        effectTS = transform.FindChild("effectScale").gameObject.GetComponents<TweenScale>();
        effectTR = transform.FindChild("effectRotation").gameObject.GetComponents<TweenRotation>();
        // The 3D model stays hidden until setTexture reaches the last picture.
        transform.FindChild("texture/texture1/modelpkg").gameObject.SetActive(false);
        
        setTexture();
        setSay();

        // 播放音乐
        AudioTools.PlayMusic(plotConfig.Bg_music, 1, true);


        GameObject skipObj = transform.FindChild("Skip").gameObject;
        // Skip is offered only when server data exists for the current stage. Clicking it destroys
        // the object at once, which runs OnDestroy just like a normal finish.
        if ( Singleton<GameToLuaInterface>.Instance.HaveSeverStageData(LogicBattleScene.StageID) )
        {
            skipObj.SetActive(true);

            UIEventListener.Get(transform.FindChild("Skip/ButtonSkip").gameObject).onClick = (GameObject o) =>
            {
                GameObject.Destroy(gameObject);
            };
        }else
        {
            skipObj.SetActive(false);
        }

        // 根据屏幕大小 重定过宽 

        UISprite top = transform.FindChild("frontmask/top/bg").gameObject.GetComponent<UISprite>();
        // Each bar covers half of the screen height beyond 750, plus 1. A height of 900 gives (900
        // - 750) / 2 + 1 = 76.
        top.height = (int)((GlobalScripts.ScreenHeight - 750) / 2f + 1);

        UISprite bottom = transform.FindChild("frontmask/bottom/bg").gameObject.GetComponent<UISprite>();
        bottom.height = (int)((GlobalScripts.ScreenHeight - 750) / 2f + 1);

    }

    private void playerEnd()       // 播放结束动画
    {
        // Moves the picture deadline far beyond the destroy delay so that Update does not call
        // setTexture again while the end animation plays.
        textureMaxTime = 10000f;
        UITexture texture = texture1obj.GetComponent<UITexture>();
        texture.mainTexture = null;
        transform.FindChild("bg").gameObject.SetActive(false);


        GameObject model = transform.FindChild("texture/texture1/modelpkg").gameObject;
        Animator animator = model.GetComponent<Animator>();
        // Restarts the model animation that setTexture paused when it loaded the last picture.
        animator.enabled = true;
       
        // Destruction waits animationTime seconds, leaving time for the model animation and the
        // mask colour tweens before OnDestroy runs.
        GameObject.Destroy( gameObject , animationTime);

        saylabelObj.SetActive(false);

        GameObject topBg = gameObject.transform.FindChild("frontmask/top/bg").gameObject;
        TweenColor topTW = topBg.GetComponent<TweenColor>();
        if (topTW != null)
        {
            topTW.ResetToBeginning();
            topTW.PlayForward();
        }

        GameObject bottomBg = gameObject.transform.FindChild("frontmask/bottom/bg").gameObject;
        TweenColor bottomTW = bottomBg.GetComponent<TweenColor>();
        if (bottomTW != null)
        {
            bottomTW.ResetToBeginning();
            bottomTW.PlayForward();
        }

        AudioTools.StopSound(soundid);
    }


    /// <summary>
    /// 设置当前贴图
    /// </summary>
    void setTexture()
    {
        // 判断是否已经播放完
        if (textureIndex >= plotConfig.Texture_src.Count)
        {
            playerEnd();
            return;
        }

        // 播放下一个图片
        string textureSrc = plotConfig.Texture_src[textureIndex];
        // An empty source, or one under 5 characters, ends the sequence here, so no entry after it
        // is shown.
        if (string.IsNullOrEmpty(textureSrc) || textureSrc.Length < 5)
        {
            playerEnd();
            return;
        }
        // Texture_time and the three effect lists are read with the same index, so each needs at
        // least as many entries as Texture_src.
        textureMaxTime = plotConfig.Texture_time[textureIndex] * GlobalVariable.TIME_CHANGE;
        textureTime = 0;
        UITexture texture = texture1obj.GetComponent<UITexture>();
        texture.width = texWidth;
        texture.height = texHeight;
        texture.mainTexture = null;
        
        // The load callback can run after textureIndex has been advanced at the end of this
        // method, so it uses this copy.
        int tempIndex = textureIndex;
        Singleton<ResourceManager>.Instance.CreateResource(textureSrc, (int id, object param) =>
        {
            Object resource = Singleton<ResourceManager>.Instance.GetResource(textureSrc);
            // If a non-empty entry follows, the picture goes on the flat UITexture. Otherwise it
            // is the last picture: it is applied to the model's Plane001, with the animator paused
            // until playerEnd.
            if ( plotConfig.Texture_src.Count > tempIndex + 1 && !string.IsNullOrEmpty(plotConfig.Texture_src[tempIndex + 1]))
            {
                texture.mainTexture =  (Texture)resource;
            }
            else
            {
                GameObject model = transform.FindChild("texture/texture1/modelpkg").gameObject;
                model.SetActive(true);
                GameObject plane = model.transform.FindChild("Plane001").gameObject;
                MeshRenderer paneRenderer = plane.GetComponent<MeshRenderer>();
                paneRenderer.material.mainTexture = (Texture)resource;

                Animator animator = model.GetComponent<Animator>();
                animator.enabled = false;
            }
            
            // Each picture fades in from alpha 0 to 1 once its resource has loaded.
            TweenAlpha tw = gameObject.transform.FindChild("texture/texture1").gameObject.GetComponent<TweenAlpha>();
            if (tw != null)
            {
                tw.from = 0;
                tw.to = 1.0f;
                tw.ResetToBeginning();
                tw.PlayForward();
            }

        }, null, null);
        

        // 贴图特效       TextureEffectGroup
        texture1obj.transform.localPosition = Vector3.zero;
        // The transform is reset and the previous picture's tweens are removed before new ones are
        // added, so effects from one picture do not carry into the next.
        texture1obj.transform.localScale = Vector3.one;
        texture1obj.transform.localRotation = Quaternion.identity;
        Destroy(texture1obj.GetComponent("TweenPosition"));
        Destroy(texture1obj.GetComponent("TweenScale"));
        Destroy(texture1obj.GetComponent("TweenRotation"));

        // A value above 0 picks the template on effectPosition whose tweenGroup matches. Its
        // settings are copied onto a fresh tween on the picture, which starts at the template's
        // from position.
        if (plotConfig.Texture_position_effect[textureIndex] > 0)    // 位置
        {
            TweenPosition effect = getTP(plotConfig.Texture_position_effect[textureIndex]);
            TweenPosition tw = texture1obj.AddComponent<TweenPosition>();

            texture1obj.transform.localPosition = effect.from;

            tw.from = effect.from;
            tw.to = effect.to;

            tw.duration = effect.duration;
            tw.animationCurve = effect.animationCurve;
            tw.delay = effect.delay;

            tw.ResetToBeginning();
            tw.PlayForward();
        }

        if (plotConfig.Texture_scale_effect[textureIndex] > 0)       // 缩放
        {
            TweenScale effect = getTS(plotConfig.Texture_scale_effect[textureIndex]);
            TweenScale tw = texture1obj.AddComponent<TweenScale>();

            texture1obj.transform.localScale = effect.from;

            tw.from = effect.from;
            tw.to = effect.to;

            tw.duration = effect.duration;
            tw.animationCurve = effect.animationCurve;
            tw.delay = effect.delay;

            tw.ResetToBeginning();
            tw.PlayForward();
        }

        // Rotation copies the same settings as position and scale, but leaves the starting
        // rotation at identity.
        if (plotConfig.Texture_rotation_effect[textureIndex] > 0)    // 旋转
        {
            TweenRotation effect = getTR(plotConfig.Texture_rotation_effect[textureIndex]);
            TweenRotation tw = texture1obj.AddComponent<TweenRotation>();

            tw.from = effect.from;
            tw.to = effect.to;

            tw.duration = effect.duration;
            tw.animationCurve = effect.animationCurve;
            tw.delay = effect.delay;

            tw.ResetToBeginning();
            tw.PlayForward();
        }


        textureIndex += 1;
    }


    /// <summary>
    /// Returns the first template whose tweenGroup equals index. With no match it logs and falls
    /// back to the first template; an empty template array throws.
    /// </summary>
    private TweenPosition getTP(int index)
    {
        for (int i = 0; i < effectTP.Length; i++)
        {
            if ( effectTP[i].tweenGroup == index)
            {
                return effectTP[i];
            }
        }

        Debug.LogError("没有找到对应 position effect  group=" + index);
        return effectTP[0];
    }

    /// <summary>
    /// Same lookup as getTP, over the scale templates.
    /// </summary>
    private TweenScale getTS(int index)
    {
        for (int i = 0; i < effectTS.Length; i++)
        {
            if (effectTS[i].tweenGroup == index)
            {
                return effectTS[i];
            }
        }

        Debug.LogError("没有找到对应 position effect  group=" + index);
        return effectTS[0];
    }


    /// <summary>
    /// Same lookup as getTP, over the rotation templates.
    /// </summary>
    private TweenRotation getTR(int index)
    {
        for (int i = 0; i < effectTR.Length; i++)
        {
            if (effectTR[i].tweenGroup == index)
            {
                return effectTR[i];
            }
        }

        Debug.LogError("没有找到对应 position effect  group=" + index);
        return effectTR[0];
    }

    /// <summary>
    /// 设置剧情文本
    /// </summary>
    void setSay()
    {
        // SayTime is reset even when no line is left. Once the lines run out, Update calls this
        // every SayMaxTime seconds and it returns at once.
        SayTime = 0;
        if (plotConfig.Say_info.Count <= sayIndex)
        {
            return;
        }
        // sayIndex is not advanced past an empty line, so no line after it is shown.
        if (string.IsNullOrEmpty(plotConfig.Say_info[sayIndex]))
        {
            return;
        }

        
        SayMaxTime = plotConfig.Say_time[sayIndex] * GlobalVariable.TIME_CHANGE;


        UILabel sayLabel = saylabelObj.GetComponent<UILabel>();
        sayLabel.text = plotConfig.Say_info[sayIndex];
        // The first line is only set as label text; each later line restarts the typewriter with
        // its own text.
        if (sayIndex != 0)
        {
			TypewriterEffect twe = saylabelObj.GetComponent<TypewriterEffect>();
            twe.SetFullText(plotConfig.Say_info[sayIndex]);
			twe.ResetToBeginning();
        }



        // 换一个声音
        if( plotConfig.Say_sound.Count > sayIndex)
        {
            // The previous voice is stopped only when the new line has a voice entry. Lines beyond
            // the end of Say_sound leave the last voice playing.
            AudioTools.StopSound(soundid);
            soundid = AudioTools.PlaySound(plotConfig.Say_sound[sayIndex], 1, 1);
        }

        sayIndex += 1;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // The strict comparison advances a step on the first frame its elapsed time exceeds the
        // configured time.
        textureTime += Time.deltaTime;
        if (textureMaxTime < textureTime)
        {
            setTexture();
        }

        SayTime += Time.deltaTime;
        if (SayMaxTime < SayTime)
        {
            setSay();
        }

	}


    void OnDestroy()
    {
        // 释放无用的资源
        if (plotConfig != null)
        {
            // Every configured source is released, whether or not playback reached it.
            for(int i = 0 ; i < plotConfig.Texture_src.Count ; i ++)
            {
                Singleton<ResourceManager>.Instance.ReleaseResource(plotConfig.Texture_src[i]);
            }
        }
        AudioTools.StopSound(soundid);

        // Runs on every destruction, including Skip and the case where Awake found no config.
        Singleton<BattleLogic>.Instance.ScenePlotBack();
    }
}
