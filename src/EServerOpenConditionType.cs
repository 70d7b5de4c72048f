/// <summary>
/// Numbers server-open condition kinds explicitly from 1 to 18 with no member at 10, so casting 0
/// or 10 gives an unnamed enum value.
/// </summary>
public enum EServerOpenConditionType
{
    ESOCType_TotalPay = 1,
    ESOCType_PassScene = 2,
    ESOCType_EnhanceWeapon = 3,
    ESOCType_TeamLevel = 4,
    ESOCType_ChangeWeapon = 5,
    ESOCType_Friend = 6,
    ESOCType_GiveEnergy = 7,
    ESOCType_Mine = 8,
    ESOCType_PassIntelligence = 9,
    ESOCType_SharedIntelligence = 11,
    ESOCType_HeroStarUp = 12,
    ESOCType_BadgeUp = 13,
    ESOCType_HeroCombatValue = 14,
    ESOCType_AraneHighest = 15,
    ESOCType_Boss = 16,
    ESOCType_MakeTech = 17,
    ESOCType_TowerStar = 18,
}
