/*
 * Holds a parsed target: a numeric target type plus an ordered list of integer values read back by
 * position.
 */
using System;
using System.Collections.Generic;

public class TargetParseData
{
    public TargetParseData()
    {
    }

    private Int32 targetType;
    public Int32 TargetType
    {
        get { return targetType; }
        set { targetType = value; }
    }

    List<Int32> _ValueList = new List<Int32>();
    public void AddValue(Int32 iValue)
    {     
        _ValueList.Add(iValue);
    }

    /// <summary>
    /// Like LimitParseData.GetValue, returns 0 for any index outside the list instead of throwing.
    /// </summary>
    public Int32 GetValue(Int32 iIndex)
    {
        if (0 > iIndex || iIndex >= _ValueList.Count)
        {
            // error
            return 0;
        }

        return _ValueList[iIndex];
    }
    
}
