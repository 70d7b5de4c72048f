/// <summary>
/// Unit attribute identifiers. EAID_Null is zero and the default. Stats run from 1 to 21,
/// EAID_Separator takes 22 right after the last of them, and EAID_HP stands apart at 100.
/// </summary>
public enum EAttID
{
    EAID_Null = 0,
    EAID_MaxHP = 1,
    EAID_Attack = 2,
    EAID_Defense = 3,
    EAID_Hit = 4,
    EAID_Dodge = 5,
    EAID_Crit = 6,
    EAID_CritResis = 7,
    EAID_DamagePlus = 8,
    EAID_DamageMinus = 9,
    EAID_MoveSpeed = 10,
    EAID_CritRate = 11,
    EAID_ExAttackThief = 12,
    EAID_ExAttackGunner = 13,
    EAID_ExAttackMachine = 14,
    EAID_ExAttackNinja = 15,
    EAID_ExAttackMuscle = 16,
    EAID_ExAttackActor = 17,
    EAID_ExAttackPharmacist = 18,
    EAID_ExAttackFighter = 19,
    EAID_StealHp = 20,
    EAID_ProfessionSkillPCT = 21,

    EAID_Separator = 22,
    EAID_HP = 100,
}
