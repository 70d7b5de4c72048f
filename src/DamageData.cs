
/*
 * Holds the settings of a hit effect and spawns it on a target. Play resolves where the effect
 * goes: a named child bone of the target, or, for the Default and Zero bone types, the target's
 * position. It then asks ResourceManager to create the effect. The creation callback fetches the
 * loaded object and calls PlayParticle. PlayParticle instantiates the effect, sets its layer,
 * position, scale and rotation, and schedules its destruction after m_fDurtime. In the animation
 * editor Play spawns nothing.
 */
using UnityEngine;
using System;
using AnimationEditor;

public class DamageData
{
    /// <summary>特效路径</summary>
    public string m_szEffPath;
    /// <summary>特效名称</summary>
    public string m_szEffName;
    /// <summary>挂节点位置</summary>
    public string m_szBone;
    /// <summary>偏移</summary>
    public Vector3 m_vPos;
    /// <summary>缩放</summary>
    public Vector3 m_vScale;
    /// <summary>旋转角度</summary>
    public Vector3 m_vRota;
    /// <summary>时间</summary>
    public float m_fDurtime;
    /// <summary>音效名称</summary>
    public string m_szSound;
    public float m_fShakeTime;
    public Vector3 m_vShake;
    /// <summary>特效作用层</summary>
    public int m_effectLayer;
    /// <summary>目标值Pointy</summary>
    public float m_vPointY;

    /// <summary>
    /// Set by Play and read later by PlayParticle inside the resource callback; Play only ever sets
    /// m_bVPoint to true, so it stays true for later plays on the same instance.
    /// </summary>
    private Vector3 m_TargetVPos = Vector3.zero;
    private UnityEngine.Object m_EffectObj;
    private bool m_bVPoint = false;

    public DamageData(string szEffPath, string szEffName, string szBone, Vector3 vPos, Vector3 vScale, Vector3 vRota, float fDurtime,
                      string szSound, float fShakeTime, Vector3 vShake, int effectLayer, float vPointY = 0)
    {
        m_vPointY = vPointY;
        m_szEffPath = szEffPath;
        m_szEffName = szEffName;
        m_szBone = szBone;
        m_vPos = vPos;
        m_vScale = vScale;
        m_vRota = vRota;
        m_fDurtime = fDurtime;
        m_szSound = szSound;
        m_fShakeTime = fShakeTime;
        m_vShake = vShake;
        m_effectLayer = effectLayer;
    }

    public void Play(Unit target)
    {
        //play effect
        if (!string.IsNullOrEmpty(m_szEffName) && null != target && null != target.RootTrans)
        {
            // The bone lookup runs first; for Default and Zero a missing bone is allowed because
            // PlayParticle uses the effect root instead.
            Transform rootTrans = GlobalFunction.FindChild(target.RootTrans.transform, m_szBone);
            if (m_szBone == TraceAttackSkillFrame.TargetVPointType.Default.ToString() || m_szBone == TraceAttackSkillFrame.TargetVPointType.Zero.ToString())
            {
                m_bVPoint = true;
                m_TargetVPos = target.Position;
            }
            else if (null == rootTrans)
                return;

            // The editor branch is empty, so no effect is spawned there.
            if (AniEditStartUp.bAnimationEditor)//编辑器资源有编辑器加载
            {
            }
            else//资源已经加载好
            {
                Singleton<ResourceManager>.Instance.CreateResource(
                    m_szEffName,
                    delegate(int resid, object param)
                    {
                        // The loaded resource is fetched by name and cast to GameObject; a failed
                        // cast leaves it null and no effect appears.
                        m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(m_szEffName) as GameObject;
                        if (null != m_EffectObj)
                        {
                            PlayParticle(rootTrans);
                        }
                    },
                    null, null
                );
            }
        }
    }

    private void PlayParticle(Transform rootTrans)//开始播放特效
    {
        if (m_bVPoint)
            rootTrans = GlobalScripts.Instance.mEffectRoot;

        bool bPoint = false;
        // Bones named with the "point_" prefix get a world offset along the bone's axes; other
        // bones take m_vPos as a plain local position.
        if (m_szBone.StartsWith("point_"))
        {
            bPoint = true;
        }

        if (null != m_EffectObj)
        {
            GameObject particleObj = UnityEngine.Object.Instantiate(m_EffectObj) as GameObject;//创建伤害效果
            particleObj.transform.parent = rootTrans;

            // Front sets up the front effect camera and puts the effect on the SpecialEffect
            // layer; Default gives it a layer based on rootTrans; HoldOn and any other value keep
            // the prefab's own layers.
            switch ((PlayParticleSkillFrame.EEffectLayerType)m_effectLayer)
            {
                case PlayParticleSkillFrame.EEffectLayerType.Front:                 //替换层次，正在前置摄像机
                    {
                        GlobalScripts.Instance.InitFrontEffectCamera();
                        GlobalFunction.SetLayerRecurrence(particleObj, LayerMask.NameToLayer("SpecialEffect"));
                        break;
                    }
                case PlayParticleSkillFrame.EEffectLayerType.Default:
                    {
                        GlobalFunction.SetLayerRecurrence(particleObj, rootTrans);
                        break;
                    }
                case PlayParticleSkillFrame.EEffectLayerType.HoldOn:
                    {
                        break;
                    }
            }

            if (!m_bVPoint)
            {
                Vector3 vOffset = Vector3.zero;
                // Positive z moves the effect backward along the bone: m_vPos (1,2,3) gives
                // right*1 + up*2 - forward*3.
                vOffset -= m_vPos.z * rootTrans.forward;
                vOffset += m_vPos.y * rootTrans.up;
                vOffset += m_vPos.x * rootTrans.right;
                if (!bPoint)
                {
                    particleObj.transform.localPosition = m_vPos;
                }
                else
                {
                    particleObj.transform.position = rootTrans.position + vOffset;
                }
            }
            else
            {
                bool bIsTargetOffset = true;
                if (m_szBone == TraceAttackSkillFrame.TargetVPointType.Default.ToString())
                {
                    bIsTargetOffset = false;
                }
                // Default uses the stored m_vPointY for height, while Zero keeps the target's y
                // from Play time.
                particleObj.transform.position = new Vector3(m_TargetVPos.x, bIsTargetOffset ? m_TargetVPos.y : m_vPointY, m_TargetVPos.z);
            }
            particleObj.transform.localScale = m_vScale;//缩放

            // The rotation is reset first, so m_vRota is applied as Euler angles from identity in
            // local space.
            particleObj.transform.localRotation = Quaternion.identity;
            particleObj.transform.Rotate(m_vRota);//效果角度旋转

            // The effect removes itself m_fDurtime seconds after it spawns.
            GameObject.Destroy(particleObj, m_fDurtime);//特效存在时间

            GlobalFunction.FixupEditorMaterials(particleObj);
        }
    }
}
