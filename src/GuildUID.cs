/// <summary>
/// 工会战场景中固定单位的唯一ID（队伍格子占用 30 以下的ID）
/// </summary>
public enum GuildUID
{
    Mine = 30,  //金矿
}
