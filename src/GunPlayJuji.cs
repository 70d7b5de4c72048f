
/*
 * Defines a monster that never closes distance to a target. Each think it picks a skill, finds the
 * nearest unit of another faction with its own search, and casts only if that unit is within
 * attack distance plus its model radius; otherwise it idles. Once HP is zero the base Monster
 * logic takes over.
 */
using UnityEngine;

public class GunPlayJuji : Monster
{
    public GunPlayJuji(long _UID, int iMonstetid)
        : base(_UID, iMonstetid)
    {
        UnitType = EUnitType.Monster;
    }

    public override void updateThink(float fCurrtime)
    {
        if (HP <= 0)
        {
            base.updateThink(fCurrtime);
            return;
        }

        if (currentSkill == null)
        {
            setCurrentSkill();
        }

        // With no usable skill even after setCurrentSkill, the unit idles and does nothing more
        // this tick.
        if (currentSkill == null)
        {
            setLifeState(ELifeState.Idle);
            ChangeAIBehavior(EAIBehavior.Idle);
            return;
        }

        // Uses this class's two-argument search below, not BattleLogic's.
        AttackTarget = SeekATarget(this, ETargetType.Enemy); 

        if (AttackTarget != null && !AttackTarget.isDeath())
        {
            float distance = Vector3.Distance(AttackTarget.Position, Position);
            if (distance < attackDistance + AttackTarget.m_modelRadius) //从模型半径就行
            {
                Vector3 attackDirection;

                // Self-targeted skills keep the current facing; others turn toward the target on
                // the horizontal plane, with Y zeroed so the unit does not tilt.
                if (currentSkill.TargetType != ECastTargetType.ECTT_Self)
                {
                    attackDirection = new Vector3(AttackTarget.Position.x, 0, AttackTarget.Position.z) - new Vector3(Position.x, 0, Position.z);
                    Rotation = Quaternion.LookRotation(attackDirection);
                }

                setLifeState(ELifeState.Attack);
                ChangeAIBehavior(EAIBehavior.Attack);
                // The returned skill instance id is kept, and skillFinishCallback is told when the
                // skill ends.
                m_iCurrUseSkillInstanceId = skillBagManger.PlaySkill(currentSkill.SkillID, new SkillNormalFinishCallback(skillFinishCallback), true);
            }
            else
            {
                setLifeState(ELifeState.Idle);
                ChangeAIBehavior(EAIBehavior.Idle);
            }
        }
    }


    //搜敌
    public Unit SeekATarget(Unit unit, ETargetType targetType)
    {
        // A unit in the unattackable faction searches nothing and gets null.
        if (unit.GetFactionType() == EFactionType.EFactionType_UnAttackable)
            return null;

        // Units 10000 or more away are never chosen.
        float nearestDis = 10000; 

        Unit target = null;

        int battleUnitCount = Singleton<BattleLogic>.Instance.battleUnitList.Count;
        for (int i = 0; i < battleUnitCount; i++)
        {
            Unit tempUnit = Singleton<BattleLogic>.Instance.battleUnitList[i];

            // Skips itself, dead units, units with seeking switched off and units not yet
            // instanced.
            if (unit.UID == tempUnit.UID || tempUnit.isDeath() || tempUnit.State_SeekTargetOff || !tempUnit.isInstanceOk)
                continue;


            // Any other faction counts as an enemy; targetType is not read.
            if (unit.GetFactionType() == tempUnit.GetFactionType())
                continue;


            float dis = Vector3.Distance(unit.Position, tempUnit.Position);

            // The comparison is strict, so on equal distance the unit earlier in battleUnitList is
            // kept.
            if (dis < nearestDis)
            {
                nearestDis = dis;
                target = tempUnit;
            }
        }

        return target;
    }
}
