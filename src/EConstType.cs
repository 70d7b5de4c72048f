using UnityEngine;

/// <summary>
/// Each member is an index into the constant table, starting at 0; its position alone sets that
/// index.
/// </summary>
public enum EConstType
{
    EMaxNameLength = 0,	//名称最大长度
    EStaminaRecoverSecond,		//体力恢复时间(小时)
    EMaxPlayerLevel,			//玩家最高等级
    
    EArenaOpenLevel,		// 竞技场开放等级
    
    EHeroExpItem,				//武将经验药水物品ID
	EHeroMaxStat,				//武将上限
	EWeaponAttNum,				//武器经验基准
	EExclusiveWeaponAttNum,		//其他经验基准
	EPurpleWeaponChangeRate,	//紫色武器转化率
	EOrangeWeaponChangeRate,		//橙色武器转化率
	EExclusiveWeaponChangeRate,		//专属武器转化率
	ERedWeaponChangeRate,		//红色武器转化率
	EFirstExclusiveWeaponID,		//首次专属武器ID
	/// <summary>
	/// Placeholder kept only to hold its slot; removing it shifts every later index down by one.
	/// </summary>
	EConstUndefine1,			//占位
	EWeaponBreakIron,			//武器突破消耗铁矿
	EConstUndefine2,			//占位
	EHeroTalentResetDiamondCost,//重置专属武器需要的钻石
	EExclusiveWeaponIronCost,	//unlock需要的铁矿
	EExclusiveWeaponMoneyCost,	//unlock需要的金币
	EAwakeOpenLevel,			//武将觉醒开启等级
	EAwakeItemID,				//武将觉醒消耗道具ID
	/// <summary>
	/// Per its note, the n-th conversion costs entry 0+n, and the other two pieces use n = count -
	/// 1.
	/// </summary>
	EWeaponChangeCost,			// 第0+n次化件消耗,n=计数,其他两件n=计数-1
	EWeaponBreakReturn,			//退件1钻石石头返还

	EHeroStartFactor,           //武将星级系数
	EHeroQualityFactor,         //武将品质系数
	EHeroAttributeScale,        //武将属性加成系数
	EHeroFactorScale,           // 武将系数成长
	EHeroEnhanceScale,          //武将强化加成系数。
	EHeroDamageReduction,       //伤害减免系数，力量防御系数。
	
    //竞技场
	EArenaCount,					//每天挑战次数
	EArenaTimeout,					//一场战斗限时（秒）
	EArenaReward,					//每天胜利 获得的金币
	EArenaRobotID,					//机器人池ID
	EArenaFactor,					//机器人属性系数
	EArenaHighestRankReward,		// 竞技场最高排名奖励武将
    EArenaCombatReward,             //战报中消息提示阈值

    //社交
    EFriendOpenLevel,   // 好友开放等级
    EFriendMaxCount,    // 好友数量上限
    EFriendMaxApply,    // 好友申请数量上限
    EFriendMaxBlack,    // 黑名单数量上限
    EFriendPowerSend,   // 送赠送好友体力
    EFriendPowerRecv,   // 可接受体力上限
    EFriendPowerAdd,    // 可领取体力

    //聊天（奇特需求，只保留界面，不保留系统）
    EChatOpenLevel, //聊天开放等级

    //工会
    EGuildOpenLevel,    //工会开放等级
    EGuildCreateCost,   // 创建工会费用
    EGuildChangeNameCost, // 工会改名修改

    //Boss
    EBossKeyRecoverSecond,      //BossKey恢复时间
    EBossOpenLevel,             //BOSS开放等级
    EFirstHeroId,               // 第一个武将ID
	EInfosOpenLevel,			//情报开放等级
    EChangeNameCost,            //修改名称费用

    ECombatValuePara,           // 战力计算参数
	EWeaponEnhanceItem,			//武器部件强化道具ID
    EFirstBossLootID,			//第一次BOSS掉落表ID
	EBuyCardCost,				// 抽卡购买消耗
    EIntelReplaceCost,			// 刷新情报消耗

	EStudyIntel2Gold,			//研究情报获得金币
    EStudyIntelRate,			//研究情报的比例
    ESceneFarmOpenLevel,		//场景采集开放等级
	EBornDiamond,               // 初始钻石
	EEliteOpenID,               // 精英难度开放的BossshopID  
	EMutilPve,                  //  多人pve开放等级

    EMutilPveTimeout,           // 多人pve 时限
    EMutilPveEnmity,            // 单次仇恨值
    EProfessionSkill,           // 职业职业技cd

    EStealPlayTime,             // 窃贼场景时间
    EprofessionAbility,            // 武艺开放等级
    EprofessionTech,               // 机械技开发等级

    EprofessionTalentRate,          //天赋概率
    EMusclePlayTime,                //武僧场景时间

    EBossCarRate,//世界BOSS挂机概率

    EFirstPayGift,  // 首充大礼
    ECharge,        // 比例

    EMysteryShopMaxCount,  // 神秘商店一天被打开的最大次数

    EBuyFoundCost,          // 购买金圆基金的价格

    ESigninOpenLevel,       // 签到开启的等级
    EDailyQuestOpenLevel,   // 日常任务开放等级


    EWeaponChangeMinMaxRate,            //武器转化保底机制
    EHandbookOpenLevel,     // 图鉴开放等级

    EWeaponGatherExp,       //武器图鉴的分解比例
    EHeroGatherExp,     //武将图鉴的分解比例
    EHeroFurtherExp,    //武将转身的分解比例
    ETower,        // 天道无术每日增加的次数

    EWeaponGatherMoney, //图鉴武器分解的技术点
    EHeroGatherMoney,   //武将图鉴分解的技术点
    EHeroFurtherMoney,  //武将转身分解的技术点

    EPayCardGatherExp,  //卡牌通行证武器分解经验比例
    EPayCardGatherMoney,    //卡牌通行证武器分解技术比例

    EMutilPveKill,          //多人pve击杀武将掉落的物品
    EMutilPveRob,       //多人pve掠夺武将掉落的物品

    EOnlineGiftLevel,   //上线豪礼开放等级

    EWeaponScore,   //武器分数



    EShurikenNum, // 武僧成名技  增加投掷忍器次数

    ESceneFirstSteal,   //第一次窃取在剧情场景
    
	EActivity,          //活动开放等级
	EClub,              //武将社开放等级
	EIntelGatherExp,           //情报回收武将经验

    EIntelGatherMoney,      //情报回收武器技术点
	EWeaponFurtherQuality,	//武器进阶品质

    EWeaponRecastCost, //武器化件
    EOneKeyItemEnhance,    // 一键强化开放的等级
    EOneKeyItemBreak,    // 一键突破开放的等级
	
	EArenaFarm,     //兽潮重置一天次数
    EAchieveOneKey,     // 成就一键领取开放等级
	///////半头占位
	EMissBossSkillCD,       //墨菲BOSS技能CD
    
	
	EHeroGroup,     //三蛋武将组

	
	EAdventure,         //机关任务
	///第2部分
	EGuildCombatTimestamp,  //时间节点
	EGuildPkTimestamp,      ///PK模块时间节点
	EGuildCombatHp,       //工会战机器剩余血量保护
	EGuildHandleTime,       //工会战操作时间CD
	EGuildCombatReward,     //工会战跑路奖励
	EGuildCombatSafePoint,  //进入保护状态
	EGuildCombatFightPoint,     //进入战斗状态
	EGuildCombatPkPoint,        //进入玩家PK状态
	EGuildCombatRate,       //工会战buff加成
    EGuildCombatRankReward, //工会战排名奖励
	EGuildCombatMessageTime,    //工会战跑马灯提示时间
	EGuildCombatContinueKill,       ///工会战连续击杀奖励
	//第3部分
	EDamageMinusPara,//边界值	
	EAdventureNextCount, //冒险刷新次数
    EWeaponCardLevel,//武器卡等级
    EWeaponChangeCondition,//到第几关后进行化件判定逻辑

    /// <summary>
    /// Count of constants; must stay last.
    /// </summary>
    EConstMax
};
