public enum EBuffType
{
    /// <summary>
    /// Null is 0, so default(EBuffType) and an unset field read as no buff.
    /// </summary>
    EBuffType_Null = 0,
    EBuffType_Attribute = 1,            // 属性
    #region 控制类
    EBuffType_Frozen = 2,           //冰冻
    EBuffType_Defence_Break = 3,    //护甲破碎
    EBuffType_Dizzy = 4,            //眩晕
    EBuffType_Silent = 5,           //沉默（无法使用技能，无控阻效果）
    EBuffType_Weak = 6,             //虚弱（无法使用技能）
    EBuffType_Charm = 7,            //魅惑（丧失自主攻击能力）
    EBuffType_Standstill = 8,       //定身
    #endregion
    EBuffType_Burning = 9,      //灼烧（燃烧）
    EBuffType_Poisoning = 10,   //剧毒（中毒）

    //变模型
    EBuffType_HitME = 11,   //嘲讽

    #region 
    EBuffType_KillSelf = 12,
    EBuffType_JIHUO = 13,
    EBuffType_WUDI = 14,
    #endregion

    #region 对伤害进行数值修改Buff
    EBuffType_DamageAdd = 15,       //增加伤害
    EBuffType_DamageReduce = 16,    //减少伤害
    #endregion

    EBuffType_AttackEffect = 17,        //技能使用时，在指定对象上造成特效  伴随技能使用
	
    EBuffType_SkillCDChange = 18,       //修改技能冷却时间
	
	EBuffType_Crit = 19,                //暴击
    EBuffType_HpDamageADD = 20,         //加血时，数值进行倍数修改
	EBuffType_ReturnDamage = 21,        //反弹伤害
	EBuffType_AddAttackBurning = 22,    //攻击带灼烧

    EBuffType_DieEventSummonUnit= 23,   //死亡触发召唤一个怪出来
	EBuffType_DieEventAddFirendHP= 24,  //死亡加对方生命

    EBuffType_EventCritAddAttribute = 25,
    //死亡事件召唤一个炸弹
	   
	EBuffType_DieEventSummonBomb=26,   //死亡触发召唤一轮炸弹子弹朝四周
	//毒爆特效
	EBuffType_PoisoningEndBigEffect=27,
    //普通攻击AOE
    EBuffType_NormalSkillAOE=28,
    //随机改变BUFF时间
    EBuffType_ChangeBuffTime=29,
    //伤害转为血量
    EBuffType_DamageTOAddHp = 30,
    //模型变大变小
    EBuffType_ModelScaleChange = 31,
    //多次攻击偷一个技能冷却时间
    EBuffType_StealSkillCD = 32,
    //以下BUFF 不可叠加 。（不可并存于目标单位）同类型的只能随机一个干活，根据优先级判断
    //总是攻击最后一个敌人
    EBuffType_SeeNO = 33,

    //变红（可叠加）
    EBuffType_ChangeRed = 34,
    //不需要造成伤害的子弹类型(冰块带来伤害)
    EBuffType_BulletInHead = 35,
    //在释放技能的时候发出一个允许CD完成的技能，如果CD完成了则释放
    EBuffType_AttackEffectCD = 36,
    //在目标身上翻倍
    EBuffType_DoubleSelf = 37,
    //死亡事件  补血自己
    EBuffType_DieEventAddSelfHP = 38,

    //增加命中率  保证能命中对方
    EBuffType_AttackMustHit = 39,
    //增加暴击率  保证能命中对方
    EBuffType_AttackMustCrit = 40,
    //免疫效果
    EBuffType_ImmuneBuff = 41,
    //伤害不可被免疫的伤害保护
    EBuffType_TrueAttack = 42,
    //被暴击时不会受到伤害（物理攻击） 
    EBuffType_AttackedCritWUDI = 43,
    //击杀敌人好生命
    EBuffType_KillEnemyADDHP = 44,
    //无物免疫
    EBuffType_XUWU = 45,
    EBuffType_LiuLang = 46,

    EBuffType_ZhanLue = 47,
    EBuffType_ShowSha = 48,

    EBuffType_YiXue = 49,

    EBuffType_ChangeNormalSkill=50,

	EBuffType_HaloBuff=51,

    EBuffType_JueDou=52,

    //免疫暴击
    EBuffType_ImmuneCrit = 53,
    //暴击后释放技能
    EBuffType_CritChangeSkillTime = 54,

    EBuffType_NormalSkillChangeCD = 55,

    /// <summary>
    /// 57 follows, then the numbering jumps to 60, so 58 and 59 match no member.
    /// </summary>
    EBuffType_AllFriendDieBuff=56,

    //禁止防御
    EBuffType_NoDefense = 57,

    //普通攻击 制造特效（AOE）  并消除自身存在的BUFF
    EBuffType_NormalAttackCleanIncBuff=60,

    //技能释放  攻击对面血量最少的人  给他一个BUFF
    EBuffType_AttackLessHPAddBuff=61,

    EBuffType_BuffDamageAdd=62,
    //友军死亡  伤害增加BUFF
    EBuffType_FriendDieMakeWenYI = 63,

    EBuffType_BaDao = 64,

    EBuffType_ShaShouLingXiu = 65,

    EBuffType_AttackFrozenAddDamage = 66,
    EBuffType_ActiveSkillCritAddBuff = 67,

    //连续三次普攻减益
    EBuffType_ThreeTimesNormalAttackDebuff = 68,

    EBuffType_DieEventAddFirendHPbyAttack = 69,

    EBuffType_HeroFate = 70,

    //半血变形
    EBuffType_HalfHPChangeShape = 71,

    //技能吸血
    EBuffType_SkillStealHp = 72,

    //队友miss触发 伤害1.5倍
    EBuffType_FriendMissEventDamageAttack = 73,
    //队友miss触发 伤害1.5倍
    EBuffType_FriendMissEventDoubleSelf = 74,

    //回击暴击
    EBuffType_AttackBackCrit = 75,

    //职业技能不耗蓝
    EBuffType_ProfessionSkillNoDeplete = 76,

    //普攻附带技能效果
    EBuffType_NormalSkillAddAttack = 77,
    //冰冻，眩晕，定身改buff
    EBuffType_FrozenOrDizzyOrStandstillAddBuff = 78,
    //改技能类型
    EBuffType_ChangeSkillBuff = 79,

    EBuffType_PlaySkillAddBuff = 80,

    //队友复活
    EBuffType_RevivalFriend = 81,

    //普通攻击加血
    EBuffType_NormalAttackAddFriendHp = 82,

    //伤害增加HP
    EBuffType_DamageAddPrtHP = 83,

    EBuffType_SageSummonUnitBuff = 84,
    EBuffType_StrengthenHalo = 85,
    //魔防降低
    EBuffType_UpDefenceBreak=86,

	EBuffType_DamageAddByAttackerProfession = 87,
    /// <summary>
    /// This is the last explicit value. The members below count on from it: DieEventAddBuff 89,
    /// NormalSkillCritChangeCD 90, AttackedAddBuff 91, DamageReduceNormalSkill 92,
    /// FriendMissEventDoubleSelfAddNum 93, HPLimitAddBuff 94.
    /// </summary>
    EBuffType_EnemeyDieAddHP=88,
    //死亡
    EbuffType_DieEventAddBuff,
    //暴击
    EbuffType_NormalSkillCritChangeCD,
    //普通攻击有概率概率得到BUFF
    EbuffType_AttackedAddBuff,
    //普通攻击伤害减少
    EBuffType_DamageReduceNormalSkill,

    /// <summary>
    /// This is 93 only while nothing is inserted above it. A new member placed higher renumbers
    /// this one and every member after it, so add new kinds at the end.
    /// </summary>
    EBuffType_FriendMissEventDoubleSelfAddNum,

    //HP比例控制添加BUFF
    EBuffType_HPLimitAddBuff,

    EBuffType_ADDHP,
};
