/// <summary>
/// 子弹移动类型
/// </summary>
public enum EBulletMoveType
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no move type.
    /// </summary>
    EBulletMove_Line = 1,       //线性
    EBulletMove_Parabola = 2,   //抛物线
};
