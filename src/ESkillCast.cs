/// <summary>
/// 技能释放类型(SkillConfig.Cast_type), 与ECastType同值
/// </summary>
public enum ESkillCast
{
    ESkillCast_Normal,
    ESkillCast_Unique,
    ESkillCast_Profession,
};
