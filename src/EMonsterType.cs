using UnityEngine;

/// <summary>
/// 怪物类型定义。
/// </summary>
public enum EMonsterType
{
    /// <summary>
    /// Values are implicit from 0, so new types go at the end.
    /// </summary>
    EMonster_Normal = 0,    // 普通武将
    EMonster_Boss,          // boss
    EMonster_Elite,         // 精英
    EMonster_Box,           // 宝箱
    EMonster_Terrorists,    // 恐怖分子
    EMonster_Thief,         // 搬运小偷
    EMonster_LandMine,      // 地雷
    EMonster_Machine,       // 保安机器人
    EMonster_GoldMonster,   // 金砖怪
    EMonster_TriggerLandMine, // 触发地雷
    EMonster_Car, //车
    EMonster_GunPlayJuJi,  //枪神狙击
};
