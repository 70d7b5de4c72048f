/// <summary>
/// Numbering starts at 1, so default(EAchieveType) is 0 and matches no achievement kind.
/// </summary>
public enum EAchieveType
{
    EAType_Map = 1,                      //冒险成就
    EAType_Star = 2,                     //星级成就
    EAType_Level = 3,                    //等级成就
    EAType_Hero = 4,                     //英雄成就
    EAType_ExclusiveWeapon = 5,          //专属武器成就
    EAType_Friend = 6,                   //好友成就 
    EAType_GiveEnergy = 7,               //赠送体力成就
    EAType_PassBossScene = 8,            //Boss成就
    EAType_AreanRank = 9,                //竞技场排名
    EAType_VipLevel = 10,                //Vip
    EAType_LoginDays = 11,               //登录天数
    EAType_SharedIntelligence = 12,      //学会技能
    EAType_Profession = 13,              //转职
    EAType_Mine = 14,                    //矿山占领
    EAType_TowerFloor = 15,              //爬塔
    EAType_AdventurePass = 16,           //探险通关
    EAType_AdventureLevelUp = 17,        //探险升级
    EAType_AdventureLevelFull = 18,      //探险满级
    EAType_HeroGroupAdd = 19,            //出战英雄
    EAType_HeroGroupLevelUp = 20,        //提升英雄等级
};
