/// <summary>
/// Item enums: a top-level type, per-type subtypes, source bit flags, loot modes and mine kinds.
/// EItemSource gives each source its own bit so several fit in one int; the other enums are plain
/// sequential codes, and those ending in a Max member have Max equal to the number of members
/// before it.
/// </summary>
public enum EItemType
{
	EIT_None,
	EIT_Consumable,
	EIT_Fragment,
    EIT_Misc,   
    EIT_Weapon,
    EIT_Infomation,
    EIT_Tools,
    EIT_Tech,
	/// <summary>
	/// EIT_Max is 8, one past EIT_Tech, so it counts all types including EIT_None.
	/// </summary>
	EIT_Max,
}

public enum EItemSubTypeConsumable
{
    EConsumable_Energy = 0,//回复体力
    EConsumable_Exp,//回复玩家经验
    EConsumable_HeroExp,//回复武将经验
	EConsumable_Box,	//宝箱
    EConsumable_Hp,     //回复Hp
    EConsumable_Fatigue,//体力上限
    EConsumable_Buff,//体力值
	EConsumable_Max,
}

public enum EItemSubTypeMisc
{
    EMisc_None = 0,
    EMisc_WeaponEnhance,// 武器部件升级道具
	EMisc_WeaponReset,  // 武器化件道具
    EMisc_Iron,         // 铁矿石
    EMisc_HeroTalent,   // 重置天赋石
    EMisc_Exclusive,    // 武器解锁
    EMisc_HeroAwake,    // 武将觉醒道具
    EMisc_Certificate,  // 证书（进击证书）
    EMisc_SecretBook,   // 秘籍（武将三级养成）
	EMisc_Code,         // 二维码活动道具
    EMisc_Material,     // 觉醒材料
    EMisc_Puppet,       // 毛绒玩具
    EMisc_Hide,         // 深度隐藏
    EMisc_Strength,     // 傲力经验书
    EMisc_Quick,        // 傲速经验书
    EMisc_Badge,        // 武将徽章
    EMisc_TalentStone,  // 转身石
    EMisc_Armory,       //武备
}

public enum EItemSubTypeFragment
{
    EFragment_Hero = 0,
    EFragment_Equip,
    EFragment_Info,//cha看情报碎片
    EFragment_Quest,
    EFragment_WeaponBase,       //武器部件碎片
    EFragment_Max,
}
public enum EItemSubTypeWeapon
{
    EWeapon_None = 0,
    EWeapon_ShortSword,
    EWeapon_LongSword,
    EWeapon_Handgun,
    EWeapon_SubmachineGun,
    EWeapon_EngineeringManual,
    EWeapon_EnergyBlock,
    EWeapon_NinjaThrow,
    EWeapon_NinjaSword,
    EWeapon_TwoHanded,
    EWeapon_SingleHand,

}

public enum EItemSubTypeInfomation
{
    /// <summary>
    /// Values are explicit here, and EInfomation_Max, following QuestShare at 4, comes out as 5.
    /// </summary>
    EInfomation_None=0,
    EInfomation_Hero=1,
    EInfomation_Boss=2,
    EInfomation_QuestSingle = 3,
    EInfomation_QuestShare = 4,
    EInfomation_Max,
}

public enum EItemSource
{
	/// <summary>
	/// Each source is a distinct power of two, so sources combine with | and are tested with &amp;;
	/// for example SceneLoot | NinjaPlay is 1 + 16 = 17, and without a Flags attribute such a mix
	/// prints as the number.
	/// </summary>
	EISource_SceneLoot = 1 << 0,                //探险场景采集获得   
	EISource_GunPlay = 1 << 1,		// PVE场景 枪神
	EISource_MachinePlay = 1 << 2,	// PVE场景 机械
	EISource_MusclePlay = 1 << 3,	// PVE场景 武僧
	EISource_NinjaPlay = 1 << 4,	// PVE场景 忍者
	EISource_ThiefPlay = 1 << 5,	// PVE场景 盗贼	
	EISource_OpenBoss = 1 << 6,		// 开盟友
	EISource_BossPlay = 1 << 7,		// 世界BOSS
    EISource_Intelligence = 1 << 8,     // 情报场景
	EISource_NormalShop = 1 << 9,		// 神秘商店
	EISource_ArenaShop = 1 << 10,		// 竞技场商店
	EISource_TowerShop = 1 << 11,		//天道无术商店
	EISource_TowerBox = 1 << 12,		// 天道无术宝箱
	EISource_CollectionShop = 1 << 13,	// 收藏家商店
	EISource_CollectionBox = 1 << 14,	// 收藏家开的宝箱
	EISource_CardShop = 1 << 15,		// 尊享通行证购买
    EISource_Active = 1 << 16,		// 参加活动获得
    EISource_MysteryShop = 1 << 17,		// 神秘商店出售
    /// <summary>
    /// DuihuanShop is bit 20 though declared before AllScene at bit 18 and GuildShop at bit 19; the
    /// shifts, not the declaration order, set each value.
    /// </summary>
    EISource_DuihuanShop = 1 << 20,         // 兑换商店出售
	EISource_AllScene = 1 << 18,
    EISource_GuildShop = 1<<19,     //工会商店出售
}

public enum ELootType
{
    ELoot_None = 0,
    ELoot_Rate,
    ELoot_All,
    ELoot_Select,
    ELoot_PartRate,
    ELoot_PseudoRate,
}

public enum ETypeMine
{
    ETMine_None = 0,
    ETMine_Stone,
    ETMine_Food,
    ETMine_Max,
}
