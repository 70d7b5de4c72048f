/// <summary>
/// 英雄属性成长类型，值即 HeroConfig.Att_value 的下标（与 EAttID 相同）
/// </summary>
public enum EHeroAttType
{
    /// <summary>
    /// Values start at 1, so no member maps to index 0 of Att_value.
    /// </summary>
    AttributeGrow_MaxHP = 1,        //生命
    AttributeGrow_Attack = 2,       //攻击
    AttributeGrow_Defence = 3,      //防御
    AttributeGrow_Hit = 4,          //命中
    AttributeGrow_Miss = 5,         //闪避
    AttributeGrow_Crit = 6,         //暴击
    AttributeGrow_CritResis = 7,    //抗暴
    AttributeGrow_DamagePlus = 8,   //穿透
    AttributeGrow_DamageMinus = 9,  //减免
    AttributeGrow_MoveSpeed = 10,   //移动速度
}
