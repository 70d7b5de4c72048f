using System.Collections.Generic;

/// <summary>
/// FightInitializationFinishRequest 附属结构体 HeroAttribute
/// </summary>
public class HeroAttribute
{
	/// <summary>
	/// UID
	/// </summary>
	public int UID;
	
	/// <summary>
	/// BTeamLader
	/// </summary>
	public bool BTeamLader;
	
	/// <summary>
	/// HeroID
	/// </summary>
	public int HeroID;
	
	/// <summary>
	/// LeftWeapon
	/// </summary>
	public string LeftWeapon;
	
	/// <summary>
	/// RightWeapon
	/// </summary>
	public string RightWeapon;
	
	/// <summary>
	/// LeftWeaponSkillID
	/// </summary>
	public int LeftWeaponSkillID;
	
	/// <summary>
	/// RightWeaponSkillID
	/// </summary>
	public int RightWeaponSkillID;
	
	/// <summary>
	/// EAID_MaxHP
	/// </summary>
	public int EAID_MaxHP;
	
	/// <summary>
	/// EAID_Attack
	/// </summary>
	public int EAID_Attack;
	
	/// <summary>
	/// EAID_Defense
	/// </summary>
	public int EAID_Defense;
	
	/// <summary>
	/// EAID_Hit
	/// </summary>
	public int EAID_Hit;
	
	/// <summary>
	/// EAID_Dodge
	/// </summary>
	public int EAID_Dodge;
	
	/// <summary>
	/// EAID_Crit
	/// </summary>
	public int EAID_Crit;
	
	/// <summary>
	/// EAID_CritResis
	/// </summary>
	public int EAID_CritResis;
	
	/// <summary>
	/// EAID_DamagePlus
	/// </summary>
	public int EAID_DamagePlus;
	
	/// <summary>
	/// EAID_DamageMinus
	/// </summary>
	public int EAID_DamageMinus;
	
	/// <summary>
	/// EAID_MoveSpeed
	/// </summary>
	public int EAID_MoveSpeed;
	
	/// <summary>
	/// EAID_CritRate
	/// </summary>
	public int EAID_CritRate;
	
	/// <summary>
	/// EAID_ExAttackThief
	/// </summary>
	public int EAID_ExAttackThief;
	
	/// <summary>
	/// EAID_ExAttackGunner
	/// </summary>
	public int EAID_ExAttackGunner;
	
	/// <summary>
	/// EAID_ExAttackMachine
	/// </summary>
	public int EAID_ExAttackMachine;
	
	/// <summary>
	/// EAID_ExAttackNinja
	/// </summary>
	public int EAID_ExAttackNinja;
	
	/// <summary>
	/// EAID_ExAttackMuscle
	/// </summary>
	public int EAID_ExAttackMuscle;
	
	/// <summary>
	/// EAID_ExAttackActor
	/// </summary>
	public int EAID_ExAttackActor;
	
	/// <summary>
	/// EAID_ExAttackPharmacist
	/// </summary>
	public int EAID_ExAttackPharmacist;
	
	/// <summary>
	/// EAID_ExAttackFighter
	/// </summary>
	public int EAID_ExAttackFighter;
	
	/// <summary>
	/// EAID_StealHp
	/// </summary>
	public int EAID_StealHp;
	
	/// <summary>
	/// EAID_ProfessionSkillPCT
	/// </summary>
	public int EAID_ProfessionSkillPCT;
	/// <summary>
	/// Level
	/// </summary>
	public int Level;
	
	/// <summary>
	/// 名字
	/// </summary>
	public string Name;
	
	/// <summary>
	/// 唯一ID
	/// </summary>
	public int SID;
	
	/// <summary>
	/// HPPCt
	/// </summary>
	public int HPPCt;
	
	/// <summary>
	/// BRedName
	/// </summary>
	public bool BRedName;
	
	/// <summary>
	/// CurrentHp
	/// </summary>
	public int CurrentHp;

	/// <summary>
	///  头顶称号
	/// </summary>
	public string TitleStr = string.Empty;

	/// <summary>
	/// Starts as an empty list, not null, so readers can iterate without a check.
	/// </summary>
	public List<int> BuffList = new List<int>();

    //BOSS 的总血量
    public int BossMaxHP;

    //左右数据合并时 用于区分
    public int Serverid;
}
