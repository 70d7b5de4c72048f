/// <summary>
/// 技能种类的定义
/// 技能容器按这个顺序播放
/// </summary>
public enum ESkillFrameType
{
	/// <summary>
	/// None is -1 so PlayParticle gets 0 and each later frame type takes the next integer;
	/// default(ESkillFrameType) is therefore PlayParticle, and inserting a member renumbers
	/// everything after it.
	/// </summary>
	None  = -1,
	PlayParticle,  //技能中会播放特效

	MoveCamera, // 摄像机移动
	PlaySound, //播放音效

	ScreenMasking,  //技能中开启一个类似队友live的遮罩
	TimeControl,//技能中控制游戏时间流速（如0.5倍速等）

	AniSpeed, //技能中改变某个动作的播放速度
	VisiablePart, //技能中控制某个进场的显隐
	TraceAttack, //技能中的追踪攻击
	LoopAni, //技能中动作循环播放
	SkillLogicState,//技能中的逻辑状态  伤害prep   
	AttackPoint, //攻击点
	Emotion,  
	Move, //缓动 
	VisibleTarget, //对象显隐
	DamageEff,
	DamageAni,
	RotaSelf,  //旋转自身
	ChangeMat, // 换材质球

	Pause, //暂停游戏

	ShakeCamera, // 镜头抖动

	ScaleSelf, // 缩放自身
	CallPet, // 召唤宠物
	LinkChain, // 牵引链子
	RandomEffect, //播放带权重的几个特效中的一个
	RandomSound, //播放带权重的几个声音中的一个

	CamareAni,//摄像机视图
	ScreenDark,//屏幕明暗


	/* 怪物技能相关 */
	Attract,             ///吸引   
	DynamicObstacle,    //动态障碍物       
	WarningArea,         ///警示区    
	WeaponTrail,//武器拖尾
	Bullet,  //子弹智能飞行轨迹
	ModelAlpha, //透明度更改
	/// <summary>
	/// Max is 33, the number of real frame types from PlayParticle to ModelAlpha.
	/// </summary>
	Max
};

public enum ESkillControlType
{
	/// <summary>
	/// ESkillControl_Atuo is 0, so an unset control type defaults to it.
	/// </summary>
	ESkillControl_Atuo = 0,
	ESkillControl_Player,
}

public enum ESkillRangeTarget
{
	ESkillRangeTarget_Self = 0,
	ESkillRangeTarget_Target,
}

public enum ESkillRangeType
{
	/// <summary>
	/// EBRT_Null is -1, which keeps Single at 0 and makes default(ESkillRangeType) equal Single
	/// rather than Null.
	/// </summary>
	EBRT_Null = -1,
	EBRT_Single,
	EBRT_Round,
	EBRT_Sector,
	EBRT_Rect,
}

public enum ESkillType
{
	/// <summary>
	/// ESkillType_Null is 0 and the rest count up by one, so ESkillType_Damage is 3 and
	/// ESkillType_Xiru is 55; only appending keeps all existing codes unchanged.
	/// </summary>
	ESkillType_Null = 0,
	ESkillType_TriggerSkill,
	ESkillType_TriggerBuff,
	ESkillType_Damage,
	ESkillType_Heal,
	ESkillType_SummonBuffer,
	ESkillType_SummonMonster,
	ESkillType_Shapeshift,
	ESkillType_NewSelf,
	ESkillType_Bullet,
	ESkillType_MoveSkill,
	ESkillType_BlinkSkill,
	ESkillType_CaptainBuff,
	ESkillType_SummonMonsterObj,
	ESkillType_ChangeSKill,
	ESkillType_ADDCriEvent,
	ESkillType_ADDBurningEvent,
	ESkillType_RandomBlink,
	ESkillType_RandomPositionMapBuff,
	ESkillType_DieEvent,
	ESkillType_Forward,
	ESkillType_ChangePosition,
	ESkillType_JueDou,
	ESkillType_DieUnitCleanCD,
	ESkillType_ProfessionAddBuff,
	ESkillType_ReviveSelf,
	ESkillType_AimState,
	ESkillType_ChangeSkillCD,
	ESkillType_TheMonkeyKing,
	ESkillType_BigFrozen,
	ESkillType_CleanFriendDeBuff,
	ESkillType_RefreshLeaderSkill,
	ESkillType_IfLeaderCDhalf,
	ESkillType_EndCleanCD,
	ESkillType_CritEventCleanCD,
	ESkillType_NiuDunXiru,
	ESkillType_HealMinHPFriend,
	ESkillType_ShapeshiftBack,
	ESkillType_EnemytoFace,
	ESkillType_CleanEnemyIncBuff,
	ESkillType_CleanSummonEnemy,
	ESkillType_MissEvent,
	ESkillType_RandomATargetBuff,
	ESkillType_Behead,
	ESkillType_DieBehead,
	ESkillType_SagaNewSelf,
	ESkillType_SummonMonsterSeekOff,
	ESkillType_RandomTarget,
	ESkillType_RefreshCDPoJia,
	ESkillType_NeedBuffEvent,
	ESkillType_KillLessHp,
	ESkillType_DecTeamSkillCD,
	ESkillType_LastLogicDamage,
	ESkillType_SummonMonsterSeekOffTowBuff,
	ESkillType_BigFrozenAOE,
	ESkillType_Xiru,
}
