using UnityEngine;

public enum eLogicStep
{
    /// <summary>
    /// Null is -1, so Login is 0 and Max is 7.
    /// </summary>
    Logic_Null = -1,
    Logic_Login = 0,
    Logic_Main,
    Logic_Battle,
    Logic_City,     //爬塔古城
    Logic_Open,     //开服活动
    Logic_Guild,    //工会操作取消
    Logic_RankBattle,  //工会战场景

    Logic_Max,
};

/// <summary>
/// Equal is 0; the numbers are positional, so the order must not change.
/// </summary>
public enum ELimitOperator
{
	ELO_Equal = 0,
	ELO_NotEuqal,
	ELO_MoreThan,
	ELO_LessThan,
	ELO_MoreThanEuqal,
	ELO_LessThanEuqal,
}

/// <summary>
/// Same 0 and 1 as EFuncTarget, plus All as 2.
/// </summary>
public enum ELimitTarget
{
	ELT_Target = 0,
	ELT_User = 1,
	ELT_All = 2,
}

/// <summary>
/// Same layout as FuncData: op holds an ELimitOperator and target an ELimitTarget, both as int.
/// </summary>
public struct LimitData
{
	public int limit_id;
	public int target;
	public int op;
	public int param1;
	public int param2;
	public int param3;
	public int param4;
	public string param5;
}

/// <summary>
/// Nearest is 0, Farthest 1, HpLeast 2.
/// </summary>
public enum ESeeKType
{
	Nearest,
	Farthest,
	HpLeast,
}


/*这个枚举对应了Game Game结构中对游戏状态的定义
 * 跟逻辑步骤定义严格对应，首先要小写
 */
public enum GameStateType
{
    /// <summary>
    /// Per the note above, these states follow the logic steps strictly and names start lowercase.
    /// </summary>
    none = 0,           // 空状态
    LoginState,         // 游戏登陆
    LoadingState,       // Loading
    MainCityState,      // 游戏主界面
    BattleState,        // 战斗状态
    GainHeroState,      // 抽武将
    JiTanZhaoHuanState, // 籍探招唤（选择相应的武将）
    ReConnect,          // 游戏自动登陆
    FirstBattleGuid,    // 第一次新手引导战斗
    CreateRole,         // create the player character
    testState,          // 测试state
    PvpState,           // Pvp战斗
};

//头饰回调信息结构
public struct IconCallBackData
{
	/// <summary>
	/// Texture to receive the icon named by m_szIcon.
	/// </summary>
	public UITexture m_tex; 
	public string m_szIcon; 
};

public enum WindowID
{
	/// <summary>
	/// NULL is -1 and BattleUI is 0; later IDs jump to 100 and 150.
	/// </summary>
	NULL = -1,
	BattleUI,       //战斗界面
	TipFlag = 100,      //挂机标识界面
	DlgLoading = 150,
	/// <summary>
	/// MAX is 151, one past DlgLoading.
	/// </summary>
	MAX = 151,
}

/// <summary>
/// Explicit, widely spaced values leave room for layers in between.
/// </summary>
public enum WindowLayer
{
	EPop = 5,
	ETip = 50,
	Dlg = 100,
	EBroadMsg = 120,
	ESystemMsg = 500,
}

//播放动画用到的方向
public enum ShakeCameraType
{
	/// <summary>
	/// WorldXYZ is 0; the rest count up.
	/// </summary>
	WorldXYZ,	// 世界坐标轴
	RoleFront,// 人物前后
	RoleUpDown,// 人物上下
	RoleRandom,// 随机上下左右
	FaceToRole,// 镜头对准人物
}
