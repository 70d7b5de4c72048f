/// <summary>
/// Target kinds for a buffer, from none and self to a friendly or enemy position.
/// </summary>
public enum EBufferTargetType
{
    EBTT_Null,
    EBTT_Self,
    EBTT_SingleEnemy,
    EBTT_SingleFriend,
    EBTT_Point,
	EBTT_FriendPos,   //己方某个位置
	EBTT_EnemyPos     //敌方某个位置
};
