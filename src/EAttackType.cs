/// <summary>
/// Attack range category. None is 0, and Max (3) follows the last real kind.
/// </summary>
public enum EAttackType
{
    EAttackType_None,
    EAttackType_Far,        // 远程
    EAttackType_Near,       // 近战
    EAttackType_Max,
}
