/*
 * Runs a battle unit that, once its HP drops to zero, plays its first usable skill as an explosion
 * and then removes itself from the battle. The constructor looks up hero and model config by id.
 * LoadInstanceResrouces queues the shared unit base, model and animation assets, and Instance
 * builds scene objects from them and sets up skills, stats and config buffs. Each AI tick advances
 * lifeTime, updates skills and buffs, and either moves a Fly toward controlMoveToPosition or runs
 * updateThink, which starts the explosion. skillFinishCallback finishes the unit off.
 */
using UnityEngine;

public class Bomb : Unit
{
    /// <summary>
    /// When true and the bomb dies with lifeTime under 4 seconds, updateThink sets AddAttack to
    /// minus half of BaseAttack before the explosion plays.
    /// </summary>
    public bool BPreDieChangeAttack = false;//预死是否要改变攻击力
    private int m_iHeroGroupID; // 所属groupid
    private int m_iHeroGroupPos;// 阵型位置
    /// <summary>
    /// Seconds summed from Time.deltaTime while autoAI is on; only updateThink's 4-second check
    /// reads it.
    /// </summary>
    private float lifeTime = 0;// 生命周期

	/// <summary>
	/// If either table lookup fails, it logs and returns early, leaving the later config field
	/// unset.
	/// </summary>
	public Bomb(long _UID, int iMonstetid) 
        : base(_UID, EUnitType.Bomb)
    {
        ResID = iMonstetid;
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);
        if (null == m_HeroConfig)
        {
            Debug.LogError(" @@ 王明 英雄表 数据错误=null id=" + ResID);
            return;
        }
        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);
        if(null == m_modelRes)
        {
            Debug.LogError(" @@ 王明 英雄base表 数据错误=null id=" + m_HeroConfig.Modelbase_id);
            return;
        }
        
    }
    protected override void LoadBaseResources(ResourceLoadFinish callback, object param)
    {
        base.LoadBaseResources(callback, param);
    }

	public override void LoadInstanceResrouces(ResourceLoadFinish callback, object param)
	{
        // Cleared first so repeated calls don't stack entries; Instance later fetches the base and
        // model entries from ResourceManager.
        m_szInstanceResList.Clear();
        
        //unit 公共部分
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);

        //unit 模型
		m_szInstanceResList.Add(m_modelRes.Model);

		//加载动画
        m_szInstanceResList.Add(m_modelRes.Animation);

		base.LoadInstanceResrouces(callback, param);
	}

    public override void Instance()
    {
        Object roleBaseObj = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        Object roleObj = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);
        // The first check covers assets that weren't loaded; the second catches objects that are
        // not GameObjects, since the as cast gives null.
        if (null == roleBaseObj || null == roleObj) { Debug.LogError("Instance bomb failed! Asset is null!"); return; }
        GameObject roleBase = Object.Instantiate(roleBaseObj) as GameObject;
        GameObject role = Object.Instantiate(roleObj) as GameObject;
        if (null == roleBase || null == role) { Debug.LogError("Instance bomb failed! HeroObj is null!"); return; }
        RootTrans = roleBase.transform;
        ModelTrans = role.transform;

        // The model is parented under the common base, so moving RootTrans carries the model.
        ModelTrans.parent = RootTrans;
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);

        InitBindPointInfo();
        // 血条名字显示
        VisibleName(false);
        //为技能Animation赋值
        for (int i = 0; i < m_HeroConfig.Skill.Count; i++)
        {
            SkillConfig skillConfig = Singleton<DataManager>.Instance.GetSkillData(m_HeroConfig.Skill[i]);

            // Skill ids missing from the skill table are skipped, so they get neither animation
            // data nor a place in the skill bag.
            if (skillConfig == null)
            {
                continue;
            }
            
            InitAnimData(skillConfig.Skillbaseid);

            //把自己的技能们初始化到身体里
            skillBagManger.AddAcitveSkill(m_HeroConfig.Skill[i], false);
        }

        // 初始化生命状态
        this.setLifeState(ELifeState.None);

        base.Instance();

        this.initAttribute();

        //初始化Buff
        if (m_HeroConfig.Buff_list != null)
        {
            for (int i = 0; i < m_HeroConfig.Buff_list.Count; i++)
            {
                buffManager.AddBuff(m_HeroConfig.Buff_list[i], null);
            }
        }

        SetBloodBarColor(EBloodBarType.Enemy);
        buffManager.bUse = false;
    }

    private void initAttribute()
    {
        ResetAddAttribute();

        // HP takes MaxHP only after ResetAddAttribute and BaseMaxHP, so these three lines must
        // stay in this order.
        BaseMaxHP = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_MaxHP];
        HP = MaxHP;
        BaseAttack = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_Attack];
        BaseDefense = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_Defence];
        BaseHit = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_Hit];
        BaseMiss = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_Miss];
        BaseCrit = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_Crit];
        BaseCritResis = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_CritResis];
        BaseDamageMinus = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_DamageMinus];
        BaseDamagePlus = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_DamagePlus];
        // Only move speed and seek distance are scaled by METRE_CHANGE; the other stats are used
        // as read.
        BaseMoveSpeed = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_MoveSpeed] * GlobalVariable.METRE_CHANGE;
        SeekEnemyDistance = m_HeroConfig.Find_enemy_distance * GlobalVariable.METRE_CHANGE;

        // These fixed indexes, 12 to 20, are read directly rather than through EHeroAttType.
        BaseStealHp = m_HeroConfig.Att_value[20];
        ExAttackThief = m_HeroConfig.Att_value[12];
        ExAttackGunner = m_HeroConfig.Att_value[13];
        ExAttackMachine = m_HeroConfig.Att_value[14];
        ExAttackNinja = m_HeroConfig.Att_value[15];
        ExAttackMuscle = m_HeroConfig.Att_value[16];
        ExAttackActor = m_HeroConfig.Att_value[17];
        ExAttackPharmacist = m_HeroConfig.Att_value[18];
        ExAttackFighter = m_HeroConfig.Att_value[19];
    }

    public override void ChangeMat()
    {
        if (null == ModelTrans) return;
        SkinnedMeshRenderer[] skinnedMeshRenderers = ModelTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
        // Only the first SkinnedMeshRenderer gets the flash. An existing ChangeMatColor is just
        // re-enabled; otherwise one is added with a 0.1s fade in, a 0.025s fade stay and a 0.1s
        // fade out.
        if (skinnedMeshRenderers.Length > 0)
        {
            GameObject go = skinnedMeshRenderers[0].gameObject;
            ChangeMatColor cmc = go.GetComponent<ChangeMatColor>();
            if (cmc != null)
            {
                cmc.enabled = true;
            }
            else
            {
                cmc = go.AddComponent<ChangeMatColor>();
                cmc.StartColor = Color.black;
                cmc.StayColor = new Color(0.6f, 0.6f, 0.6f, 0.8f);
                cmc.MaxColor = new Color(0.8f, 0.8f, 0.8f, 1f);
                cmc.EndColor = Color.black;

                cmc.FadeInTime = 0.1f;
                cmc.MaxStayTime = 0f;
                cmc.MaxFadeStayTime = 0.025f;
                cmc.Durtime = 0f;
                cmc.FadeOutTime = 0.1f;
            }
        }
    }

    public override void UpdateAIBehavior(float fCurrtime)
    {
        // With autoAI off, lifeTime, skills and buffs all stop advancing.
        if (!autoAI) return;
		lifeTime += Time.deltaTime;
		
        skillBagManger.Update(fCurrtime);

        buffManager.Update(fCurrtime);

        switch (m_currentAIBeahvior)
        {
			case EAIBehavior.Fly:
                // The step is 15 times fCurrtime; for example, fCurrtime 0.02 moves the bomb up to
                // 0.3 units.
                Position = Vector3.MoveTowards(Position, controlMoveToPosition, 15 * fCurrtime);
				// The bomb snaps to the target once the XZ squared distance is 0.2 or less, about
				// 0.45 units. A bomb killed mid-flight goes to Think without snapping.
				if(GlobalFunction.XZSqrMagnitude(Position, controlMoveToPosition) <= 0.2f)
				{
					Position = controlMoveToPosition;
					controlMoveToPosition = Vector3.zero;
					ChangeAIBehavior(EAIBehavior.Think);
				}
				else
				{
					if(HP <= 0)
					{
						ChangeAIBehavior(EAIBehavior.Think);
					}
				}
				break;
            case EAIBehavior.Think:
                this.updateThink(fCurrtime);
                break;
        }
    }

    public override void updateThink(float fCurrtime)
    {
        // The RootTrans check skips bombs whose Instance failed.
        if (HP <= 0 && RootTrans != null)//血量小于等于0的时候
        {
			HP = 0;
			buffManager.RemoveAllBuff();
			VisibelBloodBar(false);
			Skill explodeSkill = skillBagManger.GetACanUseSkill();
            if (explodeSkill != null)
            {
				if(BPreDieChangeAttack && lifeTime < 4)//爆炸头部大招
				{
					// For example, BaseAttack 100 gives AddAttack -50.
					AddAttack = -BaseAttack/2;
				}

                // Setting Null first matters because the switch only handles Fly and Think, so
                // updateThink stops running and won't replay the skill every tick.
                this.ChangeAIBehavior(EAIBehavior.Null);

				m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(explodeSkill.SkillID, skillFinishCallback, true);
			}
			else
			{
				// With no usable skill, the bomb is removed at once without exploding.
				Singleton<BattleLogic>.Instance.RemoveBattleUnit(this);
			}
        }
    }

    public override void skillFinishCallback(int skillid)
    {

		// Runs when the explosion skill ends. It clears the skill state, forces HP to 0 and
		// removes the unit.
		currentSkill = null;
		m_iCurrUseSkillInstanceId = 0;
		HP = 0;
		Singleton<BattleLogic>.Instance.RemoveBattleUnit(this);

		}
    
	/// <summary>
	/// Left empty, so HP loss gets no reaction here; death is found by updateThink checking HP.
	/// </summary>
	public override void OnDecHp(int value)
	{

	}
}
