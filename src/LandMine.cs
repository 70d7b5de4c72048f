//*************************************************************
///  File: Unit_LandMine.cs
///  Description: 非英雄单位
///  Data: 2014/4/24
//由Tools-script-Create_UnityScriptTemplate.lua生成 ,
//*************************************************************
public class LandMine:Monster
{
    /// <summary>
    /// bTrigger picks the branch in updateThink. When it is true, the mine waits until its HP
    /// reaches zero before firing. When it is false, the mine fires as soon as a target comes
    /// within attackDistance.
    /// </summary>
    public bool bTrigger = false;   //true待触发    

    public LandMine(long _UID,int iMonstetid) : base(_UID,iMonstetid)
    {
        UnitType = EUnitType.LandMine;
    }

    public override void Instance()
    {
        base.Instance();
        State_SeekTargetOff = true;
        VisibelBloodBar(false);
        // This runs after base.Instance, so it turns off the buff manager that the Monster setup
        // has already filled from the config's Buff_list.
        buffManager.bUse = false;   //怪物buffManager不生效
    }

    //每帧运行
    public override void updateThink(float fCurrtime)
    {
        if (bTrigger)   //如果是爆炸状态
        {
            if (HP <= 0) //如果生命值小于0，爆炸
            {             
                // The skill fires only on the frame when HP is zero or below. Because
                // skillFinishCallback is passed in, the mine removes itself once the skill
                // completes.
                currentSkill = skillBagManger.GetACanUseSkill();
                ChangeAIBehavior(EAIBehavior.Null);

                if (currentSkill != null)
                {
                    m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(currentSkill.SkillID, skillFinishCallback);
                }
                else
                {
                    UnityEngine.Debug.LogError("landmine  skill ==  null ");
                }
            }
        }
        else    //非触发状态，在旁边可以攻击的话，爆炸
        {
            currentSkill = skillBagManger.GetACanUseSkill();
            if (null != currentSkill)
            {
                AttackTarget = GetSkillTarget(currentSkill);

                // Distance is measured between centres only, with no model radius added, so the
                // target must be strictly closer than attackDistance.
                if (AttackTarget != null && UnityEngine.Vector3.Distance(Position, AttackTarget.Position) < attackDistance)
                {
                    ChangeAIBehavior(EAIBehavior.Null);
                    m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(currentSkill.SkillID, skillFinishCallback);
                }
            }
        }
    }

    /// <summary>
    /// Clears the skill state, removes the unit from BattleLogic, and then raises the landmine
    /// event with this unit as its argument.
    /// </summary>
    public override void skillFinishCallback(int skillid)
    {
        //移除自己
        currentSkill = null;
        m_iCurrUseSkillInstanceId = 0;
        Singleton<BattleLogic>.Instance.RemoveBattleUnit(this);
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_trigger_landMine, this);
    }
}
