/// <summary>
/// Health bar styles for enemies, boss enemies, friends and the controlled hero.
/// </summary>
public enum EBloodBarType
{
    Enemy,
    EnemyBoss,
    Friend,
	ControlHero,
};
