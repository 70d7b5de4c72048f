/*
 * Fires projectile effects from a named bone of the source unit, either at the skill's targets or
 * as a fan of unlocked shots. The constructor finds the spawn bone, fixes the projectile height
 * and builds the DamageData that every projectile shares. In lock mode Execute fires one
 * projectile per target at once. In non-lock mode it makes one virtual target per shot, and Update
 * then releases the shots one by one at the configured interval. PlayTrace builds each projectile,
 * while Play and Pause act only when m_AttackPath is set.
 */
using System.Collections.Generic;
using AnimationEditor;
using UnityEngine;

public class TraceAttackSkillFrame : ModelAnimEffFrame
{

    public enum TargetVPointType
    {
        Zero,
        Default,
        Max
    }

    public enum ETraceType
    {
        Lock,
        Non_Lock
    }

    AnimationEditor.TraceAttactFrameConfig m_Config;
    Transform m_RootTrans;
    AttackPath m_AttackPath;
    float m_fPauseTime;
    List<GameObject> m_objArrawList = new List<GameObject>();
    public DamageData m_DamageData;
    /// 未锁定累计播放的目标标记变量
    private float m_fNonLockStartTime;
    private int m_iNonLockPlayIndex;
    /// <summary>
    /// Virtual targets for the non-lock fan, in firing order, indexed by m_iNonLockPlayIndex.
    /// </summary>
    private List<Unit> m_NonLockVirtualUnitList;
    Unit m_Attacker;
    /// <summary>
    /// World height used for both the spawn point and the damage data.
    /// </summary>
    float m_vPointY;


    public TraceAttackSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {

        m_Attacker = Unit;
        m_Config = m_FrameData.TraceAttackFrame;

        // The projectile spawn anchor is looked up once here, so a bone that appears later is
        // never found. The damage height below is fixed at construction from this anchor's height,
        // or from the unit root's height when the anchor is missing.
        m_RootTrans = GlobalFunction.FindChild(m_SrcUnit.RootTrans, m_Config.ParentTransName);
        m_vPointY = (null != m_RootTrans ? m_RootTrans.position.y : m_SrcUnit.RootTrans.position.y) + m_Config.Offset.GetVector3().y;

        // Built once and shared by every projectile; a missing shake range becomes a zero vector.
        m_DamageData = new DamageData(m_Config.DamageEffectPath, m_Config.DamageEffectName, m_Config.DamageBoneName,
                                       m_Config.DamagePos.GetVector3(), m_Config.DamageScale.GetVector3(), m_Config.DamageRot.GetVector3(), 
                                       (float)m_Config.DamageDurtime, m_Config.DamageSound, (float)m_Config.DamageShakeTime, 
                                       m_Config.DamageShakeRange != null ? m_Config.DamageShakeRange.GetVector3() : Vector3.zero,
                                       m_Config.EffectLayer, m_vPointY);
        m_fNonLockStartTime = 0.0f;
        m_iNonLockPlayIndex = 0;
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

    public override void Execute()
    {
        // TraceType is stored as an int and compared with the enum value; any value other than
        // Lock takes the non-lock path.
        if (m_Config.TraceType == (int)ETraceType.Lock)
        {
            List<Unit> targetList = null;
            List<Life> targetListLife = null;
            if (AniEditStartUp.bAnimationEditor)
            {
                if (null == targetListLife)
                {
                    return;
                }
                foreach (var life in targetListLife)
                {
                    Unit target = life as Unit;
                    if (null == target)
                    {
                        continue;
                    }
                    PlayTrace(target);
                }
            }
            else
            {
                // Outside the editor the targets come from the owning effect, and a null list
                // fires nothing.
                targetList = m_ModelAnimEff.GetTarget();
                if (null == targetList)
                {
                    return;
                }
                foreach (var target in targetList)
                {
                    PlayTrace(target);
                }
            }
        }
        else
        {
            // Recording the start time arms Update; a start time of zero or less means that no fan
            // is pending.
            m_fNonLockStartTime = TimeControl.Instance.GetTime();
            m_iNonLockPlayIndex = 0;

            // The fan starts half the angle to one side of the unit's facing: Angle 60 with
            // Counter 3 gives a base of -30 and a step of 20, so the offsets are -30, -10 and 10.
            float fBaseOffAngle = -(float)m_Config.NonLockData.Angle * 0.5f;
            float fStepOffAngle = (float)m_Config.NonLockData.Angle / m_Config.NonLockData.Counter;
            m_NonLockVirtualUnitList = new List<Unit>();
            for (int i = 0; i < m_Config.NonLockData.Counter; i++)
            {
                float fCurOffAngle = fBaseOffAngle + fStepOffAngle * i;
                Quaternion rotQuaternion = m_SrcUnit.Rotation;
                rotQuaternion = rotQuaternion * Quaternion.Euler(new Vector3(0, fCurOffAngle, 0));
                // Each shot flies at a virtual unit placed MaxDistance behind the rotated direction.
                Vector3 vNon_LockPosition = m_SrcUnit.Position - (rotQuaternion * Vector3.forward).normalized * (float)m_Config.MaxDistance;
                // Each virtual target is a bare unit with its own new GameObject, which Update
                // destroys after its shot.
                Unit virtualUnit = new Unit(0, EUnitType.Virtual);
                virtualUnit.RootTrans = new GameObject("NonLockTarget").transform;
                virtualUnit.Position = vNon_LockPosition;
                m_NonLockVirtualUnitList.Add(virtualUnit);
            }
        }
    }

    public override void Update(float fRealTime)
    {
        // Returns when no fan is armed or every shot has been fired.
        if (m_fNonLockStartTime <= 0 || m_iNonLockPlayIndex >= m_Config.NonLockData.Counter)
        {
            return;
        }

        float fCurTime = TimeControl.Instance.GetTime();
        float fPassTime = fCurTime - m_fNonLockStartTime;
        // Shot i is due once i intervals have passed, and the loop catches up on several shots
        // after a long frame: with IntervalTime 0.1 and 0.25 seconds passed, shots 0, 1 and 2 all
        // fire.
        while (m_iNonLockPlayIndex < m_Config.NonLockData.Counter && fPassTime >= m_iNonLockPlayIndex * m_Config.NonLockData.IntervalTime)
        {
            PlayTrace(m_NonLockVirtualUnitList[m_iNonLockPlayIndex], true);
            // The virtual target's GameObject is destroyed one interval after its shot is fired.
            GameObject.Destroy(m_NonLockVirtualUnitList[m_iNonLockPlayIndex].RootTrans.gameObject, (float)m_Config.NonLockData.IntervalTime);
            m_iNonLockPlayIndex++;
        }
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
    }

    public override void Play()
    {
        if (null == m_AttackPath)
        {
            return;
        }
        m_AttackPath.enabled = true;
    }

    public override void Pause(float fTime)
    {
        if (null == m_AttackPath)
        {
            return;
        }

        m_fPauseTime = fTime;
        m_AttackPath.enabled = false;
    }

    private void PlayTrace(Unit target, bool bNonLock = false)
    {
        // Nothing is fired without a target bone name or a spawn bone.
        if (string.IsNullOrEmpty(m_Config.TargetTransName) || null == m_RootTrans)
        {
            return;
        }

        UnityEngine.Object objResource = ResourceManager.Instance.GetResource(m_Config.TraceName);

        if (null == objResource)
        {
            return;
        }

        if (null == m_RootTrans)
        {
            return;
        }

        GameObject hitObject = GameObject.Instantiate(objResource) as GameObject;

        // 设置子弹父节点
        hitObject.transform.parent = m_RootTrans;
        GlobalFunction.SetLayerRecurrence(hitObject, m_RootTrans);
        hitObject.transform.localScale = m_Config.Scale.GetVector3();

        // The spawn point is the bone position plus Offset, with the height replaced by m_vPointY
        // so that every projectile starts at the damage height.
        Vector3 rootPos = m_RootTrans.position + m_Config.Offset.GetVector3();
        hitObject.transform.position = new Vector3(rootPos.x, m_vPointY, rootPos.z);
        // A local identity rotation under the bone makes the world rotation equal to the bone's,
        // and Rot is then applied on top.
        hitObject.transform.localRotation = Quaternion.identity;
        Quaternion rot = hitObject.transform.rotation * Quaternion.Euler(m_Config.Rot.GetVector3());
        // Moving the projectile under the effect root keeps its world position, and the computed
        // rotation is then applied relative to the effect root.
        hitObject.transform.parent = GlobalScripts.Instance.mEffectRoot;
        hitObject.transform.localRotation = rot;

        GlobalFunction.FixupEditorMaterials(hitObject);
        // The object is inactive while AttackPath is added and set up, so the component's Awake
        // and OnEnable run only after Init, when the object is activated below.
        hitObject.SetActive(false);
        AttackPath attackPath = hitObject.AddComponent<AttackPath>();
        
        // The path gets the target, the bone name to aim at, the timing, distance and speed
        // limits, the shared damage data and the spawn height; bNonLock is true only for fan shots
        // fired from Update.
        attackPath.Init(target, m_Config.TargetTransName, (float)m_Config.DurTime, (float)m_Config.MaxDistance, (float)m_Config.Speed, m_Config.PathName, null, m_DamageData, m_Config.TargetOffset.GetVector3(), m_vPointY, bNonLock);

        hitObject.SetActive(true);
    }
}
