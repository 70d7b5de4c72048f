/*
 * Builds a configured monster unit from a monster id. The constructor reads the hero and
 * model-base records and the default right-hand weapon. LoadInstanceResrouces queues the base,
 * model and animation resources. Instance runs once those are loaded and creates the scene
 * objects, animations, skills, weapon, passive buffs and blood bar. initAttribute separately
 * derives the base stats from the config row, stage level, quality, difficulty, advancement and a
 * talent list, using getTalentAtt and getTalentAttPct for the talent sums. OnDie may spawn a
 * profession drop, and ChangeMat starts a colour flash. LandMine and Machine reuse this setup and
 * only replace the per-frame logic.
 */
using UnityEngine;
using System.Collections.Generic;

//怪物类
public class Monster : Unit , DeepClone
{
    private int m_iHeroGroupID;        //英雄组ID 在英雄列表中的ID
    private int m_iHeroGroupPos;       //英雄组位置 英雄在队伍中的上阵位置

    /// <summary>
    /// If either config record is missing, the constructor logs and returns early. In that case
    /// Attack_type and the default weapon are left at their defaults.
    /// </summary>
    public Monster(long _UID,int iMonstetid ) : base(_UID,EUnitType.Monster)
    {
        ResID = iMonstetid;

        //读取配置
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);
        if (null == m_HeroConfig)
        {
            UnityEngine.Debug.LogError("怪物id错误表中没有  id="+ResID);
            return ;
        }
   
        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);
        if (null == m_modelRes)
        {
            UnityEngine.Debug.LogError("怪物模型表错误 怪物表ID="+ResID+" 模型id="+m_HeroConfig.Modelbase_id);
            return;
        }
        Attack_type = (EAttackType)m_modelRes.Attack_type ;
        //获取默认武器

        if (m_HeroConfig.Weapon_id[0] > 0)
        {
            ItemConfig item = Singleton<DataManager>.Instance.GetItemConfig(m_HeroConfig.Weapon_id[0]);
            Weapon_normal_right = item.Str_value1;
        }
    }

    /// <summary>
    /// Builds a new Monster from the same UID and config id, so the copy reloads its config through
    /// the constructor. It is always a plain Monster, even when called on a LandMine or Machine,
    /// and it carries none of the current HP, buffs or scene objects.
    /// </summary>
    public object DeepCopy()
    {
        return new Monster(UID, m_HeroConfig.Id);
    }   


    /// <summary>
    /// Adds nothing of its own; it passes straight through to Unit's loader.
    /// </summary>
    protected override void LoadBaseResources(ResourceLoadFinish callback, object param) 
    {
        base.LoadBaseResources(callback, param);
    }

    public override void LoadInstanceResrouces(ResourceLoadFinish callback,object param)
    {
        // 添加基础资源
        m_szInstanceResList.Clear();
        // Queued in the order base, model, animation. Instance later looks up the base and model
        // by these same keys, and InitAnimation reads the animation key.
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);

        // 添加Model
        m_szInstanceResList.Add(m_modelRes.Model);

        // 添加Animation
        m_szInstanceResList.Add(m_modelRes.Animation);
        base.LoadInstanceResrouces(callback, param);
    }

    //实例化对象
    public override void Instance()
    {
        // get resources 
        UnityEngine.Object assetBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        UnityEngine.Object assetModel = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);

        // When this early return is taken, no transforms, skills or buffs are set up for the unit.
        if ( null == assetBase || null == assetModel )
        {
            UnityEngine.Debug.LogError("Instance monstre failed! Asset is null!");
            return ;
        }

        // make base object
        UnityEngine.GameObject objBase = UnityEngine.Object.Instantiate(assetBase) as UnityEngine.GameObject;
        UnityEngine.GameObject objHeroModel = UnityEngine.Object.Instantiate(assetModel) as UnityEngine.GameObject;

        if (null == objBase || null == objHeroModel)
        {
            UnityEngine.Debug.LogError("Instance monstre failed! HeroObj is null!");
            return;
        }
        RootTrans = objBase.transform;
        ModelTrans = objHeroModel.transform; 

        // 将Model作为Base的子对象
        ModelTrans.parent = RootTrans;
        
        // 设置子对象层级
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject,RootTrans);

        // read info and animation
        InitBindPointInfo();
        // Each call pulls one named clip out of the animation resource. Clips not listed here are
        // not available for this unit to play.
        InitAnimation(m_modelRes.Animation , ANI_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_BORN);
        InitAnimation(m_modelRes.Animation , ANI_RUN);
        InitAnimation(m_modelRes.Animation , ANI_HIT);
        InitAnimation(m_modelRes.Animation , ANI_DIE);
        InitAnimation(m_modelRes.Animation, ANI_FAINT);
        InitAnimation(m_modelRes.Animation, ANI_QTE_UP);
        InitAnimation(m_modelRes.Animation, ANI_Gouzi_Die);
        InitAnimation(m_modelRes.Animation, ANI_Battle_OUT_Show);

        Profession = (EProfession)m_HeroConfig.Profession;

        // 设置姓名
        if ( UnitType == EUnitType.Npc )
        {
            VisibleName(true);
            SetName(m_HeroConfig.Name);
        }
        else
        {
            VisibleName(false);
        }

        // UI display heroes skip all skill setup, including the normal attack.
        if (!isUIHero)
        {
            //添加技能
            for (int i = 0; i < m_HeroConfig.Skill.Count; i++)
            {
                SkillConfig effect = Singleton<DataManager>.Instance.GetSkillData(m_HeroConfig.Skill[i]);
                if (null != effect)
                {
                    // Add_limit decides whether the skill is added at all. The check runs against
                    // this unit with an empty target list, and a failure skips the skill.
                    if (effect.Add_limit != 0)
                    {
                        LimitFuncContext ctx = LimitFuncContext.Create();
                        HandleTarget handTarget = new HandleTarget(this, new List<Unit>());
                        if (!LimitMethods.HandleLimitExec(handTarget, effect.Add_limit, ctx))
                        {
                            //limit不满足跳过技能添加
                            continue;
                        }
                    }
                    // Cast_type 2 skills are also checked against Limit_id at this point, with the
                    // same empty-target context.
                    if (effect.Limit_id != 0 && effect.Cast_type == 2)  //特殊技能检查时机是在动作替换
                    {
                        LimitFuncContext ctx = LimitFuncContext.Create();
                        HandleTarget handTarget = new HandleTarget(this, new List<Unit>());
                        if (!LimitMethods.HandleLimitExec(handTarget, effect.Limit_id, ctx))
                        {
                            //limit不满足跳过技能添加
                            continue;
                        }
                    }

                    // Cast types 0 and 1 get their animation data loaded and become active skills.
                    // For type 2, each listed effect is applied instead: TriggerBuff adds the buff
                    // whose id sits at the same index in Skill_value1, Null is ignored, and any
                    // other type is logged. Skills of any other cast type are not added.
                    if (effect.Cast_type == 1 || effect.Cast_type == 0)
                    {
                        InitAnimData(effect.Skillbaseid);
                        Skill skill = skillBagManger.AddAcitveSkill(m_HeroConfig.Skill[i], false);
                    }
                    else if (effect.Cast_type == 2) //特殊技能
                    {
                        for (int j = 0; j < effect.Skill_type_list.Count; j++)
                        {
                            switch ((ESkillType)effect.Skill_type_list[j])
                            {
                            //触发buff在特殊动作时加
                            case ESkillType.ESkillType_TriggerBuff: //攻击时给目标加buff
                                buffManager.AddBuff(effect.Skill_value1[j]);
                                break;
                            case ESkillType.ESkillType_Null:
                                break;
                            default:
                                UnityEngine.Debug.LogError("特殊技能效果错误  skill id =" + effect.Id + " skilltype= " + effect.Skill_type_list[j]);
                                break;
                            }
                        }
                    }
                }
            } 

            //普通技能隐藏在Cast_type = 0 中 优先使用 Skill_normal2
            int skillnormalId = m_HeroConfig.Skill_normal;
            if (m_HeroConfig.Skill_normal2 != 0 && !string.IsNullOrEmpty(Weapon_right))
            {
                skillnormalId = m_HeroConfig.Skill_normal2;
            }
            SkillConfig skillnormal = Singleton<DataManager>.Instance.GetSkillData(skillnormalId);
            if (null != skillnormal)
            {
                InitAnimData(skillnormal.Skillbaseid);
                skillBagManger.AddAcitveSkill(skillnormalId, false);
            }
        }

        // The Idle state is set before base.Instance runs.
        setLifeState(ELifeState.Idle);

        //实例化武器 
        base.Instance();
        // The weapon is instantiated after base.Instance, and only when the first Weapon_type
        // entry is nonzero.
        if (m_HeroConfig.Weapon_type[0] != 0)
        {
            InstanceWeapon();
        }

        // 添加被动skill 写在表中的
        if (null != m_HeroConfig.Buff_list)
        {
            // Each id in Buff_list is added as a passive buff. A null list adds none.
            for (int s = 0; s < m_HeroConfig.Buff_list.Count; s++)
            {
                buffManager.AddBuff(m_HeroConfig.Buff_list[s]);
            }
        }

        // 是否是BOOSS
        if ( isBoss )
        {
            // Bosses become immune to abnormal states and to attacks, hide the blood bar and get a
            // foot effect. All other units instead colour their bar Enemy or Friend according to
            // their faction.
            IsImmuneAbnormal = true;
            IsImmuneAttacked = true;
            VisibelBloodBar(false);
            buffManager.AddBuffEffect("st_008_BOSS_effectpkg" , EBufferPointType.EBPT_Foot);
        }
        else
        {
            if( GetFactionType() == EFactionType.Faction_enemy )
                SetBloodBarColor(EBloodBarType.Enemy);
            else
                SetBloodBarColor(EBloodBarType.Friend);
        }

        // When the scale is not 1, it is applied uniformly, and the model radius and head-info
        // height are multiplied by the same factor. For example, scale 1.5 with radius 0.4 gives a
        // radius of 0.6.
        if (m_modelScale != 1.0f)
        {
            modelTransform.localScale = new UnityEngine.Vector3(m_modelScale, m_modelScale, m_modelScale);
            m_modelRadius = m_modelRadius*m_modelScale;
            SetHeadInfoPosition(m_modelHeight*m_modelScale);
        }

        //怪物索敌范围
        if (UnitType != EUnitType.Npc)
        {
            // Npc units keep their existing seek distance. Every other unit converts the config's
            // Find_enemy_distance with METRE_CHANGE.
            SeekEnemyDistance = m_HeroConfig.Find_enemy_distance * GlobalVariable.METRE_CHANGE;
        }
    }

    /// <summary>
    /// 初始化人物属性
    /// </summary>
    public override void initAttribute(List<int> talent)
    {
        // Added attributes are reset first, so a repeated call does not stack on earlier values.
        ResetAddAttribute();
        //机关或障碍的属性
        if (m_HeroConfig.Profession == 0)
        {
            // Profession 0 copies the stats straight from Att_value, fixes Level at 1, ignores
            // talents, and returns after logging. Index 8 feeds DamagePlus and index 9 feeds
            // DamageMinus.
            BaseMaxHP = m_HeroConfig.Att_value[1];
            // BaseMaxHP is set just above, so HP starts full at the new MaxHP.
            HP = MaxHP;
            Level = 1; 
            BaseAttack = m_HeroConfig.Att_value[2];  
            BaseDefense = m_HeroConfig.Att_value[3];
            BaseHit = m_HeroConfig.Att_value[4];
            BaseMiss = m_HeroConfig.Att_value[5];
            BaseCrit = m_HeroConfig.Att_value[6];
            BaseCritResis = m_HeroConfig.Att_value[7];
            BaseDamageMinus = m_HeroConfig.Att_value[9];
            BaseDamagePlus = m_HeroConfig.Att_value[8];
            BaseMoveSpeed = m_HeroConfig.Att_value[10] * GlobalVariable.METRE_CHANGE;
            BaseCritRate = m_HeroConfig.Att_value[11];
            BaseStealHp = m_HeroConfig.Att_value[20];
            ExAttackThief = m_HeroConfig.Att_value[12];
            ExAttackGunner = m_HeroConfig.Att_value[13];
            ExAttackMachine = m_HeroConfig.Att_value[14];
            ExAttackNinja = m_HeroConfig.Att_value[15];
            ExAttackMuscle = m_HeroConfig.Att_value[16];
            ExAttackActor = m_HeroConfig.Att_value[17];
            ExAttackPharmacist = m_HeroConfig.Att_value[18];
            ExAttackFighter = m_HeroConfig.Att_value[19];
            UnityEngine.Debug.LogError("@@小明  monsterid=" + ResID + "  没有职业");
            return;
        }
        if (0 == Level)
        {
            // A level of 0 is taken from the battle. If the battle also reports 0, the level falls
            // back to 1 after logging.
            Level = Singleton<BattleLogic>.Instance.GetMonsterLevel();
        }
        if (0 == Level)
        {
            Level = 1;
            UnityEngine.Debug.LogError("@@小明 Level==0   怪物等级错误  场景id=" + LogicBattleScene.StageID);
        }
        // The Quality - 1 index means Quality must be at least 1 and within the const 24 list.
        // Both ratios are config values scaled by PCT_CHANGE_1.
        float fActionPointRatio = Singleton<DataManager>.Instance.GetConstConfig(24).Values[m_HeroConfig.Quality - 1] * GlobalVariable.PCT_CHANGE_1;
        float fDifficultyRatio = m_HeroConfig.Factor * GlobalVariable.PCT_CHANGE_1;
        int iJinjie = Singleton<BattleLogic>.Instance.GetMonsterJinjie();
        float fMonsterRatio = 1.0f;
        if( iJinjie > 0)
        {
            // fLevelRatio grows linearly with Level using the two const 27 values, and is capped
            // at 1.
            float fLevelRatio = (Level * Singleton<DataManager>.Instance.GetConstConfig(27).Values[0] + Singleton<DataManager>.Instance.GetConstConfig(27).Values[1]) * GlobalVariable.PCT_CHANGE_1 ;
            if (fLevelRatio > 1.0f)
            {
                fLevelRatio = 1.0f;
            }
            // Advancement scaling applies only when iJinjie > 0, using the const 23 entry at
            // iJinjie - 1. For example, with a scaled level ratio of 0.6 and a scaled entry of
            // 0.5, fMonsterRatio = 1 + 0.6 × 0.5 = 1.3. Without advancement it stays 1.
            fMonsterRatio = 1.0f + fLevelRatio * Singleton<DataManager>.Instance.GetConstConfig(23).Values[iJinjie-1] * GlobalVariable.PCT_CHANGE_1;
        }
        //根据生命 = Lv* 生命资质*怪物成长修正值*英雄职业生命成长*活力行动点系数*(1/难度系数)
        BaseMaxHP = (long)(Level * m_HeroConfig.Att_value[1] * GlobalVariable.PCT_CHANGE_1 * Singleton<DataManager>.Instance.GetProfessionData(m_HeroConfig.Profession).Att_factor[0] * fActionPointRatio * (1 + getTalentAttPct(talent, EAttID.EAID_MaxHP)*GlobalVariable.PCT_CHANGE_1) * (1 - fDifficultyRatio * Singleton<DataManager>.Instance.GetConstConfig(25).Values[0]) * fMonsterRatio + 0.5f + getTalentAtt(talent, EAttID.EAID_MaxHP));
        // MaxHP was computed just above. It multiplies level, HP aptitude, profession factor,
        // action point ratio, talent percent, the reducing difficulty term (1 - difficulty × const
        // 25[0]) and fMonsterRatio. It then adds 0.5 and the flat talent HP before truncating to
        // long. HP starts full.
        HP = MaxHP;
        //根据攻击=Lv* 攻击资质*英雄职业攻击成长*力量行动点系数*(1+难度系数)
        BaseAttack = (int)(Level * m_HeroConfig.Att_value[2] * Singleton<DataManager>.Instance.GetProfessionData(m_HeroConfig.Profession).Att_factor[1] * GlobalVariable.PCT_CHANGE_1 * fActionPointRatio * (1 + getTalentAttPct(talent, EAttID.EAID_Attack) * GlobalVariable.PCT_CHANGE_1) * (1 + fDifficultyRatio * Singleton<DataManager>.Instance.GetConstConfig(25).Values[1]) * fMonsterRatio + getTalentAtt(talent, EAttID.EAID_Attack));
        //根据防御=Lv*防御资质*英雄职业防御成长*体力行动点系数*(1/难度系数)
        BaseDefense = (int)((Level * m_HeroConfig.Att_value[3] * Singleton<DataManager>.Instance.GetProfessionData(m_HeroConfig.Profession).Att_factor[2] * GlobalVariable.PCT_CHANGE_1 - 50) * fActionPointRatio * (1 + getTalentAttPct(talent, EAttID.EAID_Defense) * GlobalVariable.PCT_CHANGE_1) * (1 - fDifficultyRatio * Singleton<DataManager>.Instance.GetConstConfig(25).Values[2]) + getTalentAtt(talent, EAttID.EAID_Defense));
        // Attack follows the same chain as MaxHP but raises with difficulty (1 + difficulty ×
        // const 25[1]). Defense subtracts 50 before the multipliers and ignores fMonsterRatio, so
        // a low result is clamped to 0 here.
        if (BaseDefense < 0)
        {
            BaseDefense = 0;
        }
        // Hit, dodge, crit and the later stats ignore level. Each is (aptitude + flat talent) × (1
        // + scaled talent percent). For example, base 100, flat 20 and a scaled percent of 0.1
        // give 120 × 1.1 = 132.
        BaseHit = (int)((m_HeroConfig.Att_value[4] + getTalentAtt(talent, EAttID.EAID_Hit)) * (1 + getTalentAttPct(talent, EAttID.EAID_Hit) * GlobalVariable.PCT_CHANGE_1));
        BaseMiss = (int)((m_HeroConfig.Att_value[5] + getTalentAtt(talent, EAttID.EAID_Dodge)) * (1 + getTalentAttPct(talent, EAttID.EAID_Dodge) * GlobalVariable.PCT_CHANGE_1));
        BaseCrit = (int)((m_HeroConfig.Att_value[6] + getTalentAtt(talent, EAttID.EAID_Crit)) * (1 + getTalentAttPct(talent, EAttID.EAID_Crit) * GlobalVariable.PCT_CHANGE_1));
        BaseCritResis = (int)((m_HeroConfig.Att_value[7] + getTalentAtt(talent, EAttID.EAID_CritResis)) * (1 + getTalentAttPct(talent, EAttID.EAID_CritResis) * GlobalVariable.PCT_CHANGE_1));
        BaseDamageMinus = (int)((m_HeroConfig.Att_value[9] + getTalentAtt(talent, EAttID.EAID_DamageMinus)) * (1 + getTalentAttPct(talent, EAttID.EAID_DamageMinus) * GlobalVariable.PCT_CHANGE_1));
        BaseDamagePlus = (int)((m_HeroConfig.Att_value[8] + getTalentAtt(talent, EAttID.EAID_DamagePlus)) * (1 + getTalentAttPct(talent, EAttID.EAID_DamagePlus) * GlobalVariable.PCT_CHANGE_1));
        // Move speed keeps its fraction and is converted with METRE_CHANGE.
        BaseMoveSpeed = (m_HeroConfig.Att_value[10] + getTalentAtt(talent, EAttID.EAID_MoveSpeed)) * (1 + getTalentAttPct(talent, EAttID.EAID_MoveSpeed) * GlobalVariable.PCT_CHANGE_1) * GlobalVariable.METRE_CHANGE;
        BaseCritRate = (int)((m_HeroConfig.Att_value[11] + getTalentAtt(talent, EAttID.EAID_CritRate)) * (1 + getTalentAttPct(talent, EAttID.EAID_CritRate) * GlobalVariable.PCT_CHANGE_1));
        BaseStealHp = (int)((m_HeroConfig.Att_value[20] + getTalentAtt(talent, EAttID.EAID_StealHp)) * (1 + getTalentAttPct(talent, EAttID.EAID_StealHp) * GlobalVariable.PCT_CHANGE_1));
        // The per-profession bonus attacks are copied raw from Att_value indexes 12 to 19, with no
        // talent scaling.
        ExAttackThief = m_HeroConfig.Att_value[12];
        ExAttackGunner = m_HeroConfig.Att_value[13];
        ExAttackMachine = m_HeroConfig.Att_value[14];
        ExAttackNinja = m_HeroConfig.Att_value[15];
        ExAttackMuscle = m_HeroConfig.Att_value[16];
        ExAttackActor = m_HeroConfig.Att_value[17];
        ExAttackPharmacist = m_HeroConfig.Att_value[18];
        ExAttackFighter = m_HeroConfig.Att_value[19];
    }

    //根据天赋类型获取天赋属性值
    private int getTalentAtt(List<int> talent, EAttID type)
    {
        // Sums Att_fix across every talent entry whose Att_id matches the type. A null list or
        // unknown talent ids add nothing, and a repeated talent id counts twice. For example,
        // talents giving MaxHP +50 and MaxHP +30 return 80.
        int iAtt = 0;
        if (null != talent)
        {
            for (int i = 0; i < talent.Count; i++)
            {
                TalentConfig tcfg = Singleton<DataManager>.Instance.GetTalentConfig(talent[i]);
                if (null != tcfg)
                {
                    for (int j = 0; j < tcfg.Att_id.Count; j++)
                    {
                        if (tcfg.Att_id[j] == (int)type)
                        {
                            iAtt += tcfg.Att_fix[j];
                        }
                    }
                }
            }
        }
        return iAtt;
    }

    //根据属性类型获取天赋增加属性比例
    private int getTalentAttPct(List<int> talent, EAttID type)
    {
        // Works like getTalentAtt but sums Att_value, the percent part. initAttribute scales the
        // result with PCT_CHANGE_1.
        int iAttPct = 0;
        if (null != talent)
        {
            for (int i = 0; i < talent.Count; i++)
            {
                TalentConfig tcfg = Singleton<DataManager>.Instance.GetTalentConfig(talent[i]);
                if (null != tcfg)
                {
                    for (int j = 0; j < tcfg.Att_id.Count; j++)
                    {
                        if (tcfg.Att_id[j] == (int)type)
                        {
                            iAttPct += tcfg.Att_value[j];
                        }
                    }
                }
            }
        }
        return iAttPct;
    }
    /// <summary>
    /// A profession drop spawns at the unit's position only in a normal battle, for an elite
    /// monster on the enemy faction.
    /// </summary>
    public override void OnDie()
    {
         //当前在普通副本中，怪物是精英怪，掉落职业点
        if (Singleton<BattleLogic>.Instance.isNormalBattle 
            && monsterType == EMonsterType.EMonster_Elite 
            && GetFactionType() == EFactionType.Faction_enemy)
            Singleton<BattleLogic>.Instance.CreateDropProfession(Position);
    }

    public override void ChangeMat()
    {
        // Without a model transform there is nothing to recolour.
        if (null == ModelTrans) { return; }
        try
        {
            GameObject modelGameObj = null;
            SkinnedMeshRenderer[] skinRenders = ModelTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
            // The colour target is the first SkinnedMeshRenderer's object, or else the first
            // MeshRenderer's object. If neither exists, nothing happens.
            if (skinRenders.Length == 0)
            {
                MeshRenderer[] renders = ModelTrans.GetComponentsInChildren<MeshRenderer>();
                if (renders.Length > 0)
                {
                    modelGameObj = renders[0].gameObject;
                }
            }
            else
            {
                modelGameObj = skinRenders[0].gameObject;
            }
            if (modelGameObj != null)
            {
                ChangeMatColor changeMatColor = modelGameObj.GetComponent<ChangeMatColor>();
                if (changeMatColor != null)
                {
                    // An existing ChangeMatColor is simply re-enabled, keeping its settings.
                    changeMatColor.enabled = true;
                }
                else
                {
                    // A newly added component flashes from black to grey and back to black, with
                    // 0.1 s fades and almost no hold.
                    changeMatColor = modelGameObj.AddComponent<ChangeMatColor>();
                    changeMatColor.StartColor = Color.black;
                    changeMatColor.StayColor = new Color(0.6f, 0.6f, 0.6f, 0.8f);
                    changeMatColor.MaxColor = new Color(0.8f, 0.8f, 0.8f, 1f);
                    changeMatColor.EndColor = Color.black;
                    changeMatColor.FadeInTime = 0.1f;
                    changeMatColor.MaxStayTime = 0f;
                    changeMatColor.MaxFadeStayTime = 0.025f;
                    changeMatColor.Durtime = 0f;
                    changeMatColor.FadeOutTime = 0.1f;
                }
            }
        }
        catch (System.Exception)
        {
        }
    }
}
