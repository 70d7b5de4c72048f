/*
 * Animates the `_MainColor` and `_MainTex` tiling and offset of this object's material through
 * timed phases. It fades from the start values to the max colour, holds, eases down to the stay
 * colour, holds again, fades to the end values, and then disables itself. Time comes from
 * `TimeControl.Instance.GetTime()` and is measured from a single start point. Each phase therefore
 * compares against the running sum of the earlier durations. Every colour written is an offset
 * added to the material's original colour.
 */
using UnityEngine;

public class ChangeMatColor : MonoBehaviour 
{
    /// <summary>
    /// `Update` advances through the states in this order: `FadeIn`, `Max`, `MaxInStay`, `Stay`,
    /// `FadeOut`, then `None`. `None` does nothing.
    /// </summary>
    public enum ChangeMatState {
        None=0,
        FadeIn=1,
        Max=2,
        MaxInStay=3,
        Stay=4,
        FadeOut=5,
    }

    public Color StartColor = Color.white;
    public Color MaxColor = Color.white;
    public Color StayColor = Color.white;
    public Color EndColor = Color.white;

    public Vector2 StartTiling = Vector2.one;
    public Vector2 StartOffset = Vector2.zero;

    public Vector2 StayTiling = Vector2.one;
    public Vector2 StayOffset = Vector2.zero;

    public Vector2 EndTiling = Vector2.one;
    public Vector2 EndOffset = Vector2.zero;

    /// <summary>
    /// A zero duration never divides by zero. For example, with `FadeInTime` 0 the check `elapsed
    /// &lt; 0` fails, so the phase snaps straight to its final values.
    /// </summary>
    public float FadeInTime = 1f;
    public float Durtime=1f;
    public float FadeOutTime = 1f;
    public float MaxStayTime = 1f;
    public float MaxFadeStayTime = 1f;

    /// <summary>
    /// The material's shader must expose these property names for the calls below to have an
    /// effect.
    /// </summary>
    private const string MAT_COLOR = "_MainColor";
    private const string MAT_UV = "_MainTex";
	
    private Material m_ChangeMat;
    private float m_StartTime;
    private ChangeMatState m_eState;

    /// <summary>
    /// Captured once in `Start`. For example, `StartColor` (0.5,0,0,0) on an original colour of
    /// (0.2,0.2,0.2,1) is written as (0.7,0.2,0.2,1).
    /// </summary>
    private Color oldColor;
	// Use this for initialization
	void Start () {
        // Tries a `MeshRenderer` first, then a `SkinnedMeshRenderer`. If neither is present,
        // `m_ChangeMat` stays null and `Update` returns early every frame.
        MeshRenderer theRender = GetComponent<MeshRenderer>();
        if (null != theRender)
        {
            m_ChangeMat = theRender.material;
            if (null != m_ChangeMat)
            {
                oldColor = m_ChangeMat.GetColor(MAT_COLOR);
                m_ChangeMat.SetColor(MAT_COLOR, StartColor + oldColor);
                m_ChangeMat.SetTextureScale(MAT_UV, StartTiling);
                m_ChangeMat.SetTextureOffset(MAT_UV, StartOffset);
            }
            m_StartTime = TimeControl.Instance.GetTime();
            m_eState = ChangeMatState.FadeIn;
        }
        else 
        {
            SkinnedMeshRenderer theSkinRender = GetComponent<SkinnedMeshRenderer>();
            if (null != theSkinRender)
            {
                m_ChangeMat = theSkinRender.material;
                if (null != m_ChangeMat)
                {
                    oldColor = m_ChangeMat.GetColor(MAT_COLOR);
                    m_ChangeMat.SetColor(MAT_COLOR, StartColor + oldColor);
                    m_ChangeMat.SetTextureScale(MAT_UV, StartTiling);
                    m_ChangeMat.SetTextureOffset(MAT_UV, StartOffset);
                }
                m_StartTime = TimeControl.Instance.GetTime();
                m_eState = ChangeMatState.FadeIn;
            }
        }
	}

    /// <summary>
    /// Re-enabling restarts the whole sequence from `FadeIn`, but `oldColor` is not captured again.
    /// </summary>
    void OnEnable()
    {
        m_StartTime = TimeControl.Instance.GetTime();
        m_eState = ChangeMatState.FadeIn;
    }

    void OnDisable()
    {
        m_StartTime = 0;
        m_eState = ChangeMatState.None;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (null == m_ChangeMat)
        {
            return;
        }
        // This is elapsed time since the sequence began, not since the current phase began.
        float elapsed = TimeControl.Instance.GetTime() - m_StartTime;
        switch(m_eState)
        {
            case ChangeMatState.FadeIn: 
                {
                    //颜色的渐变
                    if (elapsed < FadeInTime)
                    {
                        // For example, `FadeInTime` 1 and elapsed 0.25 give a blend of 0.25
                        // between the start and max values.
                        float Value = elapsed / FadeInTime;
                        m_ChangeMat.SetColor(MAT_COLOR, Color.Lerp(StartColor, MaxColor, Value) + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, Vector2.Lerp(StartTiling, StayTiling, Value));
                        m_ChangeMat.SetTextureOffset(MAT_UV, Vector2.Lerp(StartOffset, StayOffset, Value));
                    }
                    else
                    {
                        // Snaps to the exact target on the frame the fade ends, so a frame that
                        // overshoots leaves no partial blend.
                        m_ChangeMat.SetColor(MAT_COLOR, MaxColor + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, StayTiling);
                        m_ChangeMat.SetTextureOffset(MAT_UV, StayOffset);
                        m_eState = ChangeMatState.Max;
                    }

                }
                break;
            case ChangeMatState.Max: //闪烁到最最最亮
                {
                    // On the frame this threshold is passed nothing is set; `MaxInStay` starts
                    // drawing on the next frame.
                    if(elapsed > MaxStayTime + FadeInTime)
                    {
                        m_eState = ChangeMatState.MaxInStay;
                    }
                    else
                    {
                        m_ChangeMat.SetColor(MAT_COLOR, MaxColor + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, StayTiling);
                        m_ChangeMat.SetTextureOffset(MAT_UV, StayOffset);
                    }  
                }
                break;
            case ChangeMatState.MaxInStay: //从最亮降到稳定状态
                {
                    if (elapsed < FadeInTime + MaxStayTime + MaxFadeStayTime)
                    {
                        // For example, `FadeInTime` 1, `MaxStayTime` 1, `MaxFadeStayTime` 2 and
                        // elapsed 3 give (3-1-1)/2 = 0.5.
                        float Value = (elapsed - FadeInTime - MaxStayTime) / MaxFadeStayTime;
                        m_ChangeMat.SetColor(MAT_COLOR, Color.Lerp(MaxColor, StayColor, Value) + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, StayTiling);
                        m_ChangeMat.SetTextureOffset(MAT_UV, StayOffset);

                    }
                    else
                    {
                        m_ChangeMat.SetColor(MAT_COLOR, StayColor + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, StayTiling);
                        m_ChangeMat.SetTextureOffset(MAT_UV, StayOffset);

                        m_eState = ChangeMatState.Stay;
                    }
                }
                break;
            // Writes nothing per frame; the material keeps the stay values set when `MaxInStay`
            // ended.
            case ChangeMatState.Stay:
                {
                    if (elapsed >= FadeInTime + MaxStayTime + MaxFadeStayTime + Durtime)
                    {
                        m_eState = ChangeMatState.FadeOut;
                    }
                }
                break;
            case ChangeMatState.FadeOut:
                {
                    // With every duration at its default of 1, `AllTime` is 4 and the fade-out
                    // runs from elapsed 4 to 5.
                    float AllTime = FadeInTime + MaxStayTime + MaxFadeStayTime + Durtime;
                    if ( elapsed < AllTime + FadeOutTime )
                    {
                        float Value = (elapsed - AllTime) / FadeOutTime;
                        m_ChangeMat.SetColor(MAT_COLOR, Color.Lerp(StayColor, EndColor, Value) + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, Vector2.Lerp(StayTiling, EndTiling, Value));
                        m_ChangeMat.SetTextureOffset(MAT_UV, Vector2.Lerp(StayOffset, EndOffset, Value));

                    }
                    else
                    {
                        m_ChangeMat.SetColor(MAT_COLOR, EndColor + oldColor);
                        m_ChangeMat.SetTextureScale(MAT_UV, EndTiling);
                        m_ChangeMat.SetTextureOffset(MAT_UV, EndOffset);
                        m_eState = ChangeMatState.None;
                        // Disabling triggers `OnDisable`, which resets the timer and state; the
                        // material keeps the end values.
                        this.enabled = false;
                    }
                }
                break;
        }
	}
}
