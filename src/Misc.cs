/*
 * Scene enums: scene kinds, per-kind subtypes, boss difficulty grades, quick-chat kinds and
 * gender. Most count up from 0; the profession subtype sets codes out of declaration order, and
 * each Max member equals the count before it.
 */
using UnityEngine;

public enum ESceneType
{
    EScene_World,
    EScene_Arena,
    EScene_Test,
    EScene_Boss,
    EScene_InfoSingle,
    EScene_InfoMulti,
    EScene_MultiPlayer, 
    EScene_Story,
    EScene_Profession,
    EScene_ClimbTower , //爬塔场景
    EScene_Expediton , //冒险场景
    EScene_GuidBattle, //工会战
    EScene_GuidBattleBoss,//工会战副本boss
};

public enum ESceneSubTypeWorld
{
    ESceneST_Normal = 0,
    ESceneST_Defense,
    ESceneST_MoveMonster,
    ESceneST_Patrol,
    ESceneST_PlotSpecial,
};

public enum ESceneSubTypeBoss
{
    ESceneST_1 = 0,
    ESceneST_2,
    ESceneST_3,
    ESceneST_4,
    ESceneST_5,
    ESSTBoss_Max,
};

public enum ESceneBossDifficultyType
{
    ESBDT_B = 0,
    ESBDT_A,
    ESBDT_S,
    ESBDT_Max,
};

public enum ESceneSubTypeMutil
{
    ESSTMutil_None = 0,
    ESSTMutil_Hall,
    ESSTMutil_Pve,
    ESSTMutil_Pvp,
    ESSTMutil_Cross,
    ESSTMutil_Guild,
    ESSTMutil_Max,
};

public enum ESceneSubTypeProfess
{
    /// <summary>
    /// Codes are explicit: Steal 1, Gunner 2, Machine 3, Ninja 4, Muscle 5; there is no 0 member,
    /// so default(ESceneSubTypeProfess) is unnamed.
    /// </summary>
    ESceneST_Steal = 1,
    ESceneST_Machine = 3,
    ESceneST_Muscle = 5,
    ESceneST_Gunner = 2,
    ESceneST_Ninja = 4,
};

public enum EFastChatType
{
    EFastChat_None = 0,
    EFastChat_Street,
};

public enum Gender
{
    UNKNOW = 0,
    MALE,
    FEMALE,
};
