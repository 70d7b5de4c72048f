/// <summary>
/// Battle modes. The first nine are numbered 0 to 8 implicitly, then ClimbTower is set to 10,
/// leaving 9 without a member.
/// </summary>
public enum EBattleModel
{
    BattleModel_Pve,
    BattleModel_PvP,
    BattleModel_PvP_R, //PVP守方
    BattleModel_Boss,
    BattleModel_InfoMulti,   //多人信息模式
    BattleModel_OpenScene_pve,
    BattleModel_OpenScene_pvp,
    BattleModel_OpenScene_boss,
    BattleModel_OpenScene_pvp_R,
    BattleModel_ClimbTower = 10, //爬塔
};
