/// <summary>
/// Battle control setting. Auto is zero and the default, and Assist is 1.
/// </summary>
public enum EBattleControl
{
    BattleControl_Auto,
    BattleControl_Assist,
};
