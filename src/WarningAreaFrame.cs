/*
 * Shows a warning effect at the attacker's feet whose transparency follows a keyframed curve.
 * Execute picks an effect prefab from the attack shape and loads it asynchronously. The load
 * callback creates and scales the effect, starts the fade clock and sets m_begin. Update then
 * writes the clamped curve value into the effect material's _Alpha until DurTime has passed, and
 * the effect object destroys itself after the same time. Destory releases the loaded resource by
 * name.
 */
using AnimationEditor;
using System.Collections.Generic;
using UnityEngine;

public class WarningAreaFrame : ModelAnimEffFrame
{
    AnimationEditor.WarningAreaConfig m_Config;
    Unit m_Attacker;
    AnimationCurve m_AlphaCurve = new AnimationCurve();
    Vector3 m_attackDir = Vector3.forward;

    /// <summary>
    /// Static, so every instance shares it; Execute points m_attackDir from the attacker towards
    /// it.
    /// </summary>
    public static Vector3 AttackPos = Vector3.zero;
    int m_skillID;
    float alphaTimePercent;

    float m_BeginTime;
    bool m_begin = false;
    static Unit m_unit;

    private GameObject m_ObjWarning;
    private GameObject m_PlayingEffect;
    private MeshRenderer m_mr;
    private string m_RootPath;
    private string m_CircleEffectPath;
    private string m_RectEffectPath;
    private string m_Fan60EffectPath;
    private string m_Fan120EffectPath;
    private int m_AttackShape;
    private int m_AttackArg1;
    private int m_AttackArg2;
    private bool m_WarningReady = true;

    /// <summary>
    /// Set to the resource name once a load is requested; Destory releases the resource only when
    /// this is non-empty.
    /// </summary>
    private string effectName =  string.Empty;
    

    public WarningAreaFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Attacker = Unit;
        m_skillID = skill.GetSkillId();
        m_Config = m_FrameData.WarningAreaFrame;
        m_CircleEffectPath = "eff_uia_guai_gongjifanwei_effectpkg.prefab";
        m_RectEffectPath = "eff_uia_guai_gongjifanwei_j_effectpkg.prefab";
        m_Fan60EffectPath = "eff_uia_guai_gongjifanwei60_effectpkg.prefab";
        m_Fan120EffectPath = "eff_uia_guai_gongjifanwei120_effectpkg.prefab";

        // An empty AlphaCurve leaves the curve without keys, and Execute then shows nothing.
        foreach (CurveKey value in m_Config.AlphaCurve)
        {
            m_AlphaCurve.AddKey(new Keyframe((float)value.Time, (float)value.Value, (float)value.InTangent, (float)value.OutTangent));
        }
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
        {
            return false;
        }
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }

        return false;
    }

    public override void Update(float fRealTime)
    {
        if (!m_begin)
        {
            return;
        }

        // 计算当前值
        float curTime = TimeControl.Instance.GetTime() - m_BeginTime;
        // Stops the fade at DurTime; the alpha last written stays on the material until the effect
        // is destroyed.
        if (curTime > m_Config.DurTime)
        {
            m_begin = false;
            return;
        }
        if (m_PlayingEffect != null && m_mr != null)
        {
            // alphaTimePercent maps elapsed seconds onto the curve's span, and the result is
            // clamped to the range 0 to 1 before it reaches the shader.
            float alpha = m_AlphaCurve.Evaluate(alphaTimePercent * curTime);
            alpha = alpha < 0 ? 0 : alpha;
            alpha = alpha > 1 ? 1 : alpha;
            // Reading material on a MeshRenderer gives that renderer its own material instance, so
            // only this effect changes.
            m_mr.material.SetFloat("_Alpha", alpha);
        }
    }

    private void UpdateAttackInfo()
    {
    }
    public override void Execute()
    {
        if (m_WarningReady)
        {
            UpdateAttackInfo();
            int count = m_AlphaCurve.keys.Length;
            // These guards keep the later keys[count - 1] lookup and the division by DurTime
            // valid.
            if (count == 0 || m_Config.DurTime == 0)
            {
                return;
            }

            // The circle is the default: shape values with no case, and sectors whose angle is
            // neither 60 nor 120, keep it.
            string resPath = m_CircleEffectPath;
            switch (m_AttackShape)
            {
                case 1://eShape.E_SHAPE_RECT:
                    resPath = m_RectEffectPath;
                
                    break;
                case 2://eShape.E_SHAPE_SECTOR:
                    if (m_AttackArg2 == 60)
                    {
                        resPath = m_Fan60EffectPath;
                    }
                    else if (m_AttackArg2 == 120)
                    {
                        resPath = m_Fan120EffectPath;
                    }
                    break;
                case 3://eShape.E_SHAPE_CIRCLE:
                    resPath = m_CircleEffectPath;
                    break;
                case 4:
                    break;
            }
            // In the animation editor nothing is loaded or shown.
            if (!AniEditStartUp.bAnimationEditor)
            {
                m_attackDir = (AttackPos - m_Attacker.RootTrans.position).normalized;

                // The resource is requested by its path with the .prefab extension removed.
                effectName = resPath.Replace(".prefab", string.Empty);
                ResourceManager.Instance.CreateResource(effectName, (int resid, System.Object param) =>
                {
                    m_ObjWarning = ResourceManager.Instance.GetResource(effectName) as GameObject;
                    if (null != m_ObjWarning)
                    {
                        // With curve keys from 0 to 1 and DurTime 2 this gives 0.5, so one second
                        // in reads the curve at 0.5.
                        alphaTimePercent = (m_AlphaCurve.keys[count - 1].time - m_AlphaCurve.keys[0].time) / (float)m_Config.DurTime;
                        m_PlayingEffect = ShowWarningArea(m_Attacker.RootTrans.position, m_AttackShape, m_AttackArg1, m_AttackArg2,
                            m_Config.Rotation.GetVector3(), (float)m_Config.DurTime);
                        // The fade clock starts when the load completes, not when the frame
                        // triggered.
                        m_BeginTime = TimeControl.Instance.GetTime();
                        m_begin = true;
                    }
                    return;
                }, null, null);
            }
        }
    }

    private GameObject ShowWarningArea(Vector3 vPos, int shape, float arg1, float arg2, Vector3 vRot, float durTime)
    {
        GameObject effWarning = GameObject.Instantiate(m_ObjWarning) as GameObject;
        // Cleared so that this field is not used to create the template again.
        m_ObjWarning = null;
        m_mr = effWarning.GetComponentInChildren<MeshRenderer>();
        switch (shape)
        {
            case 1:
                // Arguments are divided by 100: for a rectangle, arg1 800 and arg2 300 give a
                // scale of about (1.79, 1, 4).
                effWarning.transform.localScale = new Vector3(arg2 / 100 / 1.68f, 1f, arg1 / 100 / 2);
                break;
            case 2:
                // Sectors and circles scale x and z by arg1 / 100, so 500 gives 5; other shapes
                // keep the prefab's scale.
                effWarning.transform.localScale = new Vector3(arg1 / 100, 1f, arg1 / 100);
                break;
            case 3:
                effWarning.transform.localScale = new Vector3(arg1 / 100, 1f, arg1 / 100);
                break;
        }

        // Raised 0.1 above the attacker's root position.
        effWarning.transform.position = m_Attacker.RootTrans.position + Vector3.up * 0.1f;
        effWarning.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        // Setting parent keeps the world pose, so zeroing the local rotation under the foot point
        // turns the effect to the foot point's rotation. The later move to the effect root keeps
        // both world position and rotation.
        effWarning.transform.parent = GlobalFunction.FindChild(m_Attacker.RootTrans, GlobalVariable.V_UNIT_FOOT_POINT);
        effWarning.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        effWarning.transform.parent = GlobalScripts.Instance.mEffectRoot;

        // The effect removes itself after DurTime, counted from when it was created, which matches
        // the span Update fades over.
        GameObject.Destroy(effWarning, durTime);
        return effWarning;

    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
        
    }

    public override void Destory()
    {
        if(!string.IsNullOrEmpty(effectName))
        {
            ResourceManager.Instance.ReleaseResource(effectName);
        }
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }
}
