/// <summary>
/// None is 0, so each condition's number matches its trailing comment, from 1 for Scene to 17 for
/// TechMake.
/// </summary>
public enum EDailyQuestConditionType
{
	EDailyQuestCondition_None = 0,
	EDailyQuestCondition_Scene,			// 1 场景探险过关
	EDailyQuestCondition_Boss,			// 2 Boss击杀
	EDailyQuestCondition_ShopItemBuy,	// 3 商店消费
	EDailyQuestCondition_HeroBuy,		// 4 招募武将
	EDailyQuestCondition_HeroLevelUp,	// 5 武将升级
	EDailyQuestCondition_StaminaGiven,	// 6 赠送体力
	EDailyQuestCondition_WeaponEnhance,	// 7 武器强化
	EDailyQuestCondition_WeaponChange,	// 8 武器转化
	EDailyQuestCondition_Arena,			// 9 竞技场
	EDailyQuestCondition_Card,			//10 卡牌通行证
	EDailyQuestCondition_Profession,	//11 职业修炼
	EDailyQuestCondition_Mine,			//12 金砖开采
	EDailyQuestCondition_TechCompound,			//13 技术合成
	EDailyQuestCondition_PlayTower,			//14  天道无术
	EDailyQuestCondition_Adventure,      //15 冒险
    EDailyQuestCondition_OnLine,     //16 上线时间
    /// <summary>
    /// New conditions go after this one so the numbers in the comments stay true.
    /// </summary>
    EDailyQuestCondition_TechMake, //17 技术研发
}
