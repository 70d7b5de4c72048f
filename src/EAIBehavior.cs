/// <summary>
/// AI behaviour states with explicit values 0 to 18. Null is zero, so a field left at its default
/// reads as no behaviour.
/// </summary>
public enum EAIBehavior
{
    Null = 0,
    Idle = 1,
    Think = 2,
    Move = 3,
    contralMove = 4,
    EasyJoyMove = 5,
    FormationMove = 6,
    Attack = 7,
    Attacked = 8,
    Abnormal = 9,
    Die = 10,
    Disappear = 11,
    Born = 12,
    Fly = 13,
    MustMove = 14,
    QTEUP = 15,
    QTEDOWN = 16,
    QTEOK = 17,
    DoorOpen = 18
}
