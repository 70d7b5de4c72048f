/*
 * Evaluates configured skill conditions ("limits") against a caster and its targets.
 * HandleLimitExec looks up a limit group by id, copies each row of that group's parallel config
 * lists into a LimitData, and sends it to a handler chosen by indexing the LimitExec table with
 * limit_id. Each handler reads units from a HandleTarget, or the current Skill from a
 * LimitFuncContext, and returns pass or fail. HandleTarget holds the caster list and the target
 * list that the handlers query by enum.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 处理Skill所有判断逻辑
/// </summary>


public static class LimitMethods
{
    #region  接口

    static LimitMethods()
    {
        // The array position of each handler is its limit_id, so order matters: moving an entry
        // changes which check every configured id runs, and a new handler must be appended at the
        // index the config will use.
        LimitExec = new LimitExecHandler[]
        {
            HANDLE_LIMIT_EXEC_NONE,
            HANDLE_LIMIT_HP,
            HANDLE_LIMIT_SkillTimes,
            HANDLE_LIMIT_SEX,
            HANDLE_LIMIT_Profession,
            HANDLE_LIMIT_SpecialSkillCheck,
            HANDLE_LIMIT_CheckHeroFate,
            HANDLE_LIMIT_CheckNormalSkillTimes,
            HANDLE_LIMIT_CheckFarOrNear,
            HANDLE_LIMIT_HipPoint,
            HANDLE_LIMIT_HPCompare,
            HANDLE_LIMIT_BuffState,
            HANDLE_LIMIT_HipPointLogic,
            HANDLE_LIMIT_PCT,
            HANDLE_LIMIT_UnitType,
            HANDLE_LIMIT_CheckAttack,
            HANDLE_LIMIT_CheckLeader,
            HANDLE_LIMIT_ChangeShape,
        };
    }
    /// <summary>
    /// Shared signature for all handlers, so that the table can dispatch any limit_id the same way.
    /// </summary>
    public delegate bool LimitExecHandler(HandleTarget Target, LimitData Limit, LimitFuncContext context);

    static LimitExecHandler[] LimitExec;

    /// <summary>
    /// 按照LimitGroupid执行逻辑
    /// </summary>
    /// <param name="iLimitGroupId"></param>
    public static bool HandleLimitExec(HandleTarget Target, int iLimitGroupId, LimitFuncContext context)
    {
  	    // Group id 0 means the skill has no conditions, so it passes without a config lookup or a
  	    // target.
  	    if (0 == iLimitGroupId)
	    {
		    return true;
	    }
	
	    // bTemp ends up holding the result of the last handler that ran; if no row reaches a
	    // handler, the method returns false.
	    bool bTemp = false;

	    if (null == Target)
	    {
		    return bTemp;
	    }
	
	    // A null config is logged and treated as a failed check, not as "no conditions".
	    LimitConfig limitConfig = Singleton<DataManager>.Instance.GetLimitConfig(iLimitGroupId);
	    if (null == limitConfig)
	    {
		    Debug.LogError("LimitConfig:" + iLimitGroupId + "不存在");
		    return bTemp;
	    }
	
	    LimitData limitData;
        // One LimitData instance is reused for every row, and each field is overwritten before its
        // handler runs.
        limitData = new LimitData();
	    // Limit_id, Target, Op and Param1 to Param5 are read as parallel lists, so all of them
	    // must hold at least Limit_id.Count entries.
	    for(int index = 0; index < limitConfig.Limit_id.Count; index++)
	    {
		    limitData.limit_id = limitConfig.Limit_id[index];
		    limitData.target = limitConfig.Target[index];
		    limitData.op = limitConfig.Op[index];
		    limitData.param1 = limitConfig.Param1[index];
		    limitData.param2 = limitConfig.Param2[index];
		    limitData.param3 = limitConfig.Param3[index];
		    limitData.param4 = limitConfig.Param4[index];
		    limitData.param5 = limitConfig.Param5[index];

            // Ids of 0 or below are skipped silently, and ids past the table end are logged and
            // skipped. A skipped row neither passes nor fails the group.
            if (0 >= limitData.limit_id || limitData.limit_id >= LimitExec.Length)
            {
                if (limitData.limit_id >= LimitExec.Length)
                {
                    Debug.LogError("limitId:" + limitData.limit_id + "不存在");
                }
            }
            else
            {
                // Rows are ANDed: the first handler that returns false ends the evaluation. For
                // example, rows [HP, SEX] with HP failing return false without calling SEX.
                bTemp = LimitExec[limitData.limit_id](Target, limitData, context);
                if (!bTemp)
                {
                    return bTemp;
                }
            }
	    }


	    return bTemp;
    }
    #endregion

    #region 具体逻辑处理实现
    /// <summary>
    /// Never reached through HandleLimitExec, because id 0 is skipped before dispatch.
    /// </summary>
    private static bool HANDLE_LIMIT_EXEC_NONE(HandleTarget Target, LimitData Limit, LimitFuncContext context)
    {
        return false;
    }

    private static bool HANDLE_LIMIT_HP(HandleTarget Target, LimitData Limit, LimitFuncContext context)//血量判断
    {
        // Only the first non-null unit decides, because the loop returns on the first element that
        // passes the is-check (null elements fail it). A unit with MaxHP of 0 fails rather than
        // dividing by zero.
        List<Unit> targets = Target.GetTarget((ELimitTarget)Limit.target);
        if (null != targets)
        {
            for (int index = 0; index < targets.Count; index++)
            {
                if ((targets[index]) is Unit)
                {
                    Unit unit = targets[index];
                    if(unit.MaxHP == 0)
                    {
                        return false;
                    }
                    // Example: HP 300 and MaxHP 1000 give 0.3. This is compared, with the operator
                    // selected by op, against param1 scaled by PCT_CHANGE_1.
                    float HpProportion = unit.HP * 1.0f / unit.MaxHP;
                    float LimitProportion = Limit.param1 * GlobalVariable.PCT_CHANGE_1;
                    return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, HpProportion, LimitProportion);
                }
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_SkillTimes(HandleTarget Target, LimitData Limit, LimitFuncContext context)//技能释放次数判断
    {
        // Reads the skill being evaluated from the context and fails when the context carries
        // none.
        object temp = context.Get(LimitFuncContext.ContextKey.Skill);
        if (null != temp)
        {
            Skill skill = (Skill)temp;
            return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, skill.PlayTimes, Limit.param1);
        }
        return false;
    }

    private static bool HANDLE_LIMIT_SEX(HandleTarget Target, LimitData Limit, LimitFuncContext context)//性别判断
    {
        // Compares the enum value of the first non-null unit's Sex with param1.
        List<Unit> targets = Target.GetTarget((ELimitTarget)Limit.target);
        if (null != targets)
        {
            for (int index = 0; index < targets.Count; index++)
            {
                if ((targets[index]) is Unit)
                {
                    Unit unit = targets[index];
                    return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, (int)unit.Sex, Limit.param1);
                }
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_Profession(HandleTarget Target, LimitData Limit, LimitFuncContext context)//职业判断
    {
        // Compares the enum value of the first non-null unit's Profession with param1.
        List<Unit> targets = Target.GetTarget((ELimitTarget)Limit.target);
        if (null != targets)
        {
            for (int index = 0; index < targets.Count; index++)
            {
                if ((targets[index]) is Unit)
                {
                    Unit unit = targets[index];
                    return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, (int)unit.Profession, Limit.param1);
                }
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_SpecialSkillCheck(HandleTarget Target, LimitData Limit, LimitFuncContext context)//专属技能判断
    {
        // Always checks the caster. A team leader passes only when param1 is 1, and any other
        // caster passes whatever param1 is.
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_User);
        if (null != targets)
        {
            Unit unit = targets[0];
            if (unit.BTeamLader)
            {
                if (Limit.param1 == 1)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        return false;
    }

    private static bool HANDLE_LIMIT_CheckHeroFate(HandleTarget Target, LimitData Limit, LimitFuncContext context)//查看是否有羁绊效果
    {
        // Passes if any unit in the target list is a Hero whose ResID equals param1. Non-Hero
        // units are skipped, and a null list is logged.
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_Target);
        if (null != targets)
        {
            for (int index = 0; index < targets.Count; index++)
            {
                Hero hero = targets[index] as Hero;
                if (null != hero && hero.ResID == Limit.param1)
                {
                    return true;
                }
            }
        }
        else
        {
            Debug.LogError("HANDLE_LIMIT_CheckHeroFate  1");
        }
        return false;
    }

    /// <summary>
    /// Unlike the other checks, this one has a side effect. On success it subtracts param1 from the
    /// caster's normal-skill PlayTimes, so evaluating the same limit twice consumes the count
    /// twice. Example: PlayTimes 5 and param1 3 pass and leave 2, and the next evaluation then
    /// fails.
    /// </summary>
    private static bool HANDLE_LIMIT_CheckNormalSkillTimes(HandleTarget Target, LimitData Limit, LimitFuncContext context)//普通技能判断是否可释放
    {
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_User);
        if (null != targets && targets[0] != null)
        {
            Unit unit = targets[0];
            Skill normalSkill = unit.skillBagManger.GetSkillByType(ECastType.ECast_Normal);
            if(normalSkill == null)
            {
                Debug.LogError("HANDLE_LIMIT_CheckNormalSkillTimes  normalskill==null");
                return false;
            }
            if (normalSkill.PlayTimes >= Limit.param1)
            {
                normalSkill.PlayTimes -= Limit.param1;
                return true;
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_CheckFarOrNear(HandleTarget Target, LimitData Limit, LimitFuncContext context)//远程或是近程攻击
    {
        // Limit.target is cast to EFuncTarget here, not ELimitTarget, so the config value is read
        // on the EFuncTarget scale.
        List<Unit> targets = Target.GetTarget((EFuncTarget)Limit.target);
        if (null != targets && targets.Count > 0 && targets[0] != null)
        {
            Unit unit = targets[0];
            // Config values are offset by one from the enum: param1 0 matches an Attack_type whose
            // integer value is 1.
            if((int)unit.Attack_type == Limit.param1+1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// param1 0 passes while logicIndex is still below MaxLogicNum, and param1 1 passes once it has
    /// reached MaxLogicNum. Example: with logicIndex 2 and MaxLogicNum 3, only param1 0 passes. Any
    /// other param1 is logged and fails.
    /// </summary>
    private static bool HANDLE_LIMIT_HipPoint(HandleTarget Target, LimitData Limit, LimitFuncContext context)//打击/完整判断
    {
        object temp = context.Get(LimitFuncContext.ContextKey.Skill);

        if (null != temp)
        {
            Skill skill = (Skill)temp;
            if (Limit.param1==0)
            {
                if (skill.logicIndex < skill.MaxLogicNum)
                {
                    return true;
                }
            }
            else if(Limit.param1 == 1)
            {
                if (skill.logicIndex >= skill.MaxLogicNum)
                {
                    return true;
                }
            }
            else
            {
                Debug.LogError("HANDLE_LIMIT_CheckFarOrNear Limitdata error");
            }
        }
        else
        {
            Debug.LogError("HANDLE_LIMIT_CheckFarOrNear");
        }
        return false;
    }

    private static bool HANDLE_LIMIT_HPCompare(HandleTarget Target, LimitData Limit, LimitFuncContext context)//生命对比
    {
        // Ignores Limit.target and compares the caster's HP ratio (left) with the first target's
        // HP ratio (right) using op.
        List<Unit> targets = Target.GetTarget(EFuncTarget.EFT_Target);
        List<Unit> users = Target.GetTarget(EFuncTarget.EFT_User);
        if (targets.Count > 0 && targets[0] != null && users[0]!=null)
        {
            return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, users[0].HP *1.0f /users[0].MaxHP, targets[0].HP * 1.0f / targets[0].MaxHP);
        }
        return false;
    }

    private static bool HANDLE_LIMIT_BuffState(HandleTarget Target, LimitData Limit, LimitFuncContext context)//是否有某个buff
    {
        // Passes when the selected unit has at least one buff of the EBuffType given by param1.
        List<Unit> targets = Target.GetTarget((EFuncTarget)Limit.target);
        if (null != targets && (targets.Count > 0) && targets[0] != null)
        {
            Unit target = targets[0];
            if (target.buffManager.GetBuffbyType((EBuffType) Limit.param1).Count >0)
            {
                return true;
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_HipPointLogic(HandleTarget Target, LimitData Limit, LimitFuncContext context)//逻辑组打击判断
    {
        object temp = context.Get(LimitFuncContext.ContextKey.Skill);
        if (null != temp)
        {
            Skill skill = (Skill)temp;
            // Tests the skill's logic step against a repeating cycle of length param1. Example:
            // param1 3 and logicIndex 7 give remainder 1, so the check passes if param2, param3 or
            // param4 is 1. param1 of 0 or below is logged and fails, which also avoids a modulo by
            // zero.
            if(Limit.param1 > 0)
            {
                int remainder = skill.logicIndex % Limit.param1;
                if (remainder == Limit.param2 || remainder == Limit.param3 || remainder == Limit.param4)
                {
                    return true;
                }
            }
            else
            {
                Debug.LogError("HANDLE_LIMIT_HipPointLogic Limitdata error");
            }
        }
        else
        {
            Debug.LogError("HANDLE_LIMIT_HipPointLogic");
        }
        return false;
    }

    private static bool HANDLE_LIMIT_PCT(HandleTarget Target, LimitData Limit, LimitFuncContext context)//概率是否成功
    {
        // Draws a random value in the 0 to 10000 range and compares it with param1 using op, so
        // param1 is expressed on that same scale.
        int randomPro = BattleFuncion.GetRandom(0, 10000);
        return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, randomPro, Limit.param1);
    }

    private static bool HANDLE_LIMIT_UnitType(HandleTarget Target, LimitData Limit, LimitFuncContext context)//Unit类型
    {
        // Passes only when the caster's UnitType, as an integer, equals param1.
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_User);
        if (null != targets && targets[0] != null)
        {
            Unit target = targets[0];
            if ((int)target.UnitType == Limit.param1)
            {
                return true;
            }
        }
        return false;
    }

    private static bool HANDLE_LIMIT_CheckAttack(HandleTarget Target, LimitData Limit, LimitFuncContext context)//攻击力对比 暂时用于optype 3验证
    {
        // Compares the caster's Attack (left operand) with the first target's Attack using op.
        List<Unit> users = Target.GetTarget(EFuncTarget.EFT_User);
        List<Unit> targets = Target.GetTarget(EFuncTarget.EFT_Target);
        if (targets.Count > 0 && targets[0] != null && users[0] != null)
        {
            return LFCommonFunc.LimitOperatorValue((ELimitOperator)Limit.op, users[0].Attack, targets[0].Attack);
        }
        return false;
    }

    private static bool HANDLE_LIMIT_CheckLeader(HandleTarget Target, LimitData Limit, LimitFuncContext context)//检查是否带队
    {
        // param1 0 requires the caster to be team leader and param1 1 requires it not to be. Any
        // other param1 always fails.
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_User);
        if (null != targets && targets[0] != null)
        {
            Unit target = targets[0];
            if (Limit.param1 == 0 && target.BTeamLader)
            {
                return true;
            }
            if (Limit.param1 == 1 && !target.BTeamLader)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否可变身：人族和蜘蛛怪
    /// </summary>
    private static bool HANDLE_LIMIT_ChangeShape(HandleTarget Target, LimitData Limit, LimitFuncContext context)
    {
        // Checks only the first target, which must have a playerControlSkill. It passes for one
        // specific ResID, or when that skill's type list contains ECast_People or ECast_Spider.
        List<Unit> targets = Target.GetTarget(ELimitTarget.ELT_Target);
        if (null != targets)
        {
            if (targets.Count > 0 && targets[0] != null)
            {
                Unit unit = targets[0];

                if (unit.playerControlSkill != null)
                {
                    if (unit.ResID == 101420008)
                    {
                        return true;
                    }
                    for (int i = 0; i < unit.playerControlSkill.skillConfig.Skill_type_list.Count; i++)
                    {
                        if (unit.playerControlSkill.skillConfig.Skill_type_list[i] == (int)ECastType.ECast_People||
                            unit.playerControlSkill.skillConfig.Skill_type_list[i] == (int)ECastType.ECast_Spider)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    #endregion
}

/// <summary>
/// 用于判断技能使用目标之外的其他目标判断
/// </summary>
public class HandleTarget
{
	#region 构造函数
	/// <summary>
	/// The caster is always stored as the only element of the user list, so handlers can index it
	/// at 0.
	/// </summary>
	public HandleTarget(Unit userTarget)
	{
		m_lstUser.Add(userTarget);
	}

	/// <summary>
	/// Copies the given targets in order and does not drop duplicates, unlike AddTarget. A null
	/// array leaves the target list empty.
	/// </summary>
	public HandleTarget(Unit userTarget, params Unit[] targetList)
	{
		m_lstUser.Add(userTarget);
		if (null != targetList)
		{
			foreach (var item in targetList)
			{
				m_lstTarget.Add(item);
			}
		}
	}

	/// <summary>
	/// Stores the caller's list object itself, not a copy, so later AddTarget calls and the
	/// caller's own changes to that list affect each other.
	/// </summary>
	public HandleTarget(Unit userTarget, List<Unit> targetList)
	{
		m_lstUser.Add(userTarget);
        m_lstTarget = targetList;
	}
	#endregion
	
	private List<Unit> m_lstUser = new List<Unit>();
	private List<Unit> m_lstTarget = new List<Unit>();

	/// <summary>
	/// Only the Target and User values map to lists, and any other value returns null, which the
	/// handlers treat as a failed check.
	/// </summary>
	public List<Unit> GetTarget(EFuncTarget eTarget)
	{
		switch (eTarget)
		{
		case EFuncTarget.EFT_Target:
			return m_lstTarget;
		case EFuncTarget.EFT_User:
			return m_lstUser;
		default:
			return null;
		}
	}

	/// <summary>
	/// Same mapping as the EFuncTarget overload, for handlers that take the ELimitTarget form of
	/// the config value.
	/// </summary>
	public List<Unit> GetTarget(ELimitTarget eTarget)
	{
		switch (eTarget)
		{
		case ELimitTarget.ELT_Target:
			return m_lstTarget;
		case ELimitTarget.ELT_User:
			return m_lstUser;
		default:
			return null;
		}
	}

	/// <summary>
	/// Appends only units not already in the target list, using List.Contains, so repeated adds of
	/// the same unit keep one entry. A null array is ignored.
	/// </summary>
	public void AddTarget(params Unit[] targetList)
	{
		if (null == targetList)
		{
			return;
		}

        foreach (var item in targetList)
        {
            if (!m_lstTarget.Contains(item))
            {
                m_lstTarget.Add(item);
            }
        }
	}
	/// <summary>
	/// List version of the duplicate-skipping add. A null list is ignored.
	/// </summary>
	public void AddTarget(List<Unit> targetList)
	{
		if (null == targetList)
		{
			return;
		}

        foreach (var item in targetList)
        {
            if (!m_lstTarget.Contains(item))
            {
                m_lstTarget.Add(item);
            }
        }
	}

}
