using UnityEngine;

/// <summary>
/// 工会模块data 枚举
/// </summary>
public enum EGuildCombatStatus
{
    /// <summary>
    /// Values are explicit, so members can be moved without renumbering.
    /// </summary>
    EGuildCombat_Normal=0,//当前位置自由状态
    EGuildCombat_Attack = 1,//当前位置为攻击方
    EGuildCombat_Defence = 2,//防守方
    EGuildCombat_PK = 3,//PK值状态
    EGuildCombat_Dead = 4,//死亡状态
    EGuildCombat_OpConnon = 5,//轰炸机操作状态
    EGuildCombat_OpJammer = 6,//干扰器操作状态
    EGuildCombat_OpSpaceTime = 7,//时空仪操作状
    EGuildCombat_FightJammer = 8,//受到干扰器影响
    EGuildCombat_FightSpaceTime = 9,//受到时空仪影响
    EGuildCombat_FightCover = 10,//受到伪装器影响
    EGuildCombat_Dizzy=11,//受到眩晕影响
    Operation = 12,//操作中
    Drum = 13,//敲鼓
    Bell = 14,//敲钟
    Battery = 15,//炮台
    IndependentGate = 16,//独立门
    QiangDuo = 17,//抢夺
    InBattery = 18,//在炮台中
    Relive = 19,//复活
}
/// <summary>
/// 工会战格子操作类型
/// </summary>
public enum EGuildHandleType
{
    EGuildHandle_None=0,//未知操作
    EGuildHandle_Handle = 1,//探索操作
    EGuildHandle_Fight = 2,//战斗操作
}

public enum EGuildMachineType
{
    /// <summary>
    /// Machine numbers match the OpConnon/OpJammer/OpSpaceTime statuses in order: 1 to 5, 2 to 6, 3
    /// to 7.
    /// </summary>
    EGuildMachine_None = 0,//普通
    EGuildMachine_Connon = 1,//轰炸机
    EGuildMachine_Jammer = 2,//干扰器
    EGuildMachine_SpaceTime = 3,//时空仪
    EGuildMachine_Cover = 4,//伪装器
}

/// <summary>
/// 工会场景ID，读表
/// </summary>
public enum GuildSceneUid
{
    /// <summary>
    /// Values 0 to 3 mark where index ranges begin in the table; per its note, TimeDevice ends at
    /// 4.
    /// </summary>
    NPC=0,//npc移动index
    Defend=1,//防守点位index开始
    Disturb=2,//干扰点位开始
    TimeDevice=3,//时空装置结束4

    /// <summary>
    /// Pao and Boss jump to 30 and 31, leaving 4 to 29 free for the ranges above.
    /// </summary>
    Pao=30,
    Boss=31,
}

public enum GuildWayPointType
{
    Born = 0,
    BattlePos = 1,
}
