/// <summary>
/// Enums for parse kinds, operators and targets, plus FuncData, a struct whose target and op are
/// plain ints rather than enum fields.
/// </summary>
public enum EFuncParseNumType
{
	DIAMOND,
	GOLD,
	PLAYER_EXP,
	HERO_EXP,
	POWER,
	ENERGY,
	FAVORABILITY,
}

public enum EFuncOperator
{
	EFO_Set = 0,
	EFO_Inc,
	EFO_Dec,
}

public enum EFuncTarget
{
	EFT_Target = 0,
	EFT_User = 1,
}

public struct FuncData
{
	public int func_id;
	public int target;
	public int op;
	public int param1;
	public int param2;
	public int param3;
	public int param4;
	public string param5;
}
