/// <summary>
/// Weapon spell kinds start at 1, leaving 0 unnamed; tech change kinds count from 0 with
/// ETechChange_None.
/// </summary>
public enum EWeaponSpellType
{
	EWSType_Buff = 1,
	EWSType_Skill ,
	EWSType_Talent ,
	EWSType_Talent_Dualwielding_Talent,
	EWSType_Talent_Dualwielding_Buff,
	EWSType_WeaponLevel_Talent,
	EWSType_Attribute_extra_Add,
	EWSType_Crit_To_CritRate,
	EWSType_onebuff_twobuff,
	EWSType_JinJie,
	EWSType_Talent_buff,
}

public enum ETechChangeType
{
	ETechChange_None,
	ETechChange_Value,
	ETechChange_Fix,
}
