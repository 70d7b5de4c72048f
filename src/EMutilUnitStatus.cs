/// <summary>
/// Lists five unit states with explicit codes 0 through 4.
/// </summary>
public enum EMutilUnitStatus
{
    EMutil_Normal=0,
    EMutil_Attack=1,
    EMutil_Defence=2,//不可被攻击
    EMutil_Dead=3,
    EMutil_Mine=4,

}
