/*
 * Represents a hero unit: the constructor looks up the hero's config and model data, and the other
 * methods load and instantiate its prefabs and fill in its stats. LoadInstanceResrouces queues the
 * common base prefab, the model and the animation, and Instance may only run after they have
 * loaded. Instance builds the scene objects and animations; in battle, for heroes not shown in UI,
 * it also adds skills, the normal attack, buffs and the blood bar. The initAttribute overload that
 * takes a HeroAttribute should run before Instance, because Instance reads the buffs stored by it.
 * The UI display methods load resources, call Instance in the load callback, then attach the root
 * under a given transform.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.IO;

/************************************************************************/
/*					英雄类，挂载资源的逻辑都写在这里                    */
/************************************************************************/
public class Hero : Unit,DeepClone
{
   
    #region 成员变量
    public bool BOpenSceneCanMove = true;
    //英雄组里的ID
    int m_iHeroGroupID = 0;
    //英雄组里的位置
    int m_iHeroGroupPos = 0;
    /// <summary>
    /// Set only by initAttribute(HeroAttribute) and left null by the parameterless overload.
    /// Instance adds its BuffList only when it is non-null, so server-side buffs appear only if
    /// that overload ran first.
    /// </summary>
    HeroAttribute Attribute;
    #endregion

    //构造函数
    public Hero(long _UID, int iHeroID)
        : base(_UID, EUnitType.Hero)
    {
        // ResID must be set first because the config lookup below uses it.
        ResID = iHeroID;
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);
        // On a missing config or model record the constructor returns early, leaving the weapon,
        // profession and attack type unset. Later methods dereference m_HeroConfig and m_modelRes
        // without checking.
        if (m_HeroConfig == null)
        {
            Debug.LogError("创建英雄 数据错误 m_HeroConfig di=" + iHeroID);
            return;
        }
        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);
        if (m_modelRes == null)
        {
            Debug.LogError("创建英雄 模型数据错误 m_modelRes  di=" + iHeroID);
            return;
        }
        // The right-hand weapon is an empty string whenever the config's No_weapon is null or
        // empty.
        string tempWeaponStr = string.Empty;

        if (!string.IsNullOrEmpty(m_HeroConfig.No_weapon))
        {
            tempWeaponStr = m_HeroConfig.No_weapon;
        }
        Weapon_normal_right = tempWeaponStr;    
        // Profession is later used as an index into the profession constant table in both
        // initAttribute overloads.
        Profession = (EProfession)m_HeroConfig.Profession;
        Attack_type = (EAttackType)m_modelRes.Attack_type;
    }

    //生成一个分身    
    public object DeepCopy()
    {
        // Only what the constructor sets is reproduced: same UID and config id, but no stats,
        // skills, weapons or loaded objects.
        return new Hero(UID, m_HeroConfig.Id);
    }

    /// <summary>
    /// While true, the next normal or unique skill added through AddSkill becomes the
    /// player-controlled skill and the flag is cleared. Instance resets it before adding config
    /// skills, so the first such skill in the hero's Skill list wins.
    /// </summary>
    private bool isControl = true;
    #region 加载资源
    protected override void LoadBaseResources(ResourceLoadFinish callback, System.Object param)
    {
       
        // Adds nothing of its own to the base loading.
        base.LoadBaseResources(callback, param);
    }
    //加载模型
    public override void LoadInstanceResrouces(ResourceLoadFinish callback, System.Object param)
    {
       
        // Clearing first keeps repeated loads from piling up entries. Instance later fetches the
        // first two keys from ResourceManager by these same names.
        m_szInstanceResList.Clear();
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);
        m_szInstanceResList.Add(m_modelRes.Model);
        m_szInstanceResList.Add(m_modelRes.Animation);
        base.LoadInstanceResrouces(callback, param);
    }
    #endregion

    #region 实例化
    /// <summary>
    /// Adds a skill from config after up to two limit checks, each evaluated against this hero and
    /// its team from BattleLogic. Unknown skill ids are ignored silently.
    /// </summary>
    void AddSkill(int skillid,bool isTalent = false)
    {
        SkillConfig TempConfig = Singleton<DataManager>.Instance.GetSkillData(skillid);
        if (TempConfig != null)
        {
            // A non-zero Add_limit must pass for any cast type; failure drops the whole skill.
            if (TempConfig.Add_limit != 0)
            {
                LimitFuncContext TempLimitContext = LimitFuncContext.Create();
                List<Unit> TempList = Singleton<BattleLogic>.Instance.GetTeamHero(this);
                HandleTarget TempTarget = new HandleTarget(this, TempList);
                if (!LimitMethods.HandleLimitExec(TempTarget, TempConfig.Add_limit, TempLimitContext))
                {
                    return;
                }
            }

            // Limit_id is checked only for profession-cast skills, on top of Add_limit.
            if (TempConfig.Limit_id != 0 && TempConfig.Cast_type == (int)ESkillCast.ESkillCast_Profession)
            {
                LimitFuncContext TempLimitContext = LimitFuncContext.Create();
                List<Unit> TempList = Singleton<BattleLogic>.Instance.GetTeamHero(this);
                HandleTarget TempTarget = new HandleTarget(this, TempList);
                if (!LimitMethods.HandleLimitExec(TempTarget, TempConfig.Limit_id, TempLimitContext))
                {
                    return;
                }
            }

            // Animation data for the skill base is prepared before the skill enters the skill bag,
            // as AddAcitveSkill also does. Cast types other than normal, unique and profession add
            // nothing.
            if (TempConfig.Cast_type == (int)ESkillCast.ESkillCast_Normal || TempConfig.Cast_type == (int)ESkillCast.ESkillCast_Unique)
            {

                InitAnimData(TempConfig.Skillbaseid);

                Skill TempSkill = skillBagManger.AddAcitveSkill(skillid);
                if (isControl)
                {
                    playerControlSkill = TempSkill;
                    playerControlSkill.ControlType = ESkillControlType.ESkillControl_Player;
                    isControl = false;
                }

                if (isTalent)
                {
                    TempSkill.isTalent = true;
                }
            }
            else if (TempConfig.Cast_type == (int)ESkillCast.ESkillCast_Profession)
            {
                // Profession skills are not put in the skill bag; each index i pairs
                // Skill_type_list[i] with Skill_type_limit_id[i] and Skill_value1[i], so those
                // lists must be at least as long.
                for (int i = 0; i < TempConfig.Skill_type_list.Count; i++)
                {
                    switch ((ESkillType)TempConfig.Skill_type_list[i])
                    {
                        case ESkillType.ESkillType_TriggerBuff:
                            {
                                if (TempConfig.Skill_type_limit_id[i] > 0)
                                {
                                    LimitFuncContext TempLimitContext = LimitFuncContext.Create();
                                    List<Unit> TempList = Singleton<BattleLogic>.Instance.GetTeamHero(this);
                                    HandleTarget TempTarget = new HandleTarget(this, TempList);
                                    if (!LimitMethods.HandleLimitExec(TempTarget, TempConfig.Skill_type_limit_id[i], TempLimitContext))
                                    {
                                        // This break leaves only the switch, so a failed limit
                                        // skips this entry's buff and the loop moves on to the
                                        // next index.
                                        break;
                                    }
                                }

                                // The value list entry is used as the buff id.
                                buffManager.AddBuff(TempConfig.Skill_value1[i]);
                            }
                            break;
                        // Null entries are skipped quietly; any other type is logged and ignored.
                        case ESkillType.ESkillType_Null:
                            break;
                        default:
                            Debug.LogError("特殊技能效果错误  skill id =" + TempConfig.Id + " skilltype= " + TempConfig.Skill_type_list[i]);
                            break;

                    }

                }
            }

        }

    }
    /// <summary>
    /// Builds the hero's scene objects from already loaded resources. If either prefab is not
    /// loaded, it logs and returns before RootTrans is assigned.
    /// </summary>
    public override void Instance()
    {

        //获取英雄资源
        Object TempHeroBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        Object TempHeroObj = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);

        if (null == TempHeroBase || null == TempHeroObj)
        {
            Debug.LogError("Instance hero failed! Asset is null!");
            return;
        }

        GameObject BaseObj = Object.Instantiate(TempHeroBase) as GameObject;
        GameObject ModelObj = Object.Instantiate(TempHeroObj) as GameObject;
        
        if (null == BaseObj || null == ModelObj)
        {
            Debug.LogError("Instance hero failed! HeroObj is null!");
            return;
        }

        //初始化对象
        RootTrans = BaseObj.transform;
        ModelTrans = ModelObj.transform;

        // The model hangs under the common base root, so moving RootTrans moves the model.
        ModelTrans.parent = RootTrans;

        // In battle, heroes of the hero faction go to the Player layer; otherwise the overload
        // taking RootTrans is used.
        if (Singleton<BattleLogic>.Instance.isInBattle && GetFactionType() == EFactionType.Faction_hero)
            GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, LayerMask.NameToLayer("Player"));
        else
            GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);

        //初始化绑点
        InitBindPointInfo();

        //添加各种动作的支持（暂时使用最低规格 - 无需打断播放）
        InitAnimation(m_modelRes.Animation, ANI_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_BORN);
        InitAnimation(m_modelRes.Animation, ANI_RUN);
        InitAnimation(m_modelRes.Animation, ANI_HIT);
        InitAnimation(m_modelRes.Animation, ANI_DIE);
        InitAnimation(m_modelRes.Animation, ANI_FAINT);
        InitAnimation(m_modelRes.Animation, ANI_WIN_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_Game_Main_SITDOWN);
        InitAnimation(m_modelRes.Animation, ANI_Battle_OUT_Show);
        
        // QTE and door animations are registered only in battle, and the gathering animation only
        // in the three listed scenes.
        if (Singleton<BattleLogic>.Instance.isInBattle)
        {
            InitAnimation(m_modelRes.Animation, ANI_QTE_UP);
            InitAnimation(m_modelRes.Animation, ANI_QTE_DOWN);
            InitAnimation(m_modelRes.Animation, ANI_DOOR_OPEN);
        }
        if (LogicOpenScene.bOpenScene || LogicGuildScene.bGuldScene || LogicRankBattleScene.bRankBattle)
            InitAnimation(m_modelRes.Animation, ANI_CaiJI);

        // The base setup runs after all animations are registered and before any skills are added.
        base.Instance();
        //初始化技能组
        if (Singleton<BattleLogic>.Instance.isInBattle && isUIHero == false)
        {
            isControl = true;
            for (int i = 0; i < m_HeroConfig.Skill.Count; i++)
            {
                AddSkill(m_HeroConfig.Skill[i]);
            }

            // Example: Skill_normal 100 and Skill_normal2 200 with a non-empty Weapon_left give
            // 200; with an empty Weapon_left, or with Skill_normal2 0, the result is 100.
            int normalId = m_HeroConfig.Skill_normal;
            if (m_HeroConfig.Skill_normal2 != 0 && !string.IsNullOrEmpty(Weapon_left))
            {
                normalId = m_HeroConfig.Skill_normal2;
            }
            //巅峰被动
            if (m_HeroConfig.Talent_skill_id>0)
            {
                AddSkill(m_HeroConfig.Talent_skill_id,true);
            }

            // The normal attack skips AddSkill, so it gets no limit checks and never becomes the
            // player-controlled skill.
            SkillConfig TempSkillConfig = Singleton<DataManager>.Instance.GetSkillData(normalId);

            if (TempSkillConfig == null)
            {
                Debug.LogError("@@王明 普攻数据空 herodi=" + ResID + "   normalSkillid=" + normalId);
                
            }
            else
            {
                InitAnimData(TempSkillConfig.Skillbaseid);
                skillBagManger.AddAcitveSkill(normalId);
            }
            
            // Zero entries in the config buff list are skipped.
            if (m_HeroConfig.Buff_list != null)
                for (int i = 0; i < m_HeroConfig.Buff_list.Count; i++)
                {
                    if (m_HeroConfig.Buff_list[i] != 0)
                        buffManager.AddBuff(m_HeroConfig.Buff_list[i]);
                }

            //添加血条
            if (GetFactionType() == EFactionType.Faction_hero)
            {
                SetBloodBarColor(EBloodBarType.Friend);
            }
            else
            {
                SetBloodBarColor(EBloodBarType.Enemy);
            }
            // Gives the bar a 0 to 1 fill; for example m_iHP 500 and MaxHP 2000 give 0.25, and a
            // MaxHP of 0 gives 0 instead of dividing by zero.
            SetBloodBar(MaxHP > 0f ? (float)m_iHP / (float)MaxHP : 0f);
            if (this.Attribute != null && this.Attribute.BuffList.Count > 0)
            {
                for (int i = 0; i < Attribute.BuffList.Count; i++)
                {
                    if (Attribute.BuffList[i] > 0)
                    {
                        
                        BuffConfig Buffconfig = Singleton<DataManager>.Instance.GetBuffData(Attribute.BuffList[i]);
                        // A buff with no config is still added; only a configured Limit_add_id
                        // above zero can veto it, and a failure skips just that buff.
                        if (Buffconfig != null && Buffconfig.Limit_add_id > 0)
                        {
                            LimitFuncContext TempLimitContext = LimitFuncContext.Create();
                            List<Unit> TempList = Singleton<BattleLogic>.Instance.GetTeamHero(this);
                            HandleTarget TempTarget = new HandleTarget(this, TempList);
                            if (!LimitMethods.HandleLimitExec(TempTarget, Buffconfig.Limit_add_id, TempLimitContext))
                            {
                                continue;
                            }
                        }

                        buffManager.AddBuff(Attribute.BuffList[i]);
                    }
                }
            }
        }
        // These steps run for UI heroes as well as battle heroes.
        setLifeState(ELifeState.Idle);
        VisibleName(false);
        //激活武器
       if (m_HeroConfig.Weapon_type[0] != 0)
       {
           InstanceWeapon();
       }
       // Machine-faction units keep their blood bar colour and fill but have it hidden.
       if (GetFactionType() == EFactionType.Faction_machine)
       {
           VisibelBloodBar(false);
       }

    }

    /// <summary>
    /// Unlike AddSkill, this runs no limit checks and does not null-check the config. btop is
    /// passed straight to the skill bag.
    /// </summary>
    public void AddAcitveSkill(int id,bool btop=false)
    {
        SkillConfig TempSkillConfig = Singleton<DataManager>.Instance.GetSkillData(id);
        InitAnimData(TempSkillConfig.Skillbaseid);
        skillBagManger.AddAcitveSkill(id, btop);
    }
    #region 比赛战斗数据处理
    /// <summary>
    /// 受到服务器返回的信息初始化
    /// </summary>
    /// <param name="attribute"></param>
    public void initAttribute(HeroAttribute attribute)
    {
        // Sets stats from server data; added bonuses are reset first so they don't stack on the
        // new base values.
        ResetAddAttribute();
        Attribute = attribute;
        this.SetWeapon(attribute.LeftWeapon,attribute.RightWeapon); 
        this.BTeamLader = attribute.BTeamLader;
        this.BaseMaxHP = attribute.EAID_MaxHP;
        this.Level = attribute.Level;
        // HP is filled to MaxHP right after the base max HP is set, before the open-scene scaling
        // below.
        HP = MaxHP;
        this.BaseAttack = attribute.EAID_Attack;
        this.BaseDefense = attribute.EAID_Defense;
        this.BaseHit = attribute.EAID_Hit;
        this.BaseMiss = attribute.EAID_Dodge;
        this.BaseCrit = attribute.EAID_Crit;
        BaseCritResis = attribute.EAID_CritResis;

        this.BaseDamageMinus = attribute.EAID_DamageMinus;
        this.BaseDamagePlus = attribute.EAID_DamagePlus;
        // Move speed from both sources is scaled by METRE_CHANGE.
        this.BaseMoveSpeed = attribute.EAID_MoveSpeed*GlobalVariable.METRE_CHANGE;
        this.BaseCritRate = attribute.EAID_CritRate;
        this.BaseStealHp = attribute.EAID_StealHp;

        ExAttackThief = attribute.EAID_ExAttackThief;
        ExAttackGunner = attribute.EAID_ExAttackGunner;
        ExAttackMachine = attribute.EAID_ExAttackMachine;
        ExAttackNinja = attribute.EAID_ExAttackNinja;
        ExAttackMuscle = attribute.EAID_ExAttackMuscle;
        ExAttackActor = attribute.EAID_ExAttackActor;
        ExAttackPharmacist = attribute.EAID_ExAttackPharmacist;
        ExAttackFighter = attribute.EAID_ExAttackFighter;

        //只有开服战斗使用 hp万分比
        if (Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_OpenScene_pve || 
            Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_OpenScene_pvp ||
            Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_OpenScene_boss ||
            Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_OpenScene_pvp_R)
        {
            // The result is cast to int and so truncated; for example, HP 1000 with a product of
            // 0.5 becomes 500.
            HP = (int)(HP * (attribute.HPPCt * GlobalVariable.PCT_CHANGE_1));
        }
            // The profession table needs an entry for every profession value. The server bonus is
            // added on top.
            ProfessionSkillPCT = Singleton<DataManager>.Instance.GetConstConfig((int)EConstDefineID.EConstDefineProfessionID).Values[(int)Profession];
            ProfessionSkillPCT += attribute.EAID_ProfessionSkillPCT;
    }
    /// <summary>
    /// 根据ID设置基础属性
    /// </summary>
    public void initAttribute()
    {
        // Reads every stat from the config's Att_value array indexed by attribute id. It leaves
        // Attribute, level, weapons, team leader and any profession bonus untouched.
        ResetAddAttribute();
        this.BaseMaxHP = m_HeroConfig.Att_value[(int)EAttID.EAID_MaxHP];
        HP = MaxHP;
        this.BaseAttack = m_HeroConfig.Att_value[(int)EAttID.EAID_Attack];
        this.BaseDefense = m_HeroConfig.Att_value[(int)EAttID.EAID_Defense];
        this.BaseHit = m_HeroConfig.Att_value[(int)EAttID.EAID_Hit];
        this.BaseMiss = m_HeroConfig.Att_value[(int)EAttID.EAID_Dodge];
        this.BaseCrit = m_HeroConfig.Att_value[(int)EAttID.EAID_Crit];
        this.BaseCritResis = m_HeroConfig.Att_value[(int)EAttID.EAID_CritResis];
        this.BaseDamageMinus = m_HeroConfig.Att_value[(int)EAttID.EAID_DamageMinus];
        this.BaseDamagePlus = m_HeroConfig.Att_value[(int)EAttID.EAID_DamagePlus];
        this.BaseMoveSpeed = m_HeroConfig.Att_value[(int)EAttID.EAID_MoveSpeed]*GlobalVariable.METRE_CHANGE;
        this.BaseCritRate = m_HeroConfig.Att_value[(int)EAttID.EAID_CritRate];
        this.BaseStealHp = m_HeroConfig.Att_value[(int)EAttID.EAID_StealHp];
        this.ExAttackThief = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackThief];
        this.ExAttackGunner = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackGunner];
        this.ExAttackMachine = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackMachine];
        this.ExAttackNinja = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackNinja];
        this.ExAttackMuscle = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackMuscle];
        this.ExAttackActor = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackActor];
        this.ExAttackPharmacist = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackPharmacist];
        this.ExAttackFighter = m_HeroConfig.Att_value[(int)EAttID.EAID_ExAttackFighter];


        ProfessionSkillPCT = Singleton<DataManager>.Instance.GetConstConfig((int)EConstDefineID.EConstDefineProfessionID).Values[(int)Profession];
    }
      
    #endregion
    //界面自定义英雄       
       public  void GetHeroShowUI(Transform parent,bool bshoweffect=false)
       {
            // AI is turned off and the hero is marked as a UI hero before loading, so the Instance
            // call in the callback skips battle setup.
            SetAiState(false);    
            isUIHero = true;
            
            LoadInstanceResrouces((LoadBack) =>
            {
                // Loading is asynchronous; if the hero's resources were released meanwhile,
                // nothing is built.
                if (isReleaseResource ) return;
               

                Instance();
                RootTrans.parent = parent;
                RootTrans.localPosition = Vector3.zero;
                VisibelBloodBar(false);
                setLifeState(ELifeState.HeroShow);
                // The rotation is reset so the model faces the same way in every display.
                Rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                
                if(bshoweffect)
                {
                    string effect=string.Empty;
                    
                    // Only three quality levels get a display effect; any other quality shows
                    // none.
                    if(m_HeroConfig.Quality==(int)EQualityType.EQUALITY_GOLD)
                    {
                        effect = "st067_a_effectpkg";
                    }
                    else if(m_HeroConfig.Quality==(int)EQualityType.EQUALITY_REDGOLD)
                    {
                        effect = "st067_s_effectpkg";
                    }
                    else if(m_HeroConfig.Quality==(int)EQualityType.EQuality_Orange)
                    {
                        effect = "st067_ss_effectpkg";
                    }
                    

                    if(!string.IsNullOrEmpty(effect))
                    {
                        // The effect name is recorded in otherResourceList in the same step as
                        // requesting its creation.
                        otherResourceList.Add(effect);
                        Singleton<ResourceManager>.Instance.CreateResource(effect, (id,param)=>{
                            GameObject go = Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(effect)) as GameObject;
                            
                            
                            // The effect is attached to the hero root and its local transform is
                            // initialised.
                            go.transform.parent = this.RootTrans;

                            BattleFuncion.InitializeTransform(go.transform);
                            
                            
                        });
                    }
                }

            }, null);

       }

        /// <summary>
        /// Same display flow as GetHeroShowUI, without effects. The sitting state, when requested,
        /// replaces HeroShow after it is set.
        /// </summary>
        public  void HeroShowUI(Transform parent,bool sitDown = false)
        {
            SetAiState(false);    
            isUIHero = true;
            LoadInstanceResrouces((LoadBack) =>
            {
                if ( isReleaseResource )
                {
                    return;
                }

                Instance();
                RootTrans.parent = parent;
                RootTrans.localPosition = Vector3.zero;
                VisibelBloodBar(false);
                setLifeState(ELifeState.HeroShow);
                if ( sitDown )
                {
                    SetSitDown();
                }
                Rotation = Quaternion.Euler(new Vector3(0, 0, 0));                

            }, null);
            
        }
        /// <summary>
        /// Switches the life state to the sitting state.
        /// </summary>
        public void SetSitDown()
        {
            setLifeState(ELifeState.HoerSitDown);
        }


        /// <summary>
        /// 主角UI渲染原版
        /// </summary>
        /// <param name="parent"></param>
        public void HeroRenderUI(Transform parent, System.Action instanceBack = null, bool _isUImodelHero = false)
        {
            SetAiState(false);
            isUIHero = true;
            LoadInstanceResrouces((LoadBack) =>
            {
                if (isReleaseResource || parent == null)
                {
                    return;
                }

                Instance();
                RootTrans.parent = parent;
                RootTrans.localPosition = tempPosition;
                VisibelBloodBar(false);
                setLifeState(ELifeState.HeroShow);
                Rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                if (instanceBack != null)
                    instanceBack();
                isUImodelHero = _isUImodelHero;
            }, null);

        }

        public void HeroRenderUIWin(Transform parent)
        {
            SetAiState(false);
            isUIHero = true;
            LoadInstanceResrouces((LoadBack) =>
            {
                if (isReleaseResource || parent == null)
                {
                    return;
                }

                // Children whose names contain "amera" are kept, which matches both "Camera" and
                // "camera". All others are destroyed after a one-second delay, so they overlap
                // briefly with the new hero.
                for (int i = 0; i < parent.childCount; i++)
                {
                    if (!parent.GetChild(i).name.Contains("amera"))
                    {
                        Object.Destroy(parent.GetChild(i).gameObject, 1);
                    }
                }
                Instance();
                RootTrans.parent = parent;
                RootTrans.localPosition = tempPosition;
                VisibelBloodBar(false);
                setLifeState(ELifeState.HeroShow);
                Rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                // The win idle animation is played, then the state moves from HeroShow to Win.
                PlayAnimation(ANI_WIN_IDLE);
                setLifeState(ELifeState.Win);

            }, null);
        }

    #endregion

    /// <summary>
    /// 死亡后执行（不执行过度到死亡动作状态）
    /// </summary>
    public override void OnDie()
    {
        // Reports the dead state to the Lua side keyed by the UID narrowed to int. This override
        // sets nothing else.
        Singleton<GameToLuaInterface>.Instance.SetHeroState((int)UID, (int)EHeroState.EHeroState_Dead);
     
    }

   
   
}
