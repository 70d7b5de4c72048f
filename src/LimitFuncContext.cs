/*
 * A keyed bag of extra values needed to apply a condition: callers get one from Create, store
 * values under a ContextKey, and read them back as object, casting to whatever type they stored.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 조건의 적용에 필요한 부가정보를 갖고 있다.
/// </summary>
public class LimitFuncContext
{   
    public enum ContextKey
    {
        Skill,
        IntParam,
    };

    readonly Dictionary<ContextKey, System.Object> DIC = new Dictionary<ContextKey, System.Object>();
    
    LimitFuncContext()
    {
    }
    
    public static LimitFuncContext Create()
    {
        return new LimitFuncContext();
    }

    /// <summary>
    /// Inserts or replaces, so putting the same key twice keeps the last value.
    /// </summary>
    public void Put(ContextKey key, System.Object value)
    {
        if (!DIC.ContainsKey(key))
        {
            DIC.Add(key, value);
        }
        else
        {
            DIC[key] = value;
        }
    }

    /// <summary>
    /// Returns null for a key never put, the same as for a key put with null.
    /// </summary>
    public System.Object Get(ContextKey key)
    {
        if (DIC.ContainsKey(key))
        {
            return DIC[key];
        }

        return null;
    }
}
