using UnityEngine;

/// <summary>
/// 飘字色彩相关定义
/// </summary>
public enum HeadTextColorType
{
    /// <summary>
    /// AddHp is 0, so IncBuff is 9.
    /// </summary>
    AddHp = 0,	//加血
    AddRage,	//加怒
    DecHp,		//减血
    DecRage,	//减怒
    Miss,		//闪
    Gun,
    Machine,
    Feibiao, 
    DeBuff,//负面debuff
    IncBuff,//正面buff
};
