/// <summary>
/// Base attribute kinds numbered from 1, so a zero value matches no defined member.
/// </summary>
public enum EAttrType
{
    Hp = 1,
    PhyAtk = 2,
    MgcAtk = 3,
    PhyDef = 4,
    MgcDef = 5,
};
