/// <summary>
/// Cast target kinds: none, self, one enemy, one friend, or a point.
/// </summary>
public enum ECastTargetType
{
    ECTT_Null,
    ECTT_Self,
    ECTT_SingleEnemy,
    ECTT_SingleFriend,
    ECTT_Point,
};
