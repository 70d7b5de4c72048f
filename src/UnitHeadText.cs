/*
 * Animates a floating combat number on an NGUI UILabel. Play sets the text and colours, then
 * starts a chain of tweens that pops the label up while it moves to its offset, settles it, and
 * then shrinks and fades it before destroying the GameObject. Each stage starts the next through
 * callWhenFinished, which finds the handler by method name on eventReceiver, so renaming
 * ScaleHeadTopTextWhenFinish1, ScaleHeadTopTextWhenFinish2 or ColorHeadTopTextWhenFinish breaks
 * the chain. Because the object destroys itself at the end, each instance plays once.
 */
using DG.Tweening;
using UnityEngine;


public class UnitHeadText : MonoBehaviour
{
    /// <summary>
    /// Rest position and scale captured in Play; every tween target is relative to them.
    /// </summary>
    private Vector3 mVOldPos;
    private Vector3 mVOldScale;

    public Transform mBindBone;
    public int FontSize = 48;
    public float ScaleFromFactor = 0.3f;    // 由远奔近起始放大比例(成倍数)
    public float PositionFromFactor = 0.8f; // 起始位置偏移比例,开始比较近
    public float FinalPositionFromFactor = 1.5f;
    public float Durtime = 0.3f;
    public float Alivetime = 0.2f;
    public float Alphatime = 0.5f;
    public float fadeOutTime = 0.5f;
    public float ExtendFactor = 1.2f;
    public Color AddHPGraTop = Color.green;
    public Color AddHPGraBtm = Color.green;
    public Color AddHPEffCol = Color.black;
    public Color AddSPGraTop = Color.yellow;
    public Color AddSPGraBtm = Color.yellow;
    public Color AddSPEffCol = Color.black;
    public Color DecHPGraTop = Color.red;
    public Color DecHPGraBtm = Color.red;
    public Color DecHPEffCol = Color.black;
    public Color MissGraTop = Color.red;
    public Color MissGraBtm = Color.red;
    public Color MissEffCol = Color.black;

    private float m_fScale;

    //for special case
    private float m_TS1Factor = 1.8f;
    /// <summary>
    /// m_TS1Prop splits Durtime between the grow and settle stages, and m_TS1Factor sets how far
    /// the grow stage overshoots.
    /// </summary>
    private float m_TS1Prop = 0.6f;
    public void Play(Vector3 vOffsetPos, string szText, HeadTextColorType colorType, bool bBig = false, bool bCamp = true)
    {
        // Starts with the add-HP colours, so any colour type not matched below shows that way.
        Color graTop = AddHPGraTop;
        Color graBtm = AddHPGraBtm;
        Color effCol = AddHPEffCol;
        if (colorType == HeadTextColorType.AddHp)
        {
            graTop = AddHPGraTop;
            graBtm = AddHPGraBtm;
            effCol = AddHPEffCol;
        }
        else if (colorType == HeadTextColorType.AddRage)
        {
            graTop = AddSPGraTop;
            graBtm = AddSPGraBtm;
            effCol = AddSPEffCol;
        }
        else if (colorType == HeadTextColorType.DecHp)
        {
            graTop = DecHPGraTop;
            graBtm = DecHPGraBtm;
            effCol = DecHPEffCol;
        }
        else if (colorType == HeadTextColorType.Miss)
        {
            graTop = MissGraTop;
            graBtm = MissGraBtm;
            effCol = MissEffCol;
        }
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            label.text = szText;
            label.fontSize = FontSize;
            label.gradientTop = graTop;
            label.gradientBottom = graBtm;
            label.effectColor = effCol;
        }
        mVOldPos = transform.localPosition;
        mVOldScale = transform.localScale;
        Active(true);
        // Starts small at ScaleFromFactor, then grows to m_fScale × m_TS1Factor over Durtime ×
        // m_TS1Prop. With defaults and bBig that is 1.2 × 1.8 = 2.16 times the rest scale in 0.18
        // seconds, and the settle stage takes the remaining 0.12 seconds.
        transform.localScale = mVOldScale * ScaleFromFactor;
        m_fScale = (bBig ? ExtendFactor : 1f);
        
        TweenScale ts = TweenScale.Begin(gameObject, Durtime * m_TS1Prop, mVOldScale * m_fScale * m_TS1Factor); // 这里是放大的目标比例
        ts.callWhenFinished = "ScaleHeadTopTextWhenFinish1";
        ts.eventReceiver = gameObject;
        ts.method = UITweener.Method.EaseIn;
        // Position starts PositionFromFactor of the way along vOffsetPos and eases to the full
        // offset over the whole Durtime.
        transform.localPosition = mVOldPos + vOffsetPos * PositionFromFactor;
        TweenPosition tp = TweenPosition.Begin(gameObject, Durtime, mVOldPos + vOffsetPos);
        tp.method = UITweener.Method.EaseIn;
    }

    public void Active(bool bActive)
    {
        gameObject.SetActive(bActive);
    }
    
    void ScaleHeadTopTextWhenFinish1()
    {
        TweenScale ts = TweenScale.Begin(gameObject, Durtime * (1 - m_TS1Prop), mVOldScale * m_fScale);
        ts.callWhenFinished = "ScaleHeadTopTextWhenFinish2";
        ts.eventReceiver = gameObject;
        ts.method = UITweener.Method.EaseOut;
    }

    void ScaleHeadTopTextWhenFinish2()
    {
        // Shrink and fade start together after Alivetime. With defaults the text holds for 0.2 s
        // and fades over 0.5 s, then DelayHide waits another 0.2 s, about 1.2 s in all from Play.
        TweenScale ts = TweenScale.Begin(gameObject, fadeOutTime, mVOldScale * ScaleFromFactor);

        ts.delay = Alivetime;
        TweenAlpha ta = TweenAlpha.Begin(gameObject, fadeOutTime, 0);

        ta.callWhenFinished = "ColorHeadTopTextWhenFinish";
        ta.eventReceiver = gameObject;

        ta.delay = Alivetime;
    }

    void ColorHeadTopTextWhenFinish()
    {
        Invoke("DelayHide", Alivetime);
    }

    void DelayHide()
    {
        Active(false);
        Destroy(gameObject);
    }
}
