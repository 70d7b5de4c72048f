using UnityEngine;

/// <summary>
/// 整个场景中物件类型定义。
/// </summary>
public enum EUnitType
{
    /// <summary>
    /// Hero is 0; values follow order and Max is the count.
    /// </summary>
    Hero,
	Monster,
	patrolMonster,
	Virtual,
	Player,
	Npc,
	NpcPath, //寻路npc
	SaveUnit,
	Box,
    Bomb,// 炸弹
    Terrorists, // 恐怖分子
    Thief,//搬运小偷
    Machine,  //保安机器人
    LandMine,  //触发式地雷
    Mine,  //金砖矿
    Car,  //车
    GoldMonster, //金砖怪
    OpenMonster, //召唤怪
    PayConfig,  //充值配置表
    CrowdHero,  //群体英雄
    Max,
}

public enum EFactionType
{
	/// <summary>
	/// Faction_null is 0, the default for units without a faction.
	/// </summary>
	Faction_null,//非阵营类单位
	Faction_hero,//
	Faction_enemy,//
	Faction_machine,//机械
	EFactionType_UnAttackable,//不可攻击
}

public enum EDamageType
{
	/// <summary>
	/// Normal is 0, Miss 1, Crit 2.
	/// </summary>
	Normal,	
	Miss,
	Crit,
	ETDType_Skill,
}

public enum ETargetType
{
	
	Friend,  //友方
	Enemy, //敌方

} ;

///可侦测targer
public enum ESkillTargetType
{
	 /// <summary>
	 /// Starts at 1: friend 1, enemy 2, self 3.
	 /// </summary>
	 ESkillTargetType_friend=1,
    ESkillTargetType_enemy = 2,
    ESkillTargetType_self=3,
}
