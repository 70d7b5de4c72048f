/*
 * Holds an ordered list of integer values from a parsed inequality condition, read back by
 * position.
 */
using System;
using System.Collections.Generic;

// 부등식 조건 파싱 결과 데이터

public class LimitParseData
{
    public LimitParseData()
    {
    }

  
    List<Int32> _ValueList = new List<Int32>();
    public void AddValue(Int32 iValue)
    {     
        _ValueList.Add(iValue);
    }

    /// <summary>
    /// A negative or too-large index returns 0 instead of throwing, so a stored 0 and a missing
    /// value look the same.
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
