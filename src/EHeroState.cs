/// <summary>
/// 战斗界面英雄头像状态（传给 Lua BattleUI.SetHeroState）
/// </summary>
public enum EHeroState
{
    EHeroState_Normal = 0,  //正常
    EHeroState_Dead = 1,    //死亡
}
