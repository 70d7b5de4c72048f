/*
 * Runs a function group from the func configuration. The group id is looked up through
 * DataManager, each entry of its parallel lists becomes a FuncData, and func_id picks a handler
 * from the FuncExec table. Handlers get their units from HandleTarget, using the entry's target
 * and op fields and its parameters. Groups and ids that are unknown are logged and skipped instead
 * of throwing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 处理Skill所有功能执行逻辑（按FuncConfig执行，对应LimitMethods）
/// </summary>


public static class FuncMethods
{
    #region  接口

    static FuncMethods()
    {
        // The position in this array is the func_id that configs use; only append new handlers.
        FuncExec = new FuncExecHandler[]
        {
            HANDLE_FUNC_EXEC_NONE,
            HANDLE_FUNC_HP,
            HANDLE_FUNC_AddBuff,
            HANDLE_FUNC_RemoveBuff,
        };
    }
    public delegate void FuncExecHandler(HandleTarget Target, FuncData Func, LimitFuncContext context);

    /// <summary>
    /// Index 0 is the no-op handler, so func_id 0 is never an error.
    /// </summary>
    static FuncExecHandler[] FuncExec;

    /// <summary>
    /// 按照FuncGroupid执行逻辑
    /// </summary>
    /// <param name="iFuncGroupId"></param>
    public static void HandleFuncExec(HandleTarget Target, int iFuncGroupId, LimitFuncContext context)
    {
        // Group id 0 means there is nothing to run.
        if (0 == iFuncGroupId || null == Target)
        {
            return;
        }

        FuncConfig funcConfig = Singleton<DataManager>.Instance.GetFuncConfig(iFuncGroupId);
        if (null == funcConfig)
        {
            Debug.LogError("FuncConfig:" + iFuncGroupId + "不存在");
            return;
        }

        // One FuncData is refilled for each entry instead of a new one per entry, so its fields
        // describe only the current entry while a handler runs.
        FuncData funcData = new FuncData();
        // Func_id drives the loop. Target, Op and Param1 to Param5 must be at least as long,
        // because they are read at the same index.
        for (int index = 0; index < funcConfig.Func_id.Count; index++)
        {
            funcData.func_id = funcConfig.Func_id[index];
            funcData.target = funcConfig.Target[index];
            funcData.op = funcConfig.Op[index];
            funcData.param1 = funcConfig.Param1[index];
            funcData.param2 = funcConfig.Param2[index];
            funcData.param3 = funcConfig.Param3[index];
            funcData.param4 = funcConfig.Param4[index];
            funcData.param5 = funcConfig.Param5[index];

            // Ids of 0 or below are skipped silently, while ids past the table are logged. For
            // example, with four handlers, id 4 is logged and id -1 is not.
            if (0 >= funcData.func_id || funcData.func_id >= FuncExec.Length)
            {
                if (funcData.func_id >= FuncExec.Length)
                {
                    Debug.LogError("funcId:" + funcData.func_id + "不存在");
                }
                continue;
            }
            FuncExec[funcData.func_id](Target, funcData, context);
        }
    }
    #endregion

    #region 具体逻辑处理实现
    private static void HANDLE_FUNC_EXEC_NONE(HandleTarget Target, FuncData Func, LimitFuncContext context)
    {
    }

    /// <summary>
    /// 修改血量：param1 固定值，param2 最大生命的万分比
    /// </summary>
    private static void HANDLE_FUNC_HP(HandleTarget Target, FuncData Func, LimitFuncContext context)
    {
        List<Unit> targets = Target.GetTarget((EFuncTarget)Func.target);
        for (int i = 0; i < targets.Count; i++)
        {
            Unit unit = targets[i];
            if (unit == null || unit.isDeath())
            {
                continue;
            }
            // The change is param1 plus MaxHP times param2 times PCT_CHANGE_1, with the fraction
            // cut off. The operator then combines it with the current HP.
            Int64 iChange = Func.param1 + (Int64)(unit.MaxHP * Func.param2 * GlobalVariable.PCT_CHANGE_1);
            Int64 iHP = unit.HP;
            LFCommonFunc.FuncOperatorValue((EFuncOperator)Func.op, ref iHP, iChange);
            // The result is clamped to the range 0 to MaxHP. For example, with MaxHP 1000, a
            // result of 1200 becomes 1000 and a result of -50 becomes 0.
            if (iHP < 0)
            {
                iHP = 0;
            }
            if (iHP > unit.MaxHP)
            {
                iHP = unit.MaxHP;
            }
            unit.HP = (int)iHP;
            // When MaxHP is 0 the bar shows 0, so there is no division by zero.
            unit.SetBloodBar(unit.MaxHP > 0 ? (float)unit.HP / (float)unit.MaxHP : 0);
        }
    }

    /// <summary>
    /// 添加buff：param1 buffid
    /// </summary>
    private static void HANDLE_FUNC_AddBuff(HandleTarget Target, FuncData Func, LimitFuncContext context)
    {
        List<Unit> users = Target.GetTarget(EFuncTarget.EFT_User);
        // The first user unit, or null when there is none, is passed on as the buff's source.
        Unit user = users.Count > 0 ? users[0] : null;
        List<Unit> targets = Target.GetTarget((EFuncTarget)Func.target);
        for (int i = 0; i < targets.Count; i++)
        {
            // Dead or null targets get no buff. Removal below skips only null targets, so dead
            // units can still lose buffs.
            if (targets[i] == null || targets[i].isDeath())
            {
                continue;
            }
            targets[i].buffManager.AddBuff(Func.param1, user);
        }
    }

    /// <summary>
    /// 移除buff：param1 buffid
    /// </summary>
    private static void HANDLE_FUNC_RemoveBuff(HandleTarget Target, FuncData Func, LimitFuncContext context)
    {
        List<Unit> targets = Target.GetTarget((EFuncTarget)Func.target);
        for (int i = 0; i < targets.Count; i++)
        {
            if (targets[i] == null)
            {
                continue;
            }
            targets[i].buffManager.RemoveBuff(Func.param1);
        }
    }
    #endregion
}
