/// <summary>
/// 对应excel表名，和形参
/// </summary>
public enum ETXT_NAME
{
	/// <summary>
	/// Each name's position gives its index, from Terrain 0 to Max 20; add new tables before Max.
	/// </summary>
	Terrain = 0,
	AniEditor,
	BuffConfig,
	HeroConfig,
	ModelBaseConfig,
	ProfessionConfig,
	SkillConfig,
	BulletConfig,
	Scene,
	ItemConfig,
	TalentConfig,
	LimitConfig, // 限制
	FuncConfig, // 功能
	PlotConfig, // 剧情执行框
	ConstConfig, // 定义了一些常用值
	NpcConfig,
	ScenePlotConfig,
	SSSConfig, //偷袭配置表
	ChangeLanguageConfig,//语言配置表
    PayConfig,  // 充值配置表
	Max,
};
