//*************************************************************
///  File: Unit_Machine.cs
///  Description: 非英雄单位
///  Data: 2014/4/24
//由Tools-script-Create_UnityScriptTemplate.lua生成 ,
//*************************************************************
public class Machine : Monster
{
    public Machine(long _UID, int iMonstetid) : base(_UID, iMonstetid)
    {
        UnitType = EUnitType.Machine;     
    }

    //每帧运行
    public override void updateThink(float fCurrtime)
    {
        // A unit with no HP left only switches to Die and skips targeting for this frame.
        if (HP <= 0)
        {
            ChangeAIBehavior(EAIBehavior.Die);
            return;
        }
        if (currentSkill == null)
        {
            setCurrentSkill();
        }
        AttackTarget = GetSkillTarget(currentSkill);

        if (AttackTarget != null)
        {
            float distance = UnityEngine.Vector3.Distance(AttackTarget.Position,Position);
            // A target beyond SeekEnemyDistance sends the unit to Idle. A target closer than
            // attackDistance plus the target's model radius starts an attack. Any distance in
            // between changes nothing this frame.
            if (distance > SeekEnemyDistance)
            {
                ChangeAIBehavior(EAIBehavior.Idle);
            }
            else if (distance < attackDistance + AttackTarget.m_modelRadius)
            {
                // The y components are zeroed, so LookRotation turns the unit only around the
                // vertical axis. For example, a target at (3,5,4) seen from (0,2,0) gives the
                // direction (3,0,4).
                UnityEngine.Vector3 dirTarget = new UnityEngine.Vector3(AttackTarget.Position.x, 0 , AttackTarget.Position.z) - new UnityEngine.Vector3(Position.x , 0 , Position.z) ;
                Rotation = UnityEngine.Quaternion.LookRotation(dirTarget) ;
                setLifeState(ELifeState.Attack); 
                ChangeAIBehavior(EAIBehavior.Attack);
                //开始技能 注册攻击结束事件
                m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(currentSkill.SkillID, new SkillNormalFinishCallback(skillFinishCallback));
            }
        }
    } 
}
