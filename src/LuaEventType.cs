/// <summary>
/// 发给脚本界面的事件ID
/// </summary>
public enum LuaEventType
{
    /// <summary>
    /// These numbers are read by the script side and must match it there. Do not renumber them.
    /// </summary>
    ELET_OpenOtherPlayerPanel = 12001,   //打开敌方玩家信息
    ELET_OpenOtherPlayer2Panel = 12002,  //打开己方玩家信息
}
