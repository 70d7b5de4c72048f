/*
 * Profession, tech color and ability-unlock condition codes, each starting with a None member at
 * 0; EPro_Max is 9, one past EPro_Fighter.
 */
using UnityEngine;

public enum EProfession
{
    EPro_None = 0,
    /// <summary>
    /// Thief through Muscle carry codes 1 to 5, the same numbers ESceneSubTypeProfess gives Steal,
    /// Gunner, Machine, Ninja and Muscle.
    /// </summary>
    EPro_Thief,
    EPro_Gunner,
    EPro_Machine,
    EPro_Ninja,
    EPro_Muscle,
    EPro_Actor,
    EPro_Pharmacist,
    EPro_Fighter,
   
    EPro_Max
}

public enum EProfessionTechColorType
{
    EProfessionTech_None = 0,
    EProfessionTech_Green,
    EProfessionTech_Blue,
    EProfessionTech_Purple,
    EProfessionTech_Orange,
    EProfessionTech_Red,
    EProfessionTech_Silvery,
    EProfessionTech_Golden,
    EProfessionTech_Brown,
    EProfessionTech_Seven,
}

//专武能力解锁的条件
public enum EProfessionAbilityConditionType
{
    EProfessionAbilityCondition_None = 0,
    EProfessionAbilityCondition_HeroNum,
    EProfessionAbilityCondition_HeroEnhance,
}
