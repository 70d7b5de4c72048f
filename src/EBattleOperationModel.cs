/// <summary>
/// Battle input schemes starting at 1, so a zero value names no scheme.
/// </summary>
public enum EBattleOperationModel
{
    EBattleOperationModel_Easyjoy = 1,
    EBattleOperationModel_Click = 2,	    
};
