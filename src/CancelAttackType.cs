/// <summary>
/// Reasons an attack in progress is cancelled: Move, Vertigo, Silent or Sheep, numbered 0 to 3.
/// </summary>
public enum CancelAttackType
{
    Move,
    Vertigo,
    Silent,
    Sheep
}
