/*
 * Plain data holders: a parse result pairs a list of typed counts with a list of item id and count
 * pairs.
 */
using System;
using System.Collections.Generic;


public class FuncParseNumData
{
    public EFuncParseNumType _eNumType;
    public Int32 _iCount;
};

public class FuncParseItemData
{
    public Int32 _iItemId;
    public Int32 _iCount;
};

public class FuncParseData
{
    public List<FuncParseNumData> _NumData;
    public List<FuncParseItemData> _ItemData;
};
