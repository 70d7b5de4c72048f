/*
 * Unit is a battle or scene unit built on Life. It keeps its stats as base-plus-added pairs and
 * loads its assets through ResourceManager callbacks, then builds the model, weapons, animation
 * clips and head display on RootTrans, and runs movement and an AI behaviour machine every frame.
 * A subclass loads resources, creates RootTrans and ModelTrans, and then calls Instance. After
 * that, UpdateUnitState drives UpdateMove and UpdateAIBehavior: Think picks a skill and a target,
 * then either chases into range or plays the skill, and the skill's finish callback returns the
 * unit to Idle. DecHP drives the path from death through Die and Disappear to removal from
 * BattleLogic. m_LifeState selects the looping animation and m_currentAIBeahvior selects the AI
 * branch; the two are set separately.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TerrainEditor;
using AnimationEditor;
using Object = UnityEngine.Object;

/// <summary>
/// 场景单位基类：英雄、怪物、NPC、机关等
/// </summary>
public class Unit : Life
{
    #region 动作名
    /// <summary>
    /// These are clip names on the model's Animation component. GetLifeStateAnim maps life states
    /// to several of them, and every play, stop or speed method returns quietly when the named clip
    /// is missing.
    /// </summary>
    public const string ANI_IDLE = "idle";
    public const string ANI_BORN = "born";
    public const string ANI_RUN = "run";
    public const string ANI_HIT = "underattack";
    public const string ANI_DIE = "die";
    public const string ANI_FAINT = "faint";
    public const string ANI_QTE_UP = "qte_up";
    public const string ANI_QTE_DOWN = "qte_down";
    public const string ANI_DOOR_OPEN = "door_open";
    public const string ANI_Gouzi_Die = "gouzi_die";
    public const string ANI_Battle_OUT_Show = "battle_out_show";
    public const string ANI_WIN_IDLE = "win_idle";
    public const string ANI_Game_Main_SITDOWN = "sitdown";
    public const string ANI_CaiJI = "caiji";
    #endregion

    /// <summary>
    /// 调试用：在名字上显示当前AI行为
    /// </summary>
    public static bool isShowStateName = false;

    #region 基础信息
    /// <summary>
    /// Instance copies this into UnitMonoBehaviour.OwnerUID, which ties the scene object back to
    /// this unit.
    /// </summary>
    public long UID;
    public EUnitType UnitType;
    public int ResID;
    public HeroConfig m_HeroConfig;
    public ModelBaseConfig m_modelRes;
    public EProfession Profession = EProfession.EPro_None;
    public EAttackType Attack_type = EAttackType.EAttackType_None;
    public EMonsterType monsterType = EMonsterType.EMonster_Normal;
    public int Level;
    public int Sex;
    public int serverid;
    public bool BTeamLader;
    public bool isBoss;
    public int RoundIndex;
    public int FormationIndex;
    #endregion

    #region 属性
    /// <summary>
    /// DecHP keeps this from going below 0 and IncHP keeps it from going above MaxHP, and isDeath
    /// treats any value of 0 or less as dead.
    /// </summary>
    protected long m_iHP;
    public long BaseMaxHP;
    public long AddMaxHP;
    public int BaseAttack;
    public int AddAttack;
    public int BaseDefense;
    public int AddDefense;
    public int BaseHit;
    public int AddHit;
    public int BaseMiss;
    public int AddMiss;
    public int BaseCrit;
    public int AddCrit;
    public int BaseCritResis;
    public int AddCritResis;
    public int BaseCritRate;
    public int AddCritRate;
    public int BaseDamagePlus;
    public int AddDamagePlus;
    public int BaseDamageMinus;
    public int AddDamageMinus;
    public int BaseStealHp;
    public int AddStealHp;
    public float BaseMoveSpeed;
    public float AddMoveSpeed;

    public int ExAttackThief;
    public int ExAttackGunner;
    public int ExAttackMachine;
    public int ExAttackNinja;
    public int ExAttackMuscle;
    public int ExAttackActor;
    public int ExAttackPharmacist;
    public int ExAttackFighter;
    public int ProfessionSkillPCT;

    /// <summary>
    /// 本单位造成的伤害累计
    /// </summary>
    public int Damage_Output;

    /// <summary>
    /// The setter writes m_iHP directly. It does not clamp, does not refresh the blood bar, and
    /// does not run death handling; only DecHP and IncHP do those.
    /// </summary>
    public long HP
    {
        get { return m_iHP; }
        set { m_iHP = value; }
    }
    /// <summary>
    /// Every derived stat is Base plus Add. For example, BaseMaxHP 1000 and AddMaxHP 200 give 1200,
    /// and ResetAddAttribute brings it back to 1000.
    /// </summary>
    public long MaxHP { get { return BaseMaxHP + AddMaxHP; } }
    public int Attack { get { return BaseAttack + AddAttack; } }
    public int Defense { get { return BaseDefense + AddDefense; } }
    public int Hit { get { return BaseHit + AddHit; } }
    public int Miss { get { return BaseMiss + AddMiss; } }
    public int Crit { get { return BaseCrit + AddCrit; } }
    public int CritResis { get { return BaseCritResis + AddCritResis; } }
    public int CritRate { get { return BaseCritRate + AddCritRate; } }
    public int DamagePlus { get { return BaseDamagePlus + AddDamagePlus; } }
    public int DamageMinus { get { return BaseDamageMinus + AddDamageMinus; } }
    public int StealHp { get { return BaseStealHp + AddStealHp; } }
    public float MoveSpeed { get { return BaseMoveSpeed + AddMoveSpeed; } }
    #endregion

    #region 对象与挂点
    /// <summary>
    /// Most methods return early while RootTrans is null. ReleaseResource destroys its GameObject
    /// and sets it back to null.
    /// </summary>
    public Transform RootTrans;
    public Transform ModelTrans;
    public Transform HeadPoint;
    public Transform BodyPoint;
    public Transform LeftWeaponPoint;
    public Transform RightWeaponPoint;
    public Transform WeaponPoint;
    public Transform VHeadPoint;
    public Transform VBodyPoint;
    public Transform VFootPoint;

    /// <summary>
    /// This is multiplied into the model's localScale in ChangeModel and into effect scale in
    /// SetEffectScaleByModel.
    /// </summary>
    public float m_modelScale = 1.0f;
    /// <summary>
    /// updateThink adds the target's radius to the attacker's attackDistance, so a larger target
    /// can be hit from farther away.
    /// </summary>
    public float m_modelRadius = 0.5f;
    /// <summary>
    /// InitHeadInfo overwrites this with the head node's local y when no explicit head height has
    /// been set.
    /// </summary>
    public float m_modelHeight = 2.0f;

    /// <summary>
    /// These hold position and rotation while RootTrans does not exist yet; Instance copies them
    /// onto RootTrans.
    /// </summary>
    public Vector3 tempPosition = Vector3.zero;
    public Quaternion tempRotation = Quaternion.identity;
    public Vector3 controlMoveToPosition = Vector3.zero;
    public Vector3 m_ModelAniMoveDes = Vector3.zero;
    public Vector3 m_UnitSkillPos = Vector3.zero;

    public Transform modelTransform { get { return ModelTrans; } }

    /// <summary>
    /// This reads from and writes to RootTrans once it exists, and otherwise uses tempPosition, so
    /// callers can place a unit before it is instantiated.
    /// </summary>
    public Vector3 Position
    {
        get { return RootTrans != null ? RootTrans.position : tempPosition; }
        set
        {
            if (RootTrans != null)
            {
                RootTrans.position = value;
            }
            else
            {
                tempPosition = value;
            }
        }
    }

    public Quaternion Rotation
    {
        get { return RootTrans != null ? RootTrans.rotation : tempRotation; }
        set
        {
            if (RootTrans != null)
            {
                RootTrans.rotation = value;
            }
            else
            {
                tempRotation = value;
            }
        }
    }
    #endregion

    #region 资源
    /// <summary>
    /// LoadInstanceResrouces loads whatever names this list holds; empty entries are skipped.
    /// </summary>
    public List<string> m_szInstanceResList = new List<string>();
    /// <summary>
    /// Weapon asset names are appended here by LoadWeapon, and they are released only when
    /// ReleaseResource is called with bReleaseAsset true.
    /// </summary>
    public List<string> otherResourceList = new List<string>();
    /// <summary>
    /// LoadResList appends every name it requests, so a name loaded twice is released twice.
    /// </summary>
    private List<string> m_LoadedResList = new List<string>();
    /// <summary>
    /// Async callbacks check isReleaseResource and drop their work when the unit was released
    /// before the load finished.
    /// </summary>
    public bool isInstanceOk = false;
    public bool isReleaseResource = false;
    public bool isUIHero = false;
    public bool isUImodelHero = false;
    public bool bAddInHide = false;

    public string Weapon_normal_left = string.Empty;
    public string Weapon_normal_right = string.Empty;
    public string Weapon_left = string.Empty;
    public string Weapon_right = string.Empty;
    private List<GameObject> m_WeaponObjList = new List<GameObject>();

    private Animation m_Animation;
    /// <summary>
    /// The key is the skill base id. ChangeModel replays every key onto a new model, so skill clips
    /// survive a model swap.
    /// </summary>
    private Dictionary<int, SkillFrameData> m_SkillFrameDataMap = new Dictionary<int, SkillFrameData>();

    /// <summary>
    /// While shapeshifted, the original model and its config are kept here, hidden, so that
    /// ShapeshiftReturn can restore them.
    /// </summary>
    public bool IsShapeShift = false;
    private Transform m_OriginalModelTrans;
    private ModelBaseConfig m_OriginalModelRes;
    #endregion

    #region 状态与AI
    /// <summary>
    /// This is the animation-facing state and is separate from the AI behaviour; setLifeState plays
    /// its looping clip.
    /// </summary>
    private ELifeState m_LifeState = ELifeState.None;
    public EAIBehavior m_currentAIBeahvior = EAIBehavior.Null;
    public bool autoAI = true;
    public float Idle_timemax = 0f;
    /// <summary>
    /// Counts up in the Idle branch of UpdateAIBehavior and is reset to 0 each time Idle is
    /// entered.
    /// </summary>
    private float m_fIdleTime = 0f;
    public float disappearTime = 0f;
    /// <summary>
    /// The sinking speed during Disappear, in world units per second.
    /// </summary>
    public float disappearYSpeed = 1.0f;
    public float SeekEnemyDistance = 10000f;
    /// <summary>
    /// setCurrentSkill and PlaySkillNow overwrite this with the skill's Atk_range times
    /// METRE_CHANGE.
    /// </summary>
    public float attackDistance = 1.0f;
    public bool isFindEnemy = false;

    public Unit AttackTarget;
    public Unit followTarget;
    public Unit AttackMissUnit;
    public Unit killUnit;
    public Unit SummonParent;
    public List<Unit> SummonMonsterList = new List<Unit>();

    public bool State_SeekTargetOff = false;
    public bool State_Silent = false;
    public bool State_Frozen = false;
    public bool State_Dizzy = false;
    public bool State_Charm = false;
    public bool State_Standstill = false;
    public bool State_JueDou = false;
    public bool State_Blink = false;
    public bool IsImmuneAbnormal = false;
    public bool IsImmuneAttacked = false;
    public EHeroHeadTextLevel attackMeLevel = EHeroHeadTextLevel.HP;

    public bool isSummonUnit = false;
    public bool BdoubleSelf = false;
    public bool BRevival = false;
    public bool bNeedSave = false;
    public long saveUnitUID;
    /// <summary>
    /// 大于0时为剩余攻击次数, 用完后单位死亡
    /// </summary>
    public int MaxAttackTimes = 0;

    private EFactionType m_FactionType = EFactionType.Faction_null;

    // 移动
    private bool m_bMoving = false;
    /// <summary>
    /// While chasing, UpdateAIMove rewrites this every frame to the chased unit's current position.
    /// </summary>
    private Vector3 m_vMoveTarget;
    private Action m_MoveCallback;
    /// <summary>
    /// A non-null value means the current move is a chase. The move then stops once the unit is
    /// within m_fChaseStopDistance of the target or the target dies.
    /// </summary>
    private Unit m_ChaseTarget;
    private float m_fChaseStopDistance;

    // 击退
    private RepelData m_Repel;
    #endregion

    #region 技能
    /// <summary>
    /// Both managers are created in the constructor with this unit as owner, so they are never null
    /// afterwards.
    /// </summary>
    public BuffManager buffManager;
    public SkillBagManager skillBagManger;
    public Skill currentSkill;
    public Skill playerControlSkill;
    /// <summary>
    /// Holds the instance id returned by skillBagManger.PlaySkill, with 0 meaning no skill is
    /// playing; StopUseSkill uses it to stop the effect.
    /// </summary>
    public int m_iCurrUseSkillInstanceId = 0;
    #endregion

    #region 头顶信息
    /// <summary>
    /// These are references into the base model's head nodes. They are found once by InitHeadInfo
    /// and nulled by ClearHeadInfo.
    /// </summary>
    private Transform m_HeadInfoTrans;
    private UIProgressBar m_BloodBar;
    private UISprite m_BloodBarSprite;
    private UILabel m_NameLabel;
    private Transform m_NameBG;
    private UISprite m_GuidIcon;
    private Transform m_HeadTextTrans;
    private bool m_bHeadInit = false;

    // 未设置过的项保持基础模型上的默认样子
    private bool? m_bShowBloodBar;
    /// <summary>
    /// Null means this item has never been set, so the node keeps whatever the prefab shows.
    /// </summary>
    private bool? m_bShowName;
    private bool? m_bShowGuidIcon;
    private string m_szName = string.Empty;
    private Color? m_NameColor;
    /// <summary>
    /// 0 leaves the label's own font size unchanged.
    /// </summary>
    private int m_iNameSize = 0;
    private string m_szGuidIcon;
    private EBloodBarType? m_BloodBarType;
    /// <summary>
    /// The cached bar ratio, between 0 and 1, is reapplied on every refresh, so a value set before
    /// Instance appears once the bar is found.
    /// </summary>
    private float m_fBloodBarValue = 1f;
    /// <summary>
    /// Null means the head height comes from the prefab, and m_modelHeight is then read from it.
    /// </summary>
    private float? m_fHeadHeight;
    #endregion

    /// <summary>
    /// No resources or objects are created here. RootTrans stays null until a subclass builds it
    /// and calls Instance.
    /// </summary>
    public Unit(long uid, EUnitType type)
    {
        UID = uid;
        UnitType = type;
        buffManager = new BuffManager(this);
        skillBagManger = new SkillBagManager(this);
    }

    #region 加载资源
    /// <summary>
    /// Loads only the shared base prefab named by GlobalVariable.UNIT_COMMON_BASE.
    /// </summary>
    protected virtual void LoadBaseResources(ResourceLoadFinish callback, object param)
    {
        List<string> list = new List<string>();
        list.Add(GlobalVariable.UNIT_COMMON_BASE);
        LoadResList(list, callback, param);
    }

    /// <summary>
    /// The callback fires once after every non-empty name in m_szInstanceResList has loaded, or
    /// immediately if there are none.
    /// </summary>
    public virtual void LoadInstanceResrouces(ResourceLoadFinish callback, object param)
    {
        LoadResList(m_szInstanceResList, callback, param);
    }

    /// <summary>
    /// 加载一组资源, 全部完成后回调一次
    /// </summary>
    private void LoadResList(List<string> resList, ResourceLoadFinish callback, object param)
    {
        // Null and empty names are dropped before counting, so they never hold the callback back.
        List<string> list = new List<string>();
        for (int i = 0; i < resList.Count; i++)
        {
            if (!string.IsNullOrEmpty(resList[i]))
            {
                list.Add(resList[i]);
            }
        }
        // With nothing to load, the callback runs synchronously, before LoadResList returns.
        if (list.Count == 0)
        {
            if (callback != null)
            {
                callback(param);
            }
            return;
        }

        // Each completion closure shares finishCount. With three names the count goes 1, 2, 3, and
        // callback(param) fires once, on the third. It receives the caller's param, not the
        // per-resource p.
        int finishCount = 0;
        for (int i = 0; i < list.Count; i++)
        {
            // The name is recorded before its load completes, so a release during loading still
            // covers it.
            m_LoadedResList.Add(list[i]);
            Singleton<ResourceManager>.Instance.CreateResource(list[i], (int resid, object p) =>
            {
                finishCount++;
                if (finishCount == list.Count && callback != null)
                {
                    callback(param);
                }
            });
        }
    }

    /// <summary>
    /// 释放单位的对象, bReleaseAsset为true时同时释放加载过的资源
    /// </summary>
    public void ReleaseResource(bool bReleaseAsset)
    {
        // This is set first so that weapon and shapeshift load callbacks still pending see it and
        // do nothing.
        isReleaseResource = true;
        isInstanceOk = false;
        // Movement, the running skill, buffs and skills are stopped before their objects are
        // destroyed.
        StopMove();
        StopUseSkill();
        buffManager.RemoveAllBuff();
        skillBagManger.CleanSkill();

        for (int i = 0; i < m_WeaponObjList.Count; i++)
        {
            if (m_WeaponObjList[i] != null)
            {
                Object.Destroy(m_WeaponObjList[i]);
            }
        }
        m_WeaponObjList.Clear();

        // The hidden pre-shapeshift model is destroyed and its reference cleared, so a later
        // ShapeshiftReturn has nothing to restore.
        if (m_OriginalModelTrans != null)
        {
            Object.Destroy(m_OriginalModelTrans.gameObject);
            m_OriginalModelTrans = null;
        }
        if (RootTrans != null)
        {
            Object.Destroy(RootTrans.gameObject);
        }
        RootTrans = null;
        ModelTrans = null;
        m_Animation = null;
        // This resets m_bHeadInit so the next Instance finds the new nodes again. The cached name,
        // colour and visibility values are kept.
        ClearHeadInfo();

        // With false, scene objects are destroyed but the loaded assets and both name lists stay
        // as they are.
        if (bReleaseAsset)
        {
            for (int i = 0; i < m_LoadedResList.Count; i++)
            {
                Singleton<ResourceManager>.Instance.ReleaseResource(m_LoadedResList[i]);
            }
            m_LoadedResList.Clear();
            for (int i = 0; i < otherResourceList.Count; i++)
            {
                Singleton<ResourceManager>.Instance.ReleaseResource(otherResourceList[i]);
            }
            otherResourceList.Clear();
        }
    }
    #endregion

    #region 实例化
    /// <summary>
    /// 子类创建好RootTrans和ModelTrans后调用: 摆放位置, 建立头顶信息, 标记实例化完成
    /// </summary>
    public virtual void Instance()
    {
        // Without RootTrans nothing is placed and isInstanceOk stays false.
        if (RootTrans == null)
        {
            return;
        }
        RootTrans.position = tempPosition;
        RootTrans.rotation = tempRotation;

        // Reuses a UnitMonoBehaviour already on the prefab and adds one only when missing.
        UnitMonoBehaviour mono = RootTrans.gameObject.GetComponent<UnitMonoBehaviour>();
        if (mono == null)
        {
            mono = RootTrans.gameObject.AddComponent<UnitMonoBehaviour>();
        }
        mono.OwnerUID = UID;

        // Head info is set up and the flags are set before the event, so listeners see a fully
        // instanced unit.
        InitHeadInfo();
        isReleaseResource = false;
        isInstanceOk = true;
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_Instance_Unit, this);
    }

    public virtual void initAttribute(List<int> talent)
    {
    }

    /// <summary>
    /// 清空所有附加属性, 只留基础属性
    /// </summary>
    public void ResetAddAttribute()
    {
        // Only the Add fields are zeroed and m_iHP is left as it is, so HP is not rescaled to the
        // new MaxHP.
        AddMaxHP = 0;
        AddAttack = 0;
        AddDefense = 0;
        AddHit = 0;
        AddMiss = 0;
        AddCrit = 0;
        AddCritResis = 0;
        AddCritRate = 0;
        AddDamagePlus = 0;
        AddDamageMinus = 0;
        AddStealHp = 0;
        AddMoveSpeed = 0;
    }

    /// <summary>
    /// 查找模型上的骨骼挂点和特效挂点
    /// </summary>
    public void InitBindPointInfo()
    {
        // Bone points are searched under ModelTrans, while the virtual V points below are searched
        // under RootTrans.
        HeadPoint = GlobalFunction.FindChild(ModelTrans, GlobalVariable.UNIT_HEAD_POINT);
        BodyPoint = GlobalFunction.FindChild(ModelTrans, GlobalVariable.UNIT_BODY_POINT);
        LeftWeaponPoint = GlobalFunction.FindChild(ModelTrans, GlobalVariable.UNIT_L_WEAPON_POINT);
        RightWeaponPoint = GlobalFunction.FindChild(ModelTrans, GlobalVariable.UNIT_R_WEAPON_POINT);

        // Each virtual point falls back first to the matching bone and then to RootTrans, so
        // VHeadPoint and VBodyPoint are never null while RootTrans exists.
        VHeadPoint = GlobalFunction.FindChild(RootTrans, GlobalVariable.V_UNIT_HEAD_POINT);
        if (VHeadPoint == null)
        {
            VHeadPoint = HeadPoint != null ? HeadPoint : RootTrans;
        }
        VBodyPoint = GlobalFunction.FindChild(RootTrans, GlobalVariable.V_UNIT_BODY_POINT);
        if (VBodyPoint == null)
        {
            VBodyPoint = BodyPoint != null ? BodyPoint : RootTrans;
        }
        // The foot point has no bone fallback and uses RootTrans directly.
        VFootPoint = GlobalFunction.FindChild(RootTrans, GlobalVariable.V_UNIT_FOOT_POINT);
        if (VFootPoint == null)
        {
            VFootPoint = RootTrans;
        }
    }

    public Transform getBindPoint(string name)
    {
        return GlobalFunction.FindChild(RootTrans, name);
    }

    public void SetEffectScaleByModel(GameObject effect, float scale)
    {
        // The scale is uniform. For example, scale 2 with m_modelScale 1.5 gives localScale (3, 3,
        // 3).
        effect.transform.localScale = Vector3.one * scale * m_modelScale;
    }
    #endregion

    #region 武器
    /// <summary>
    /// This only stores the names; InstanceWeapon does the attaching.
    /// </summary>
    public void SetWeapon(string left, string right)
    {
        Weapon_left = left;
        Weapon_right = right;
    }

    /// <summary>
    /// 挂上武器模型: 设置过的武器优先, 否则用默认武器
    /// </summary>
    public void InstanceWeapon()
    {
        // Weapons from a previous call are destroyed first, so calling this again replaces them
        // rather than stacking them.
        for (int i = 0; i < m_WeaponObjList.Count; i++)
        {
            if (m_WeaponObjList[i] != null)
            {
                Object.Destroy(m_WeaponObjList[i]);
            }
        }
        m_WeaponObjList.Clear();

        // An empty override falls back to the default weapon for that hand.
        string left = !string.IsNullOrEmpty(Weapon_left) ? Weapon_left : Weapon_normal_left;
        string right = !string.IsNullOrEmpty(Weapon_right) ? Weapon_right : Weapon_normal_right;
        LoadWeapon(left, LeftWeaponPoint);
        LoadWeapon(right, RightWeaponPoint);
    }

    private void LoadWeapon(string weapon, Transform point)
    {
        // A missing name or a missing hand point skips that hand only.
        if (string.IsNullOrEmpty(weapon) || point == null)
        {
            return;
        }
        // The name is recorded for release before the load, even if the instantiate below never
        // happens.
        otherResourceList.Add(weapon);
        Singleton<ResourceManager>.Instance.CreateResource(weapon, (int resid, object param) =>
        {
            // The point check uses Unity's null test, which also catches a transform destroyed
            // while the load was pending.
            if (isReleaseResource || point == null)
            {
                return;
            }
            GameObject res = Singleton<ResourceManager>.Instance.GetResource(weapon) as GameObject;
            if (res == null)
            {
                Debug.LogError("武器资源为空 weapon=" + weapon);
                return;
            }
            GameObject obj = Object.Instantiate(res) as GameObject;
            // The weapon is parented to the hand point, its local transform is reset, and it takes
            // RootTrans's layer recursively.
            obj.transform.parent = point;
            BattleFuncion.InitializeTransform(obj.transform);
            GlobalFunction.SetLayerRecurrence(obj, RootTrans);
            m_WeaponObjList.Add(obj);
        });
    }
    #endregion

    #region 动画
    /// <summary>
    /// 从动画资源中取出名为clip的动作加到模型上
    /// </summary>
    public void InitAnimation(string animRes, string clip)
    {
        // The Animation component on ModelTrans is fetched lazily, and added when the model has
        // none.
        if (ModelTrans == null || string.IsNullOrEmpty(animRes))
        {
            return;
        }
        if (m_Animation == null)
        {
            m_Animation = ModelTrans.GetComponent<Animation>();
            if (m_Animation == null)
            {
                m_Animation = ModelTrans.gameObject.AddComponent<Animation>();
            }
        }
        // A clip that is already present is left alone, so calling this again for the same clip
        // costs little.
        if (m_Animation.GetClip(clip) != null)
        {
            return;
        }
        // The clip is copied from the Animation component on the animRes asset's GameObject. If
        // the asset, component or clip is missing, nothing is added.
        GameObject animObj = Singleton<ResourceManager>.Instance.GetResource(animRes) as GameObject;
        if (animObj == null)
        {
            return;
        }
        Animation srcAnim = animObj.GetComponent<Animation>();
        if (srcAnim == null)
        {
            return;
        }
        AnimationClip animClip = srcAnim.GetClip(clip);
        if (animClip != null)
        {
            m_Animation.AddClip(animClip, clip);
        }
    }

    /// <summary>
    /// 登记技能时间轴的数据, 并加上其中用到的动作
    /// </summary>
    public void InitAnimData(int skillBaseId)
    {
        SkillFrameData data = Singleton<DataManager>.Instance.GetAniEditorData(skillBaseId);
        if (data == null)
        {
            return;
        }
        // The data is stored even when there is no model config yet, so a later ChangeModel can
        // still add its clips.
        m_SkillFrameDataMap[skillBaseId] = data;
        if (m_modelRes != null && data.AniDatalist != null)
        {
            for (int i = 0; i < data.AniDatalist.Count; i++)
            {
                // Each clip named in the timeline data is pulled from the model's animation asset.
                InitAnimation(m_modelRes.Animation, data.AniDatalist[i].AniName);
            }
        }
    }

    public SkillFrameData GetSkillEditorData(int skillBaseId)
    {
        SkillFrameData data;
        // Registered data wins, and otherwise DataManager is asked directly without storing the
        // result.
        if (m_SkillFrameDataMap.TryGetValue(skillBaseId, out data))
        {
            return data;
        }
        return Singleton<DataManager>.Instance.GetAniEditorData(skillBaseId);
    }

    public void PlayAnimation(string name)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        // Play switches instantly, whereas PlayAnim(name) cross-fades over ANIM_CROSS_TIME.
        m_Animation.Play(name);
    }

    public bool isPlaying(string name)
    {
        return m_Animation != null && m_Animation.IsPlaying(name);
    }

    public void PlayAnim(string name)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        m_Animation.CrossFade(name, GlobalVariable.ANIM_CROSS_TIME);
    }

    /// <summary>
    /// 播放name, 结束后接着播放nextName
    /// </summary>
    public void PlayAnim(string name, string nextName)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        // The second clip is queued with PlayQueued, so it starts when the first finishes; if
        // nextName has no clip, only the first plays.
        m_Animation.Play(name);
        if (m_Animation.GetClip(nextName) != null)
        {
            m_Animation.PlayQueued(nextName);
        }
    }

    /// <summary>
    /// 从fTime处开始播放name
    /// </summary>
    public void PlayAnim(string name, float fTime, bool bCrossFade)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        if (bCrossFade)
        {
            m_Animation.CrossFade(name, GlobalVariable.ANIM_CROSS_TIME);
        }
        else
        {
            m_Animation.Play(name);
        }
        // The time is set after starting, so playback begins at fTime seconds into the clip.
        m_Animation[name].time = fTime;
    }

    public void StopAnim(string name)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        m_Animation.Stop(name);
    }

    public void SetAnimSpeed(string name, double speed)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return;
        }
        // The speed arrives as a double and is narrowed to float for AnimationState.speed.
        m_Animation[name].speed = (float)speed;
    }

    public float GetAnimCurrTime(string name)
    {
        if (m_Animation == null || m_Animation.GetClip(name) == null)
        {
            return 0f;
        }
        return m_Animation[name].time;
    }

    /// <summary>
    /// 生命状态对应的循环动作, 没有的返回null
    /// </summary>
    private string GetLifeStateAnim(ELifeState state)
    {
        // States not listed here, such as Attack or None, return null, so setLifeState and
        // UpdateUnitState start no looping clip for them.
        switch (state)
        {
            case ELifeState.Idle:
            case ELifeState.HeroShow:
                return ANI_IDLE;
            case ELifeState.Move:
            case ELifeState.MainMove:
                return ANI_RUN;
            case ELifeState.Attacked:
                return ANI_HIT;
            case ELifeState.Disapper:
                return ANI_DIE;
            case ELifeState.Abnormal:
                return ANI_FAINT;
            case ELifeState.HoerSitDown:
                return ANI_Game_Main_SITDOWN;
            case ELifeState.Caiji:
                return ANI_CaiJI;
        }
        return null;
    }
    #endregion

    #region 生命状态
    public void setLifeState(ELifeState state)
    {
        // Setting the current state again is ignored, so setLifeState(Idle) while idle does not
        // restart the idle clip.
        if (m_LifeState == state)
        {
            return;
        }
        m_LifeState = state;
        string anim = GetLifeStateAnim(state);
        if (anim != null)
        {
            PlayAnim(anim);
        }
    }

    public ELifeState getLifeState()
    {
        return m_LifeState;
    }

    public bool isDeath()
    {
        // A freshly constructed unit has HP 0 and so counts as dead until HP is set.
        return m_iHP <= 0;
    }

    public EFactionType GetFactionType()
    {
        return m_FactionType;
    }

    public void SetFactionType(EFactionType type)
    {
        m_FactionType = type;
    }
    #endregion

    #region 血量
    /// <summary>
    /// 扣血; value取绝对值。bStealHp为true时攻击者按吸血属性回血。
    /// 血量到0时记下击杀者, 调用OnDie并发出死亡事件
    /// </summary>
    public void DecHP(int value, bool bCrit, string effectName = null, int point = 0, Unit src = null, bool bStealHp = false, EHeroHeadTextLevel level = EHeroHeadTextLevel.HP)
    {
        // A dead unit takes no damage, no text and no events.
        if (isDeath())
        {
            return;
        }
        // The sign is dropped, so -50 and 50 both deal 50.
        if (value < 0)
        {
            value = -value;
        }
        // Damage is capped at the remaining HP. With 30 HP and value 50, realValue is 30 and HP
        // becomes 0, while the head text still shows -50.
        int realValue = value > m_iHP ? (int)m_iHP : value;
        m_iHP -= realValue;
        attackMeLevel = level;

        if (src != null)
        {
            src.Damage_Output += realValue;
            if (bStealHp && src.StealHp > 0)
            {
                // The heal is realValue times src.StealHp times PCT_CHANGE_1, truncated to int.
                // For example, realValue 200 with StealHp 10 heals (int)(2000 * PCT_CHANGE_1), and
                // IncHP ignores a result of 0.
                src.IncHP((int)(realValue * src.StealHp * GlobalVariable.PCT_CHANGE_1), false, src);
            }
            if (bCrit)
            {
                // The crit event fires only when an attacker is given.
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_skill_Crit, src);
            }
        }

        if (!string.IsNullOrEmpty(effectName))
        {
            // Point is an EBufferPointType value chosen by GetHitPoint; the effect is shown for 2
            // seconds at that node.
            Transform hitPoint = GetHitPoint(point);
            if (hitPoint != null)
            {
                BattleFuncion.ShowEffect(effectName, hitPoint, false, 2f);
            }
        }

        ShowHeadText("-" + value, GetHeadTextColor(level), bCrit);
        // For example, HP 300 of MaxHP 1200 sets the bar to 0.25, and MaxHP 0 sets it to 0.
        SetBloodBar(MaxHP > 0 ? (float)m_iHP / (float)MaxHP : 0f);
        ChangeMat();

        if (m_iHP <= 0)
        {
            // On death the order is killer recorded, OnDie hook, Disapper state with its die clip,
            // and then the Event_unit_die event.
            m_iHP = 0;
            killUnit = src;
            OnDie();
            setLifeState(ELifeState.Disapper);
            Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_unit_die, this);
            return;
        }

        // OnDecHp runs only for units that survive the hit.
        OnDecHp(value);
        // The hit reaction plays only for an idle unit with no skill running, and idle is queued
        // after it.
        if (!IsImmuneAttacked && currentSkill == null && m_LifeState == ELifeState.Idle)
        {
            PlayAnim(ANI_HIT, ANI_IDLE);
        }
    }

    /// <summary>
    /// 加血, 不超过最大血量
    /// </summary>
    public void IncHP(int value, bool bCrit = false, Unit src = null)
    {
        // Dead units cannot be healed, and a value of 0 or less is ignored.
        if (isDeath() || value <= 0)
        {
            return;
        }
        m_iHP += value;
        // For example, HP 1100 plus 200 with MaxHP 1200 ends at 1200, while the text still shows
        // +200.
        if (m_iHP > MaxHP)
        {
            m_iHP = MaxHP;
        }
        ShowHeadText("+" + value, HeadTextColorType.AddHp, bCrit);
        SetBloodBar(MaxHP > 0 ? (float)m_iHP / (float)MaxHP : 0f);
    }

    /// <summary>
    /// 闪避: 记下攻击者, 飘字并发出闪避事件
    /// </summary>
    public void ShowMiss(Unit attacker)
    {
        // The attacker is stored so listeners of Event_skill_miss can read who missed.
        AttackMissUnit = attacker;
        ShowHeadText("Miss", HeadTextColorType.Miss, false);
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_skill_miss, this);
    }

    private HeadTextColorType GetHeadTextColor(EHeroHeadTextLevel level)
    {
        // Any level without its own case, including HP, shows as ordinary damage.
        switch (level)
        {
            case EHeroHeadTextLevel.Gun:
                return HeadTextColorType.Gun;
            case EHeroHeadTextLevel.Machine:
                return HeadTextColorType.Machine;
            case EHeroHeadTextLevel.Feibiao:
                return HeadTextColorType.Feibiao;
            case EHeroHeadTextLevel.Miss:
                return HeadTextColorType.Miss;
            case EHeroHeadTextLevel.Rage:
                return HeadTextColorType.DecRage;
        }
        return HeadTextColorType.DecHp;
    }

    private Transform GetHitPoint(int point)
    {
        // Point is an int cast to EBufferPointType, and any unmatched value falls back to
        // VBodyPoint.
        switch ((EBufferPointType)point)
        {
            case EBufferPointType.EBPT_Head:
                return VHeadPoint;
            case EBufferPointType.EBRT_LeftHand:
                return LeftWeaponPoint;
            case EBufferPointType.EBPT_RightHand:
                return RightWeaponPoint;
            case EBufferPointType.EBPT_Foot:
                return VFootPoint;
            case EBufferPointType.EBPT_Head_Bone:
                return HeadPoint;
        }
        return VBodyPoint;
    }

    /// <summary>
    /// 被击退(bPull为true时拉向攻击者), 距离为配置距离乘fScale; 按攻击点的击退配置(直线或曲线)由AniScriptManager移动
    /// </summary>
    public void HitBack(Unit attacker, AttackPointFrameConfig cfg, bool bPull = false, float fScale = 1f)
    {
        // Nothing happens without an attacker, a config or a scene object, or when the unit is
        // dead or immune to attacks.
        if (attacker == null || cfg == null || RootTrans == null || isDeath() || IsImmuneAttacked)
        {
            return;
        }
        // The push direction is horizontal, away from the attacker; at zero gap the unit is pushed
        // backwards from its own facing. For example, the unit at (3,0,4) with the attacker at the
        // origin gives gap 5 and dir (0.6,0,0.8); Distance 2 with fScale 1.5 gives 3, ending at
        // (4.8,0,6.4).
        Vector3 dir = Position - attacker.Position;
        dir.y = 0;
        float gap = dir.magnitude;
        dir = gap > 0 ? dir / gap : -RootTrans.forward;
        float distance = (float)cfg.Distance * fScale;
        // A pull reverses the direction and is capped at the gap, so with gap 5 and distance 8 the
        // unit stops at the attacker's position instead of passing it.
        if (bPull)
        {
            dir = -dir;
            if (distance > gap)
            {
                distance = gap;
            }
        }

        // Ongoing movement is stopped so UpdateMove does not fight the repel motion that
        // AniScriptManager plays.
        StopMove();
        m_Repel = new RepelData(attacker, this, new RepelConfig(cfg), Position + dir * distance);
        AniScriptManager.Instance.PlayRepelData(m_Repel);

        // Only a breakable or absent skill, during Idle, Attack or a move behaviour, is
        // interrupted into Attacked. The Attacked branch then waits for m_Repel to finish.
        if ((currentSkill == null || currentSkill.IsBreak) && IsActionBehavior(m_currentAIBeahvior))
        {
            StopUseSkill();
            setLifeState(ELifeState.Attacked);
            ChangeAIBehavior(EAIBehavior.Attacked);
        }
    }

    public virtual void OnDie()
    {
    }

    public virtual void OnDecHp(int value)
    {
    }

    public virtual void ChangeMat()
    {
    }
    #endregion

    #region 异常状态
    public void SetAbnormalState(Buff buff)
    {
        // Frozen, Dizzy, Standstill and Charm break out of the switch to interrupt the unit;
        // Silent, Weak and JueDou only set their flag and return.
        switch (buff.BuffType)
        {
            case EBuffType.EBuffType_Frozen:
                State_Frozen = true;
                break;
            case EBuffType.EBuffType_Dizzy:
                State_Dizzy = true;
                break;
            case EBuffType.EBuffType_Standstill:
                State_Standstill = true;
                break;
            case EBuffType.EBuffType_Charm:
                State_Charm = true;
                break;
            case EBuffType.EBuffType_Silent:
            case EBuffType.EBuffType_Weak:
                State_Silent = true;
                return;
            case EBuffType.EBuffType_JueDou:
                State_JueDou = true;
                return;
            default:
                return;
        }
        // A dead unit keeps the flag but is not interrupted.
        if (isDeath())
        {
            return;
        }
        StopMove();
        StopUseSkill();
        setLifeState(ELifeState.Abnormal);
        // The AI moves to Abnormal only from Idle, Attack, a move behaviour or Attacked, so Think,
        // Born, Die and others keep their branch.
        if (IsActionBehavior(m_currentAIBeahvior) || m_currentAIBeahvior == EAIBehavior.Attacked)
        {
            ChangeAIBehavior(EAIBehavior.Abnormal);
        }
    }

    public void RemoveAbnormalState(Buff buff)
    {
        // Flags are only cleared here. The Abnormal branch of UpdateAIBehavior notices that
        // IsControlled is false on its next update and returns the unit to Think.
        switch (buff.BuffType)
        {
            case EBuffType.EBuffType_Frozen:
                State_Frozen = false;
                break;
            case EBuffType.EBuffType_Dizzy:
                State_Dizzy = false;
                break;
            case EBuffType.EBuffType_Standstill:
                State_Standstill = false;
                break;
            case EBuffType.EBuffType_Charm:
                State_Charm = false;
                break;
            case EBuffType.EBuffType_Silent:
            case EBuffType.EBuffType_Weak:
                State_Silent = false;
                break;
            case EBuffType.EBuffType_JueDou:
                State_JueDou = false;
                break;
        }
    }

    /// <summary>
    /// Silence is not control: a silenced unit still moves and can use its normal attack.
    /// </summary>
    private bool IsControlled()
    {
        return State_Frozen || State_Dizzy || State_Standstill || State_Charm;
    }
    #endregion

    #region 移动
    /// <summary>
    /// 以移动速度朝pos移动, 到达后回调; bCheckReach为true时目标点须在寻路网格上可达。无法移动时返回false
    /// </summary>
    public bool StartMove(Vector3 pos, Action callback = null, bool bCheckReach = true)
    {
        if (RootTrans == null)
        {
            return false;
        }
        // Reachability is checked only when an AstarPath instance is active; otherwise any point
        // is accepted.
        if (bCheckReach && AstarPath.active != null && !AstarPath.active.IsPosCanReach(pos))
        {
            return false;
        }
        // StartMove clears any chase, so callers that chase must set m_ChaseTarget after AIMoveTo,
        // as updateThink does.
        m_ChaseTarget = null;
        m_vMoveTarget = pos;
        m_MoveCallback = callback;
        m_bMoving = true;
        FaceTo(pos);
        // MainMove is kept rather than replaced by Move, so its run clip keeps playing.
        if (m_LifeState != ELifeState.MainMove)
        {
            setLifeState(ELifeState.Move);
        }
        return true;
    }

    public void StopMove()
    {
        // The callback is dropped without being called, even when no move was in progress.
        m_ChaseTarget = null;
        m_MoveCallback = null;
        if (!m_bMoving)
        {
            return;
        }
        m_bMoving = false;
        // Only the plain Move state drops back to Idle; other states such as MainMove or Attack
        // are left to their owners.
        if (m_LifeState == ELifeState.Move)
        {
            setLifeState(ELifeState.Idle);
        }
    }

    /// <summary>
    /// AI移动: 到达后转入思考
    /// </summary>
    public void AIMoveTo(Vector3 pos)
    {
        // StartMove's false return is ignored here; UpdateAIMove then sees m_bMoving false and
        // returns the unit to Think.
        StartMove(pos, AIMoveEnd);
    }

    private void AIMoveEnd()
    {
        // If the behaviour changed during the move, arrival does not override it.
        if (IsMoveBehavior(m_currentAIBeahvior))
        {
            ChangeAIBehavior(EAIBehavior.Think);
        }
    }

    /// <summary>
    /// 待机、攻击、移动中的单位会被击退和控制打断; 其他行为(思考循环、死亡、飞行等)由各自的逻辑处理
    /// </summary>
    private static bool IsActionBehavior(EAIBehavior behavior)
    {
        return behavior == EAIBehavior.Idle || behavior == EAIBehavior.Attack || IsMoveBehavior(behavior);
    }

    private static bool IsMoveBehavior(EAIBehavior behavior)
    {
        return behavior == EAIBehavior.Move || behavior == EAIBehavior.contralMove
            || behavior == EAIBehavior.FormationMove || behavior == EAIBehavior.MustMove;
    }

    private void FaceTo(Vector3 pos)
    {
        // Facing uses the XZ plane only. The 0.0001 squared threshold, 0.01 units, avoids
        // LookRotation on a zero vector when the unit is already at the point.
        Vector3 dir = new Vector3(pos.x, 0, pos.z) - new Vector3(Position.x, 0, Position.z);
        if (dir.sqrMagnitude > 0.0001f)
        {
            Rotation = Quaternion.LookRotation(dir);
        }
    }

    private void UpdateMove(float fDelta)
    {
        if (!m_bMoving || RootTrans == null)
        {
            return;
        }
        // The step is MoveSpeed times fDelta, so speed 4 at fDelta 0.02 moves 0.08 units per frame
        // without overshooting the target.
        Position = Vector3.MoveTowards(Position, m_vMoveTarget, MoveSpeed * fDelta);
        FaceTo(m_vMoveTarget);
        // Arrival is a squared XZ distance of 0.05 or less, about 0.22 units.
        if (GlobalFunction.XZSqrMagnitude(Position, m_vMoveTarget) <= 0.05f)
        {
            m_bMoving = false;
            // The callback is taken and cleared before it runs, so the callback can start a new
            // move without that move being wiped.
            Action callback = m_MoveCallback;
            m_MoveCallback = null;
            if (m_LifeState == ELifeState.Move)
            {
                setLifeState(ELifeState.Idle);
            }
            if (callback != null)
            {
                callback();
            }
        }
    }
    #endregion

    #region AI
    /// <summary>
    /// 开关AI; 打开时还没有行为的单位开始思考
    /// </summary>
    public void SetAiState(bool bAuto)
    {
        autoAI = bAuto;
        // Turning the AI on starts Think only for a live unit with no behaviour, such as a new
        // unit or one already removed after disappearing.
        if (bAuto && m_currentAIBeahvior == EAIBehavior.Null && !isDeath())
        {
            ChangeAIBehavior(EAIBehavior.Think);
        }
    }

    public bool GetAiState()
    {
        return autoAI;
    }

    public void ChangeAIBehavior(EAIBehavior behavior)
    {
        // There is no same-value check, so re-entering Idle resets the idle timer and re-entering
        // Die repeats its cleanup.
        m_currentAIBeahvior = behavior;
        switch (behavior)
        {
            case EAIBehavior.Idle:
                m_fIdleTime = 0f;
                break;
            case EAIBehavior.Die:
                StopMove();
                StopUseSkill();
                buffManager.RemoveAllBuff();
                VisibelBloodBar(false);
                setLifeState(ELifeState.Disapper);
                break;
            case EAIBehavior.Born:
                // Born, QTEUP, QTEDOWN and DoorOpen play their clip immediately; the Born branch
                // waits for its clip to end before thinking.
                PlayAnimation(ANI_BORN);
                break;
            case EAIBehavior.QTEUP:
                PlayAnimation(ANI_QTE_UP);
                break;
            case EAIBehavior.QTEDOWN:
                PlayAnimation(ANI_QTE_DOWN);
                break;
            case EAIBehavior.DoorOpen:
                PlayAnimation(ANI_DOOR_OPEN);
                break;
        }
    }

    /// <summary>
    /// 每帧调用: 移动, AI
    /// </summary>
    public void UpdateUnitState(float fDelta)
    {
        if (RootTrans == null)
        {
            return;
        }
        UpdateMove(fDelta);
        UpdateAIBehavior(fDelta);

        // When no clip is playing, the state's looping clip is restarted, except for die and hit,
        // which are left stopped.
        if (m_Animation != null && !m_Animation.isPlaying)
        {
            string anim = GetLifeStateAnim(m_LifeState);
            if (anim != null && anim != ANI_DIE && anim != ANI_HIT)
            {
                PlayAnim(anim);
            }
        }
        // A debug switch that forces the name visible and appends the current behaviour name.
        if (isShowStateName && m_NameLabel != null)
        {
            m_NameLabel.gameObject.SetActive(true);
            m_NameLabel.text = m_szName + "[" + m_currentAIBeahvior + "]";
        }
    }

    public virtual void UpdateAIBehavior(float fCurrtime)
    {
        // With the AI off, skills and buffs are not updated either.
        if (!autoAI)
        {
            return;
        }
        // Skill bag and buffs are updated before the behaviour branch, so cooldowns and buff
        // expiry are current when Think runs.
        skillBagManger.Update(fCurrtime);
        buffManager.Update(fCurrtime);

        // 死亡的单位不论处于什么行为都转入思考，由各自的思考转入死亡
        if (isDeath() && m_currentAIBeahvior != EAIBehavior.Think && m_currentAIBeahvior != EAIBehavior.Null
            && m_currentAIBeahvior != EAIBehavior.Die && m_currentAIBeahvior != EAIBehavior.Disappear)
        {
            ChangeAIBehavior(EAIBehavior.Think);
        }
        switch (m_currentAIBeahvior)
        {
            case EAIBehavior.Idle:
                // For example, Idle_timemax 0 sends the unit to Think on the first idle update,
                // while 0.5 waits about half a second.
                m_fIdleTime += fCurrtime;
                if (m_fIdleTime >= Idle_timemax)
                {
                    ChangeAIBehavior(EAIBehavior.Think);
                }
                break;
            case EAIBehavior.Think:
                updateThink(fCurrtime);
                break;
            case EAIBehavior.Move:
            case EAIBehavior.contralMove:
            case EAIBehavior.FormationMove:
            case EAIBehavior.MustMove:
                UpdateAIMove();
                break;
            case EAIBehavior.Born:
                if (!isPlaying(ANI_BORN))
                {
                    ChangeAIBehavior(EAIBehavior.Think);
                }
                break;
            case EAIBehavior.Attacked:
                // Attacked lasts until the repel motion, if any, and the hit clip have both
                // finished.
                if ((m_Repel == null || m_Repel.isFinished()) && !isPlaying(ANI_HIT))
                {
                    setLifeState(ELifeState.Idle);
                    ChangeAIBehavior(EAIBehavior.Think);
                }
                break;
            case EAIBehavior.Abnormal:
                if (!IsControlled())
                {
                    setLifeState(ELifeState.Idle);
                    ChangeAIBehavior(EAIBehavior.Think);
                }
                break;
            case EAIBehavior.Die:
                // Once the die clip ends, a unit flagged BRevival revives; otherwise it sinks for
                // 1 second.
                if (!isPlaying(ANI_DIE))
                {
                    if (BRevival)
                    {
                        Revive();
                    }
                    else
                    {
                        disappearTime = 1.0f;
                        ChangeAIBehavior(EAIBehavior.Disappear);
                    }
                }
                break;
            case EAIBehavior.Disappear:
                // The unit sinks at disappearYSpeed, so the default 1.0 moves it down 1 unit over
                // the 1 second.
                if (disappearTime > 0)
                {
                    disappearTime -= fCurrtime;
                    Position = new Vector3(Position.x, Position.y - disappearYSpeed * fCurrtime, Position.z);
                }
                else
                {
                    // The unit is removed and left with the AI off and the Null behaviour;
                    // SetAiState(true) will not restart it because it is still dead.
                    Singleton<BattleLogic>.Instance.RemoveBattleUnit(this);
                    autoAI = false;
                    setLifeState(ELifeState.None);
                    ChangeAIBehavior(EAIBehavior.Null);
                }
                break;
        }
    }

    /// <summary>
    /// 复活: 满血回到思考
    /// </summary>
    private void Revive()
    {
        // The flag is consumed, so one BRevival setting gives one revival, at full MaxHP.
        BRevival = false;
        killUnit = null;
        m_iHP = MaxHP;
        VisibelBloodBar(true);
        SetBloodBar(1f);
        setLifeState(ELifeState.Idle);
        ChangeAIBehavior(EAIBehavior.Think);
    }

    /// <summary>
    /// 战斗思考: 死亡, 受控, 选技能选目标, 够得着就放技能, 否则追过去; 没有目标时跟随followTarget或待机
    /// </summary>
    public virtual void updateThink(float fCurrtime)
    {
        // Dead and controlled units branch out before any skill or target work.
        if (HP <= 0)
        {
            ChangeAIBehavior(EAIBehavior.Die);
            return;
        }
        if (IsControlled())
        {
            ChangeAIBehavior(EAIBehavior.Abnormal);
            return;
        }

        // A skill picked earlier is kept until it is played, stopped or dropped for lack of a
        // target.
        if (currentSkill == null)
        {
            setCurrentSkill();
        }
        // Without a usable skill, the normal attack's targeting is still used, so the unit can
        // chase an enemy it cannot yet hit.
        Unit target = currentSkill != null ? GetSkillTarget(currentSkill) : GetSkillTarget(skillBagManger.GetSkillByType(ECastType.ECast_Normal));
        // A target farther than SeekEnemyDistance counts as no target, which with the 10000
        // default rarely happens.
        if (target != null && target != this && Vector3.Distance(target.Position, Position) > SeekEnemyDistance)
        {
            target = null;
        }
        AttackTarget = target;

        if (target == null)
        {
            currentSkill = null;
            // With no target, the unit follows a live followTarget that is more than 3 units away
            // and stops chasing within 2; otherwise it idles.
            if (followTarget != null && !followTarget.isDeath() && Vector3.Distance(followTarget.Position, Position) > 3f)
            {
                ChangeAIBehavior(EAIBehavior.Move);
                AIMoveTo(followTarget.Position);
                // The chase is set after AIMoveTo because StartMove clears m_ChaseTarget.
                m_ChaseTarget = followTarget;
                m_fChaseStopDistance = 2f;
                return;
            }
            setLifeState(ELifeState.Idle);
            ChangeAIBehavior(EAIBehavior.Idle);
            return;
        }

        // For example, attackDistance 1.5 plus target radius 0.5 gives range 2: at distance 1.8
        // the unit attacks, and at 3 it chases until within 2 and thinks again.
        float range = attackDistance + target.m_modelRadius;
        float distance = Vector3.Distance(target.Position, Position);
        if (target == this || distance <= range)
        {
            // In range but with no usable skill, the unit idles until the idle timer sends it back
            // to Think.
            if (currentSkill == null)
            {
                setLifeState(ELifeState.Idle);
                ChangeAIBehavior(EAIBehavior.Idle);
                return;
            }
            if (target != this && currentSkill.TargetType != ECastTargetType.ECTT_Self)
            {
                FaceTo(target.Position);
            }
            setLifeState(ELifeState.Attack);
            ChangeAIBehavior(EAIBehavior.Attack);
            // The returned instance id is what StopUseSkill later uses to stop the effect;
            // skillFinishCallback resets it when the skill ends.
            m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(currentSkill.SkillID, skillFinishCallback, true);
        }
        else
        {
            ChangeAIBehavior(EAIBehavior.Move);
            AIMoveTo(target.Position);
            m_ChaseTarget = target;
            m_fChaseStopDistance = range;
        }
    }

    /// <summary>
    /// 移动中: 追击目标时到达攻击范围或目标死亡就停下思考; 移动结束也回到思考
    /// </summary>
    protected virtual void UpdateAIMove()
    {
        // If the move already ended, for example because StartMove failed or the point was
        // reached, the unit goes back to Think.
        if (!m_bMoving)
        {
            ChangeAIBehavior(EAIBehavior.Think);
            return;
        }
        if (m_ChaseTarget != null)
        {
            if (m_ChaseTarget.isDeath() || Vector3.Distance(m_ChaseTarget.Position, Position) <= m_fChaseStopDistance)
            {
                StopMove();
                ChangeAIBehavior(EAIBehavior.Think);
                return;
            }
            // The move point follows the chased unit each frame, and UpdateMove then steps toward
            // it.
            m_vMoveTarget = m_ChaseTarget.Position;
        }
    }
    #endregion

    #region 技能
    /// <summary>
    /// AI选一个可释放的技能; 沉默时只能普攻
    /// </summary>
    public void setCurrentSkill()
    {
        // While silenced, only a normal attack that IsCanUse allows can be picked; otherwise no
        // skill is chosen.
        if (State_Silent)
        {
            Skill normal = skillBagManger.GetSkillByType(ECastType.ECast_Normal);
            currentSkill = (normal != null && normal.IsCanUse()) ? normal : null;
        }
        else
        {
            currentSkill = skillBagManger.GetACanUseSkill();
        }
        if (currentSkill != null)
        {
            // Atk_range from the skill config is converted with METRE_CHANGE into the world
            // distance used by updateThink.
            attackDistance = currentSkill.skillConfig.Atk_range * GlobalVariable.METRE_CHANGE;
        }
    }

    /// <summary>
    /// 技能的目标: 自身技能是自己, 友方技能取血最少的友方, 其余按技能的索敌方式找敌人
    /// </summary>
    public Unit GetSkillTarget(Skill skill)
    {
        if (skill == null)
        {
            return null;
        }
        // Self skills target this unit, single-friend skills seek the friend with the least HP,
        // and anything else seeks an enemy using the skill's AimState cast to ESeeKType.
        switch (skill.TargetType)
        {
            case ECastTargetType.ECTT_Self:
                return this;
            case ECastTargetType.ECTT_SingleFriend:
                return Singleton<BattleLogic>.Instance.SeekATarget(this, ETargetType.Friend, ESeeKType.HpLeast);
        }
        return Singleton<BattleLogic>.Instance.SeekATarget(this, ETargetType.Enemy, (ESeeKType)skill.AimState);
    }

    public virtual void skillFinishCallback(int skillid)
    {
        // The slot is cleared first, so the next Think can choose a new skill.
        currentSkill = null;
        m_iCurrUseSkillInstanceId = 0;
        // For example, MaxAttackTimes 3 sets HP to 0 after the third finished skill. That death is
        // set directly, without DecHP's event, and the next UpdateAIBehavior moves the unit
        // through Think to Die.
        if (MaxAttackTimes > 0)
        {
            MaxAttackTimes--;
            if (MaxAttackTimes == 0)
            {
                m_iHP = 0;
            }
        }
        // Only a unit still in Attack returns to Idle; one that was interrupted keeps its new
        // behaviour.
        if (m_currentAIBeahvior == EAIBehavior.Attack)
        {
            setLifeState(ELifeState.Idle);
            ChangeAIBehavior(EAIBehavior.Idle);
        }
    }

    /// <summary>
    /// 打断正在播放的技能
    /// </summary>
    public void StopUseSkill()
    {
        // The effect is stopped and removed only if ModelAnimEffManager still knows the instance;
        // the id and currentSkill are cleared either way.
        if (m_iCurrUseSkillInstanceId != 0)
        {
            ModelAnimEffect effect = ModelAnimEffManager.Instance.GetSkill(m_iCurrUseSkillInstanceId);
            if (effect != null)
            {
                effect.Stop();
                ModelAnimEffManager.Instance.RemoveSkill(m_iCurrUseSkillInstanceId);
            }
        }
        m_iCurrUseSkillInstanceId = 0;
        currentSkill = null;
    }

    /// <summary>
    /// 玩家点击释放操作技能
    /// </summary>
    public void UseControlSkill()
    {
        // The player's skill is refused while the unit is dead, controlled or silenced, or when
        // the skill cannot be used yet.
        if (playerControlSkill == null || isDeath() || IsControlled() || State_Silent)
        {
            return;
        }
        if (!playerControlSkill.IsCanUse())
        {
            return;
        }
        PlaySkillNow(playerControlSkill);
    }

    /// <summary>
    /// 技能冷却好后自动释放
    /// </summary>
    public void AutoSkillPlay(int skillId)
    {
        // Auto casts wait for the AI to be on and for any current skill to finish, so they never
        // cut off a running skill.
        if (!autoAI || isDeath() || IsControlled() || State_Silent || currentSkill != null)
        {
            return;
        }
        Skill skill = skillBagManger.GetSkillByID(skillId);
        if (skill == null)
        {
            return;
        }
        PlaySkillNow(skill);
    }

    private void PlaySkillNow(Skill skill)
    {
        // Any move or skill in progress is cancelled before the new skill starts.
        StopMove();
        StopUseSkill();
        currentSkill = skill;
        attackDistance = skill.skillConfig.Atk_range * GlobalVariable.METRE_CHANGE;
        AttackTarget = GetSkillTarget(skill);
        // The unit turns to face the target only for a target other than itself on a skill not
        // aimed at self.
        if (AttackTarget != null && AttackTarget != this && skill.TargetType != ECastTargetType.ECTT_Self)
        {
            FaceTo(AttackTarget.Position);
        }
        setLifeState(ELifeState.Attack);
        ChangeAIBehavior(EAIBehavior.Attack);
        m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(skill.SkillID, skillFinishCallback, true);
    }
    #endregion

    #region 变身
    /// <summary>
    /// 变成模型表中modelId的模型; skillId, buffId大于0时变身后加上该技能, buff
    /// </summary>
    public void Shapeshift(int modelId, int skillId, int buffId)
    {
        // A second shapeshift is refused while one is active or before the unit exists.
        if (IsShapeShift || RootTrans == null)
        {
            return;
        }
        ModelBaseConfig modelRes = Singleton<DataManager>.Instance.GetModelBaseData(modelId);
        if (modelRes == null)
        {
            Debug.LogError("变身模型数据错误 modelid=" + modelId);
            return;
        }
        // The flag is set before loading, so repeated calls during the load are refused.
        IsShapeShift = true;
        List<string> list = new List<string>();
        list.Add(modelRes.Model);
        list.Add(modelRes.Animation);
        LoadResList(list, (object param) =>
        {
            // A release during the load cancels the swap; IsShapeShift then stays true until
            // ShapeshiftReturn.
            if (isReleaseResource || RootTrans == null)
            {
                return;
            }
            GameObject res = Singleton<ResourceManager>.Instance.GetResource(modelRes.Model) as GameObject;
            if (res == null)
            {
                return;
            }
            GameObject modelObj = Object.Instantiate(res) as GameObject;
            // The first swap hides and keeps the original model rather than destroying it, so
            // ShapeshiftReturn can bring it back.
            if (m_OriginalModelTrans == null)
            {
                m_OriginalModelTrans = ModelTrans;
                m_OriginalModelRes = m_modelRes;
                m_OriginalModelTrans.gameObject.SetActive(false);
            }
            else
            {
                Object.Destroy(ModelTrans.gameObject);
            }
            ChangeModel(modelObj.transform, modelRes);

            // A skill or buff id of 0 or less adds nothing; the skill's timeline clips are
            // registered before the skill is added.
            if (skillId > 0)
            {
                SkillConfig skillConfig = Singleton<DataManager>.Instance.GetSkillData(skillId);
                if (skillConfig != null)
                {
                    InitAnimData(skillConfig.Skillbaseid);
                    skillBagManger.AddAcitveSkill(skillId, true);
                }
            }
            if (buffId > 0)
            {
                buffManager.AddBuff(buffId);
            }
        }, null);
    }

    /// <summary>
    /// 变回原来的模型; buffId大于0时加上该buff
    /// </summary>
    public void ShapeshiftReturn(int buffId)
    {
        // With no stored original, only the flag is cleared and the optional buff added.
        if (m_OriginalModelTrans != null)
        {
            if (ModelTrans != null)
            {
                Object.Destroy(ModelTrans.gameObject);
            }
            m_OriginalModelTrans.gameObject.SetActive(true);
            ChangeModel(m_OriginalModelTrans, m_OriginalModelRes);
            m_OriginalModelTrans = null;
            m_OriginalModelRes = null;
        }
        IsShapeShift = false;
        if (buffId > 0)
        {
            buffManager.AddBuff(buffId);
        }
    }

    private void ChangeModel(Transform model, ModelBaseConfig modelRes)
    {
        // m_Animation is cleared below so InitAnimation looks up the new model's Animation
        // component, and bind points are found again on the new bones.
        ModelTrans = model;
        m_modelRes = modelRes;
        ModelTrans.parent = RootTrans;
        BattleFuncion.InitializeTransform(ModelTrans);
        ModelTrans.localScale = new Vector3(m_modelScale, m_modelScale, m_modelScale);
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);
        m_Animation = null;
        InitBindPointInfo();
        // The five basic clips are copied from the new config's animation asset.
        InitAnimation(m_modelRes.Animation, ANI_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_RUN);
        InitAnimation(m_modelRes.Animation, ANI_HIT);
        InitAnimation(m_modelRes.Animation, ANI_DIE);
        InitAnimation(m_modelRes.Animation, ANI_FAINT);
        // The loop runs over a copy of the keys because InitAnimData writes to
        // m_SkillFrameDataMap, and changing a Dictionary while enumerating it throws.
        foreach (int skillBaseId in new List<int>(m_SkillFrameDataMap.Keys))
        {
            InitAnimData(skillBaseId);
        }
        // The new model resumes the clip for the current life state.
        string anim = GetLifeStateAnim(m_LifeState);
        if (anim != null)
        {
            PlayAnim(anim);
        }
    }

    public virtual void SetThief()
    {
    }

    public virtual void SetPath(List<PointInfo> plist)
    {
    }
    #endregion

    #region 头顶信息
    /// <summary>
    /// 在基础模型上找到血条、名字、图标、飘字的节点, 并应用之前设置的状态
    /// </summary>
    private void InitHeadInfo()
    {
        // This runs once per instance, and before RootTrans exists it does nothing, so setters
        // called early only cache their values.
        if (m_bHeadInit || RootTrans == null)
        {
            return;
        }
        m_bHeadInit = true;

        Transform bloodBar = GlobalFunction.FindChild(RootTrans, GlobalVariable.UNIT_HEAD_BLOODBAR);
        if (bloodBar != null)
        {
            // The blood bar's parent is treated as the root of the head display, and
            // SetHeadInfoPosition moves that node.
            m_HeadInfoTrans = bloodBar.parent;
            m_BloodBar = bloodBar.GetComponent<UIProgressBar>();
            Transform foreground = GlobalFunction.FindChild(bloodBar, "Foreground");
            if (foreground != null)
            {
                m_BloodBarSprite = foreground.GetComponent<UISprite>();
            }
        }
        Transform name = GlobalFunction.FindChild(RootTrans, GlobalVariable.UNIT_HEAD_NAME);
        if (name != null)
        {
            m_NameLabel = name.GetComponent<UILabel>();
        }
        m_NameBG = GlobalFunction.FindChild(RootTrans, GlobalVariable.UNIT_HEAD_NAME_BG);
        Transform guidIcon = GlobalFunction.FindChild(RootTrans, GlobalVariable.UNIT_HEAD_GUIDICON);
        if (guidIcon != null)
        {
            m_GuidIcon = guidIcon.GetComponent<UISprite>();
        }
        m_HeadTextTrans = GlobalFunction.FindChild(RootTrans, GlobalVariable.UNIT_HEAD_TEXT);
        if (m_HeadTextTrans != null)
        {
            // The text node is a hidden template that ShowHeadText clones for each floating
            // number.
            m_HeadTextTrans.gameObject.SetActive(false);
        }

        if (!m_fHeadHeight.HasValue && m_HeadInfoTrans != null)
        {
            // m_modelHeight comes from the prefab's head node height unless a height was set
            // explicitly.
            m_modelHeight = m_HeadInfoTrans.localPosition.y;
        }
        RefreshHeadInfo();
    }

    private void ClearHeadInfo()
    {
        m_bHeadInit = false;
        m_HeadInfoTrans = null;
        m_BloodBar = null;
        m_BloodBarSprite = null;
        m_NameLabel = null;
        m_NameBG = null;
        m_GuidIcon = null;
        m_HeadTextTrans = null;
    }

    private void RefreshHeadInfo()
    {
        // Each setter goes through here, so values set before Instance are applied when the nodes
        // are first found.
        InitHeadInfo();
        if (!m_bHeadInit)
        {
            return;
        }
        if (m_BloodBar != null)
        {
            if (m_bShowBloodBar.HasValue)
            {
                m_BloodBar.gameObject.SetActive(m_bShowBloodBar.Value);
            }
            // Bar value and name text are written on every refresh, so an unset name shows as
            // empty.
            m_BloodBar.value = m_fBloodBarValue;
        }
        if (m_BloodBarSprite != null && m_BloodBarType.HasValue)
        {
            m_BloodBarSprite.color = GetBloodBarColor(m_BloodBarType.Value);
        }
        if (m_NameLabel != null)
        {
            if (m_bShowName.HasValue)
            {
                m_NameLabel.gameObject.SetActive(m_bShowName.Value);
            }
            m_NameLabel.text = m_szName;
            if (m_NameColor.HasValue)
            {
                m_NameLabel.color = m_NameColor.Value;
            }
            if (m_iNameSize > 0)
            {
                m_NameLabel.fontSize = m_iNameSize;
            }
        }
        // The name background follows name visibility and is left alone until VisibleName is
        // called.
        if (m_NameBG != null && m_bShowName.HasValue)
        {
            m_NameBG.gameObject.SetActive(m_bShowName.Value);
        }
        if (m_GuidIcon != null)
        {
            if (m_bShowGuidIcon.HasValue)
            {
                m_GuidIcon.gameObject.SetActive(m_bShowGuidIcon.Value);
            }
            // A null icon name keeps the sprite already on the node.
            if (m_szGuidIcon != null)
            {
                m_GuidIcon.spriteName = m_szGuidIcon;
            }
        }
        if (m_HeadInfoTrans != null && m_fHeadHeight.HasValue)
        {
            Vector3 pos = m_HeadInfoTrans.localPosition;
            m_HeadInfoTrans.localPosition = new Vector3(pos.x, m_fHeadHeight.Value, pos.z);
        }
    }

    private static Color GetBloodBarColor(EBloodBarType type)
    {
        // Friend is green, ControlHero is yellow, EnemyBoss is orange (1, 0.5, 0), and any other
        // type is red.
        switch (type)
        {
            case EBloodBarType.Friend:
                return Color.green;
            case EBloodBarType.ControlHero:
                return Color.yellow;
            case EBloodBarType.EnemyBoss:
                return new Color(1f, 0.5f, 0f);
        }
        return Color.red;
    }

    public void VisibelBloodBar(bool bVisible)
    {
        m_bShowBloodBar = bVisible;
        RefreshHeadInfo();
    }

    public void SetBloodBarColor(EBloodBarType type)
    {
        m_BloodBarType = type;
        RefreshHeadInfo();
    }

    public void SetBloodBar(float value)
    {
        // Values are clamped, so 1.3 becomes 1 and -0.2 becomes 0.
        m_fBloodBarValue = Mathf.Clamp01(value);
        RefreshHeadInfo();
    }

    public void VisibleName(bool bVisible)
    {
        m_bShowName = bVisible;
        RefreshHeadInfo();
    }

    public void SetName(string name)
    {
        m_szName = name;
        RefreshHeadInfo();
    }

    public string GetName()
    {
        return m_szName;
    }

    public void SetNameColor(Color color)
    {
        m_NameColor = color;
        RefreshHeadInfo();
    }

    public void SetNameSize(int size)
    {
        m_iNameSize = size;
        RefreshHeadInfo();
    }

    public void VisibleGuidIcon(bool bVisible, string icon)
    {
        // Visibility and icon are set together; passing null for icon keeps the current sprite.
        m_bShowGuidIcon = bVisible;
        m_szGuidIcon = icon;
        RefreshHeadInfo();
    }

    /// <summary>
    /// 头顶信息(血条、名字)的高度
    /// </summary>
    public void SetHeadInfoPosition(float height)
    {
        m_fHeadHeight = height;
        RefreshHeadInfo();
    }

    /// <summary>
    /// 复制飘字节点播放一次飘字
    /// </summary>
    private void ShowHeadText(string text, HeadTextColorType colorType, bool bBig)
    {
        // No template means no text, as before Instance or after release.
        if (m_HeadTextTrans == null)
        {
            return;
        }
        // Each clone gets the template's parent and local transform, so numbers start at the same
        // spot and can overlap.
        GameObject obj = Object.Instantiate(m_HeadTextTrans.gameObject) as GameObject;
        obj.transform.parent = m_HeadTextTrans.parent;
        obj.transform.localPosition = m_HeadTextTrans.localPosition;
        obj.transform.localRotation = m_HeadTextTrans.localRotation;
        obj.transform.localScale = m_HeadTextTrans.localScale;
        UnitHeadText headText = obj.GetComponent<UnitHeadText>();
        if (headText == null)
        {
            headText = obj.AddComponent<UnitHeadText>();
        }
        // Each text starts 0.5 up, and the last argument tells UnitHeadText whether the unit is in
        // the hero faction.
        headText.Play(Vector3.up * 0.5f, text, colorType, bBig, GetFactionType() == EFactionType.Faction_hero);
    }
    #endregion
}
