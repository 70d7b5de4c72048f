/// <summary>
/// Shop kinds, opening and reset rules, and card kinds; every enum here starts at 0 except
/// EShopCardType, which starts at 1.
/// </summary>
public enum EShopType
{
    EShop_None = 0,
    EShop_Common,
    EShop_Arena,
    EShop_Gold,
    EShop_Mystery,
    EShop_Tower,
    EShop_Gather,
    EShop_Guild,
    EShop_Adventure,
    EShop_Max,
}

public enum EShopOpenType
{
    EShopOpen_None = 0,
    EShopOpen_Level,
    EShopOpen_Guild,
}

public enum EShopItemOpenType
{
    EShopItemOpen_None = 0,
    EShopItemOpen_Guild,
    EShopItemOpen_ArenaHighest,
    EShopItemOpen_Vip,
    EShopItemOpen_TowerStar,
    EShopItemOpen_GatherLevel,
    EShopItemOpen_AdventureLevel,
}

public enum EShopItemResetType
{
    EShopItemReset_DayReset = 0,
    EShopItemReset_NotReset,
}

public enum EShopCardType
{
    /// <summary>
    /// Starting at 1 leaves 0 unnamed, so default(EShopCardType) matches no card kind.
    /// </summary>
    EShopCard_Normal = 1,
    EShopCard_Elite,
    EShopCard_Advance,
    EShopCard_EquipNormal,
    EShopCard_EquipAdvance,
    EShopCard_PickupCard,
}
