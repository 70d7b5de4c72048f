/// <summary>
/// Common is 0 and Max is 3.
/// </summary>
public enum EDifficultyType
{
	ECommon,	// 普通
	EElite,		// 精英
	EHard,		// 困难
	EDifficulty_Max,
}

/// <summary>
/// None is 0, Green 1, up to Red 5; Max is 6.
/// </summary>
public enum EQualityType
{
	EQuality_None,	//    无
	EQuality_Green,	//    绿色
	EQuality_Blue,	//    蓝色
	EQuality_Purple,	//    紫色
	EQuality_Orange,	//    橙色
	EQuality_Red,		//    红色
	EQUALITY_GOLD,	//    金色
	EQUALITY_REDGOLD,	//    红金
	EQuality_Max,
}
