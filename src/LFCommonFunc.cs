/*
 * Applies and tests table-driven operators on numbers. The FuncOperatorValue overloads change a
 * value in place by decrementing, incrementing or setting it, for Int64, Int32 and Double. The
 * LimitOperatorValue overloads compare a current value with a parameter, for Int64, Int32, float
 * and bool. Each overload repeats the same switch, so a new operator has to be added to every
 * overload of its family. An operator that matches no case leaves a changed value as it was and
 * makes a comparison yield false.
 */
using System;


/// <summary>
/// 데이터테이블에서 변경연산을 하는 Func에 대한 처리.
/// </summary>
public static class LFCommonFunc
{
    /// <summary>
    /// Changes nValue through the ref parameter and also returns the new value, so callers can use
    /// either one. For example, EFO_Dec with nValue 10 and nChange 3 leaves nValue at 7 and returns
    /// 7. An unlisted operator returns nValue unchanged.
    /// </summary>
    public static Int64 FuncOperatorValue(EFuncOperator eOpt, ref Int64 nValue, Int64 nChange)
    {
        switch (eOpt)
        {
            case EFuncOperator.EFO_Dec:
                nValue -= nChange;
                break;
            case EFuncOperator.EFO_Inc:
                nValue += nChange;
                break;
            case EFuncOperator.EFO_Set:
                nValue = nChange;
                break;
        }

        return nValue;
    }
    
    /// <summary>
    /// Int32 form of the same operation, with the same in-place update and return.
    /// </summary>
    public static Int32 FuncOperatorValue(EFuncOperator eOpt, ref Int32 nValue, Int32 nChange)
    {
        switch (eOpt)
        {
            case EFuncOperator.EFO_Dec:
                nValue -= nChange;
                break;
            case EFuncOperator.EFO_Inc:
                nValue += nChange;
                break;
            case EFuncOperator.EFO_Set:
                nValue = nChange;
                break;
        }

        return nValue;
    }

    /// <summary>
    /// Double form; EFO_Set copies dChange exactly, while Inc and Dec are subject to floating-point
    /// rounding.
    /// </summary>
    public static Double FuncOperatorValue(EFuncOperator eOpt, ref Double dValue, Double dChange)
    {
        switch (eOpt)
        {
            case EFuncOperator.EFO_Dec:
                dValue -= dChange;
                break;
            case EFuncOperator.EFO_Inc:
                dValue += dChange;
                break;
            case EFuncOperator.EFO_Set:
                dValue = dChange;
                break;
        }

        return dValue;
    }

    /// <summary>
    /// Tests nCurrValue against nParam, with nCurrValue on the left: ELO_MoreThan with 5 and 3
    /// gives true, and with 3 and 5 gives false. bCheck starts false, so an unlisted operator fails
    /// the check.
    /// </summary>
    public static Boolean LimitOperatorValue(ELimitOperator eOpt, Int64 nCurrValue, Int64 nParam)
    {
        Boolean bCheck = false;

        switch (eOpt)
        {
            case ELimitOperator.ELO_Equal:
                bCheck = (nCurrValue == nParam);
                break;
            case ELimitOperator.ELO_NotEuqal:
                bCheck = (nCurrValue != nParam);
                break;
            case ELimitOperator.ELO_MoreThan:
                bCheck = (nCurrValue > nParam);
                break;
            case ELimitOperator.ELO_LessThan:
                bCheck = (nCurrValue < nParam);
                break;
            case ELimitOperator.ELO_MoreThanEuqal:
                bCheck = (nCurrValue >= nParam);
                break;
            case ELimitOperator.ELO_LessThanEuqal:
                bCheck = (nCurrValue <= nParam);
                break;
        }

        return bCheck;
    }

    /// <summary>
    /// Int32 form of the same comparison, with the same operand order and the same false default.
    /// </summary>
    public static Boolean LimitOperatorValue(ELimitOperator eOpt, Int32 nCurrValue, Int32 nParam)
    {
        Boolean bCheck = false;

        switch (eOpt)
        {
            case ELimitOperator.ELO_Equal:
                bCheck = (nCurrValue == nParam);
                break;
            case ELimitOperator.ELO_NotEuqal:
                bCheck = (nCurrValue != nParam);
                break;
            case ELimitOperator.ELO_MoreThan:
                bCheck = (nCurrValue > nParam);
                break;
            case ELimitOperator.ELO_LessThan:
                bCheck = (nCurrValue < nParam);
                break;
            case ELimitOperator.ELO_MoreThanEuqal:
                bCheck = (nCurrValue >= nParam);
                break;
            case ELimitOperator.ELO_LessThanEuqal:
                bCheck = (nCurrValue <= nParam);
                break;
        }
        return bCheck;
    }

    /// <summary>
    /// ELO_Equal and ELO_NotEuqal compare floats exactly, so values that differ only by rounding
    /// count as different.
    /// </summary>
    public static Boolean LimitOperatorValue(ELimitOperator eOpt, float nCurrValue, float nParam)
    {
        Boolean bCheck = false;

        switch (eOpt)
        {
            case ELimitOperator.ELO_Equal:
                bCheck = (nCurrValue == nParam);
                break;
            case ELimitOperator.ELO_NotEuqal:
                bCheck = (nCurrValue != nParam);
                break;
            case ELimitOperator.ELO_MoreThan:
                bCheck = (nCurrValue > nParam);
                break;
            case ELimitOperator.ELO_LessThan:
                bCheck = (nCurrValue < nParam);
                break;
            case ELimitOperator.ELO_MoreThanEuqal:
                bCheck = (nCurrValue >= nParam);
                break;
            case ELimitOperator.ELO_LessThanEuqal:
                bCheck = (nCurrValue <= nParam);
                break;
        }
        return bCheck;
    }

    /// <summary>
    /// Only equality and inequality apply to booleans; any ordering operator leaves bCheck false,
    /// so such a check never passes.
    /// </summary>
    public static Boolean LimitOperatorValue(ELimitOperator eOpt, bool nCurrValue, bool nParam)
    {
        Boolean bCheck = false;

        switch (eOpt)
        {
            case ELimitOperator.ELO_Equal:
                bCheck = (nCurrValue == nParam);
                break;            
            case ELimitOperator.ELO_NotEuqal:
                bCheck = (nCurrValue != nParam);
                break;          
        }
        return bCheck;
    }

    public static void OperAttr(Unit target, Int32 type, SByte oper, Int32 iValue)
    {

    }
}
