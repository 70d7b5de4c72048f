
/*
 * Defines a treasure-box unit. Its construction looks up hero and model config from the resource
 * id. LoadInstanceResrouces queues the assets, and Instance builds the root and model objects from
 * them and fills the stats from the config table. The AI moves through Think, Die and Disappear.
 * When HP reaches zero the box plays its open clip, asks BattleLogic to open it once, waits for
 * the clip to end, then sinks for a second before removing itself from the battle.
 */
using UnityEngine;
public class Box : Unit
{
    private int m_iHeroGroupID;
    private int m_iHeroGroupPos;


	/// <summary>
	/// Set after the box has reported itself opened to BattleLogic, so OpenBox fires at most once
	/// even if updateThink runs again with HP at or below zero.
	/// </summary>
	bool bopen;

    /// <summary>
    /// One clip name serves two roles: the clip played on death and the clip the Die state polls to
    /// decide when to move on.
    /// </summary>
    private string animation = "open";


    /// <summary>
    /// Config is resolved in a chain: hero data for iMonstetid first, then model data through its
    /// Modelbase_id, so a hero entry must exist for that id.
    /// </summary>
    public Box(long _UID, int iMonstetid): base(_UID, EUnitType.Box)
    {
        this.ResID = iMonstetid;
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);

        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);

        monsterType = EMonsterType.EMonster_Box;

		bopen = false;
    }

    protected override void LoadBaseResources(ResourceLoadFinish callback, System.Object param)
    {
        base.LoadBaseResources(callback, param);
    }

    public override void LoadInstanceResrouces(ResourceLoadFinish callback, System.Object param)
    {
        // The list is cleared first so repeated loads do not pile up entries; the base class then
        // loads the common base, model and animation assets.
        m_szInstanceResList.Clear();

        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);
        m_szInstanceResList.Add(m_modelRes.Model);
        m_szInstanceResList.Add(m_modelRes.Animation);

        base.LoadInstanceResrouces(callback, param);
    }

    public override void Instance()
    {
        // These assets are expected to be loaded already by LoadInstanceResrouces; if either is
        // missing the method returns early, leaving RootTrans and ModelTrans unset and
        // base.Instance not run.
        Object goBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        Object goModel = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);
        if (null == goBase || null == goModel)
        {
            Debug.LogError("Instance box failed! Asset is null!");
            return;
        }

        GameObject _RootGameObj = Object.Instantiate(goBase) as GameObject;
        GameObject _HeroGameObj = Object.Instantiate(goModel) as GameObject;

        if (null == _RootGameObj || null == _HeroGameObj)
        {
            Debug.LogError("Instance box failed! HeroObj is null!");
            return;
        }

        RootTrans = _RootGameObj.transform;
        ModelTrans = _HeroGameObj.transform;

        // The model is parented to the root so it moves with it; animation, layers and bind points
        // are then set up on that joined hierarchy.
        ModelTrans.parent = RootTrans;
        InitAnimation(m_modelRes.Animation, animation);
       
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);


        InitBindPointInfo();

        VisibleName(false);
        setLifeState(ELifeState.None);

        base.Instance();

        // Stats are filled only after base.Instance has run.
        initAttribute();
    }

    /// <summary>
    /// Reads base stats from the config's Att_value array indexed by EHeroAttType; move speed and
    /// seek distance are scaled by METRE_CHANGE. HP is taken from MaxHP after BaseMaxHP is
    /// assigned, so that order must stay.
    /// </summary>
    void initAttribute()
    {
        ResetAddAttribute();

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
        BaseMoveSpeed = m_HeroConfig.Att_value[(int)EHeroAttType.AttributeGrow_MoveSpeed] * GlobalVariable.METRE_CHANGE;

        SeekEnemyDistance = m_HeroConfig.Find_enemy_distance * GlobalVariable.METRE_CHANGE;
    }

    public override void UpdateAIBehavior(float fCurrtime)
    {
        // With autoAI off, no behavior state advances.
        if (!autoAI) return;

        switch (m_currentAIBeahvior)
        {
            case EAIBehavior.Think:
                updateThink(fCurrtime);
                break;
            case EAIBehavior.Die:
                // While the open clip is still playing the box stays in Die.
                if (isPlaying(animation))
                {

                }
                else
                {
                    //死亡动画播放完后，等待1秒进行消失
                    disappearTime = 1.0f;
                    m_currentAIBeahvior = EAIBehavior.Disappear;
                }
                break;
            case EAIBehavior.Disappear:
                // Each call subtracts fCurrtime from the countdown and lowers the box by
                // disappearYSpeed times fCurrtime; with calls of 0.1 the 1.0 countdown lasts ten
                // calls. Once it runs out the box leaves BattleLogic, stops its AI and switches to
                // Null, so no state runs again.
                if (disappearTime > 0)
                {
                    disappearTime -= fCurrtime;
                    Position = new Vector3(Position.x, Position.y - disappearYSpeed * fCurrtime, Position.z);
                }
                else
                {
                    Singleton<BattleLogic>.Instance.RemoveBattleUnit(this);
                    autoAI = false;
                    setLifeState(ELifeState.None);
                    ChangeAIBehavior(EAIBehavior.Null);
                }
                break;
        }
    }

    public override void updateThink(float fCurrtime)
    {
        if (HP <= 0)
        {
            // Die is set directly rather than through ChangeAIBehavior, and the open clip started
            // next is the one the Die state waits on.
            m_currentAIBeahvior = EAIBehavior.Die;
            PlayAnimation(animation);
            VisibelBloodBar(false);
			if(!bopen)
			{
				Singleton<BattleLogic>.Instance.OpenBox();
				bopen = true;
			}
			buffManager.AddBuffEffect ("st_035_baoxiang_effectpkg", EBufferPointType.EBPT_Foot);
        }
    }
}
