/*
 * Shared enums for camera input events, asset loading mode and load status, plus delegate
 * signatures for asset, model, effect, path, skill, timer and UI callbacks. Most asset callbacks
 * end with an int resource id and an untyped param object.
 */
using UnityEngine;
using System.Collections.Generic;

public enum ELoigc_Event
{
    Camera_HitClick = 0, //镜头点击
    Camera_HitTarget = 1, //任务点击
    Camera_HitTrigger = 2, //镜头区域
    Camera_HitMove = 3, //自动巡逻
    Camera_Double = 4, //双击
}

/// <summary>
/// 加载类型
/// </summary>
public enum EUseAssetType
{
    /// <summary>
    /// File is 0, so an unset EUseAssetType defaults to file loading.
    /// </summary>
    File = 0,           // 加载消耗会很大，但是加载快，适合加载Icon等小图片资源。
	Memory,				// 使用AssetBundle加载
	WWW,				// 只能用在PC上
	/// <summary>
	/// Max equals 3, one past WWW, so any value at or above it is outside the real loading modes.
	/// </summary>
	Max,				// 防止不配置
};

public enum ELoadStatus
{
	Start,
	Finish,
	Delete,
	Error,
	/// <summary>
	/// Max is 4, one past Error.
	/// </summary>
	Max,
};

///镜头加载回调函数返回
public delegate void LoadLocalAssetCallback(EAssetType type, string name, WWW www, int resid, System.Object param);
// 进度回调
public delegate void LoadLocalProgress(EAssetType type, string name, float progress, int resid, System.Object param);
// GUI下调用我的LoadLocalResource的回调函数
public delegate void LoadLocalResourceCallback(EAssetType type, string name, UnityEngine.Object obj, int resid, System.Object param);
/// <summary>
/// UILoadFinish takes no arguments, so its handler gets no data about what finished.
/// </summary>
public delegate void UILoadFinish();
// 添加特效后的回调
public delegate void EffectLoadFinish(GameObject effect, int objeffectid);
// 添加Model后的回调
public delegate void ModelLoadFinish(GameObject model, int objmodelid, string name);
/// <summary>
/// 路径计算完成后回调函数格式
/// </summary>
public delegate void OnCalPathCallBack(Unit unit, Pathfinding.Path path);

/// <summary>
/// 移动到终点回调函数
/// </summary>
public delegate void OnGameEndMoveBack(Unit unit);

/// <summary>
/// 技能普通结束回调函数
/// </summary>
public delegate void SkillNormalFinishCallback(int iSkillDataID);

/// <summary>
/// 技能普通结束回调函数，可以指明执行者对象
/// </summary>
public delegate void SkillNormalFinishCallbackForOut(Unit unit, int iSkillDataID);

/// <summary>
/// 资源加载完成后回调函数定义
/// </summary>
public delegate void ResourceLoadFinish(System.Object param);

// 进度回调
public delegate void ResourceLoadProgress(System.Object param, float progress);

/// <summary>
/// 场景转换完成艺术资源回掉函数定义格式
/// </summary>
public delegate void SceneLoadFinish();

/// <summary>
/// 接受服务器发来的Info数据后的函数指针
/// </summary>
public delegate void StringGetBack(string info);

/// <summary>
/// 定时器计时次数到时后的回调函数定义。
/// </summary>
public delegate void TimerTickCallback(Timer timer);

/// <summary>
/// 技能-攻击点回调函数
/// </summary>
public delegate void SkillAttackPointFinishCallback(int iskillId, System.Object param);

/// <summary>
/// 对象生成进度回调函数
/// </summary>
public delegate void ObjectLoadProgress(float progress);


//////////////////////////////////////////////////////////////////////////
//服务器与客户端定义的回调函数

/// <summary>
/// Pop顶部出现提示飘字回调函数定义
/// </summary>
public delegate void EventWithBool(bool pMsg);
/// <summary>
/// These small delegates differ only in parameter types; a handler must match the exact signature,
/// and two delegate types with equal signatures still can't be converted into each other.
/// </summary>
public delegate void EventWithInt(int pMsg);
public delegate void EventWithString(string pMsg);
public delegate void EventWithLong(long pMsg);
public delegate void EventWithIntAndBool(int pMsg, bool pIsTrue);
public delegate void EventWithIntAndInt(int pMsg, int pIndex);
public delegate void EventWithTransform(Transform pMsg);
public delegate void EventWithVector3(Vector3 pMsg);

#region 通用
/// 通用委托回调参数
public delegate void EventWithLongList(List<long> pMsg);
public delegate void EventWithIntList(List<int> pMsg);
/// <summary>
/// EventWithParams takes params object[], so callers may pass any number of arguments, which a
/// handler must unpack and cast by position.
/// </summary>
public delegate void EventWithParams(params object[] pArgs);
public delegate void EventWithNoArgs();
/// <summary>
/// WindowEvent passes a UIWindow, while HandlerEvent passes an untyped object that its receiver
/// must cast itself.
/// </summary>
public delegate void WindowEvent(UIWindow window);
public delegate void HandlerEvent(object param);
#endregion
