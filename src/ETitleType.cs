using UnityEngine;

/// <summary>
/// 称谓头衔系统定义
/// </summary>
public enum ETitleType
{
    /// <summary>
    /// Starts at 1, so AreanRankOne is 12.
    /// </summary>
    ETitle_Battle = 1, // 战力
    ETitle_Level,      // 等级
    ETitle_HeroLevel,  // 武将将等级
    ETitle_Map,        // 占领探险象地图
    ETitle_AreanRank,  // 竞技场排名，至于是进入前多少名，需要在Excel表中配置
    ETitle_Pvp,        // Pvp，靠在程序中读取玩家得到Pvp的得分
    ETitle_Boss,       // 世界Boss击杀值
    ETitle_Friend,     // 好友数量
    ETitle_GatherLevel, //图鉴等级
    ETitle_TowerFloor, // 爬塔楼层
    ETitle_AllProfessHero, // 等级10的五个职业 
    ETitle_AreanRankOne, // 竞技场第一名称谓头衔
}
