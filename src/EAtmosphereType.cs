/// <summary>
/// Scene atmosphere themes, with explicit values from 0 to 5.
/// </summary>
public enum EAtmosphereType
{
    EAT_DarkForest = 0,
    EAT_Ice = 1,
    EAT_Sand = 2,
    EAT_Fire = 3,
    EAT_Fortress = 4,
    EAT_WhiteSand = 5,
}
