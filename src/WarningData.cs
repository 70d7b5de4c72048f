using UnityEngine;


/// <summary>
/// 警告区，如为扇形时 value1 = 半径，value2 = 夹角（默认0，不启用，若非零则为360度）
///            如为矩形时 value1 = 长度 value2 = 宽度
/// </summary>
public class WarningData
{
    /// <summary>
    /// Decides how value1 and value2 are read, so check it before using them.
    /// </summary>
    public ESkillRangeType type;
    public float value1;
    public float value2;
    public Vector3 pos;
    public Vector3 rotation;
}
