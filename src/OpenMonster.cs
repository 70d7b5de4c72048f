/*
 * Builds a map monster from its hero and model table entries, then loads, instantiates and
 * animates its model and runs a simple wander-and-engage AI. The constructor resolves the config
 * rows, LoadInstanceResrouces queues the base, model and animation assets, and Instance (which
 * needs those assets already loaded) builds the scene objects. While thinking, a non-boss monster
 * either wanders near its anchor or, when the player's hero comes close, starts a fight through
 * the Lua interface for the current open or rank battle scene.
 */
using UnityEngine;

public class OpenMonster : Unit, DeepClone
{
    private int m_iHeroGroupID;
    private int m_iHeroGroupPos;
    /// <summary>
    /// If either table lookup fails the constructor only logs and returns, leaving m_HeroConfig or
    /// m_modelRes null, which the resource and instance methods later read without checks.
    /// </summary>
    public OpenMonster(long _UID, int iMonstetid) : base(_UID, EUnitType.OpenMonster)
    {
        ResID = iMonstetid;
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);
        if (m_HeroConfig == null)
        {
            Debug.LogError("怪物id错误表中没有  id=" + ResID);
            return;
        }

        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);
        if (m_modelRes == null)
        {
            Debug.LogError("怪物模型表错误 怪物表ID=" + ResID + " 模型id=" + m_HeroConfig.Modelbase_id);
            return;
        }

        this.Attack_type = (EAttackType)m_modelRes.Attack_type;

        // Only the first weapon id is used, and only when it is positive.
        if (m_HeroConfig.Weapon_id[0] > 0)
        {
            ItemConfig weaponItemData = Singleton<DataManager>.Instance.GetItemConfig(m_HeroConfig.Weapon_id[0]);
            Weapon_normal_right = weaponItemData.Str_value1;
        }
    }
    public object DeepCopy()
    {
        // The copy is rebuilt from the same UID and config id, so it rereads the tables rather
        // than carrying over runtime state such as position or HP.
        return new OpenMonster(this.UID, this.m_HeroConfig.Id);
    }

    public override void LoadInstanceResrouces(ResourceLoadFinish callback, object param)
    {
        // Clearing first keeps repeated loads from piling up duplicate entries before the base
        // class loads the list.
        m_szInstanceResList.Clear();
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);
        m_szInstanceResList.Add(m_modelRes.Model);
        m_szInstanceResList.Add(m_modelRes.Animation);
        base.LoadInstanceResrouces(callback, param);
    }
    public override void Instance()
    {
        //加载资源
        UnityEngine.Object assetBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        UnityEngine.Object assetObj = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);
        // Both assets must already be in the resource manager, so LoadInstanceResrouces has to
        // finish before this runs.
        if (null == assetBase || null == assetObj)
        {
            Debug.LogError("Instance monstre failed! Asset is null!");
            return;
        }

        //实例化资源
        GameObject baseObj = UnityEngine.Object.Instantiate(assetBase) as GameObject;
        GameObject  modelObj = UnityEngine.Object.Instantiate(assetObj) as GameObject;

        if (null == baseObj || null == modelObj)
        {
            Debug.LogError("Instance monstre failed! HeroObj is null!");
            return;
        }

        RootTrans = baseObj.transform;
        ModelTrans = modelObj.transform;
        ModelTrans.parent = RootTrans;
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);



        //初始化绑定点与动画
        InitBindPointInfo();
        InitAnimation(m_modelRes.Animation, ANI_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_BORN);
        InitAnimation(m_modelRes.Animation, ANI_RUN);
        InitAnimation(m_modelRes.Animation, ANI_HIT);
        InitAnimation(m_modelRes.Animation, ANI_DIE);
		
		Profession=(EProfession)m_HeroConfig.Profession;

        VisibleName(false);
        setLifeState(ELifeState.Idle);
        VisibelBloodBar(false);
        // Runs after the model, bind points and animations are set up.
        base.Instance();

        if (m_HeroConfig.Weapon_type[0] != 0)
            InstanceWeapon();
        //光效
        if (isBoss)
        {
            this.buffManager.AddBuffEffect("st_008_BOSS_effectpkg", EBufferPointType.EBPT_Foot);
        }
        // With a model height of 2 and a scale of 1.5, the head info is placed at 3.
        if (m_modelScale != 1)
        {
            this.modelTransform.localScale = new Vector3(this.m_modelScale, this.m_modelScale, this.m_modelScale);
            this.SetHeadInfoPosition(this.m_modelHeight * this.m_modelScale);
        }
        HP = 100;
        // Bosses get AI turned off, and updateThink does nothing for them either.
        if (!isBoss)
        {
            SetAiState(true);
            m_currentAIBeahvior = EAIBehavior.Think;
        }
        else
        {
            SetAiState(false);
        }
        BaseMoveSpeed = 4.0f; 
    }
	
	
	/// <summary>
	/// Think ticks since the last wander; the first wander fires on the 202nd call, later ones
	/// every 200 calls.
	/// </summary>
	int wanderTickCount=0;
	public override void updateThink(float fCurrtime)
    {
        if (!isBoss)
        {
            if (wanderTickCount > 200)
            {
                Rotation = Quaternion.Euler(new Vector3(0, BattleFuncion.GetRandom(-180, 180), 0));
                Vector3 MovePos = RootTrans.TransformPoint(Vector3.forward * 2);
                // The tempPosition field acts as an anchor: with the anchor at the origin and the
                // monster at (3,0,0) facing +x, the forward point (5,0,0) is 5 away, so the target
                // becomes (1,0,0), two units toward the anchor.
                if (Vector3.Distance(tempPosition, MovePos) > 3)
                {
                    Vector3 toAnchorDir = Vector3.Normalize(tempPosition - MovePos);
                    MovePos = Position + toAnchorDir * 2;
                }
                wanderTickCount = 0;
                ChangeAIBehavior(EAIBehavior.contralMove);
                // Snaps the target height to the active pathfinding graph at that x and z.
                MovePos.y = AstarPath.active.GetYValueByPosXZ(MovePos);
                AIMoveTo(MovePos);
            }
            else
            {
                setLifeState(ELifeState.Idle);
                if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
                {
                    LogicOpenScene opensece = (LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open);
                    float distance = Vector3.Distance(this.Position, opensece.MyMoveHero.Position);
                    // A fight starts only within 0.8 units, outside the safe area, with no battle
                    // running and more than 5 seconds after the last return from battle.
                    if (distance < 0.8f && !opensece.BInSafe() && !LogicOpenScene.bBattle && Time.time - opensece.battleBackTime > 5f)
                    {
                        Singleton<GameToLuaInterface>.Instance.OpenScene_PKMonsterStart((int)UID - 1000);
                        Idle_timemax = 3.0f;
                        ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).StopMove();
                        opensece.MyMoveHero.StopMove();
                        ChangeAIBehavior(EAIBehavior.Idle);
                    }
                }
                else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
                {
                    LogicRankBattleScene opensece = (LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle);
                    float distance = Vector3.Distance(this.Position, opensece.MyMoveHero.Position);
                    if (distance < 0.8f && !opensece.BInSafe() && !LogicRankBattleScene.bBattle && Time.time - opensece.battleBackTime > 5f)
                    {
                        Singleton<GameToLuaInterface>.Instance.RankBattle_PKMonsterStart((int)UID - 1000);
                        Idle_timemax = 3.0f;
                        ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).StopMove();
                        opensece.MyMoveHero.StopMove();
                        ChangeAIBehavior(EAIBehavior.Idle);
                    }
                }
            }
            // Counts every non-boss tick, including ones that started a fight.
            wanderTickCount++;
        }
        
    }

}
