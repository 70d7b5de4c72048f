/// <summary>
/// 工会战队伍编号
/// </summary>
public enum EGuildTeamNUMber
{
    eTeamNumber_First = 1,  //一队
    eTeamNumber_Second = 2, //二队
}
