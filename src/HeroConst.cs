public enum EHeroHeadTextLevel
{
    /// <summary>
    /// HP is 0, so Thief is 7.
    /// </summary>
    HP = 0,		// hp
    Rage,		// rage
    Miss,		// 闪避
    XuWu,		// 蓄力
    Gun,        // 枪神
    Machine,    // 机械
    Feibiao,    // 飞镖
    Thief,      // 盗贼
}

public enum EHeroWeaponFlag
{
    /// <summary>
    /// Back is 0 and Show is 1.
    /// </summary>
    EHeroWeapon_Back,   // 武器背在背上
    EHeroWeapon_Show,   // 武器拿出来
}
