/// <summary>
/// 常量表中按 id 读取的行（id 与 EConstType 的下标相同）
/// </summary>
public enum EConstDefineID
{
    EConstDefineProfessionID = 69,  //各职业的职业技能概率（EConstType.EprofessionTalentRate）
}
