using UnityEngine;

/// <summary>
/// 常用属性定义，字段偏移非常重要！！！
/// </summary>


public enum ELifeState
{
    /// <summary>
    /// Values are implicit from None = 0, so inserting or reordering members renumbers every later
    /// state.
    /// </summary>
    None = 0,
    Idle,			//待机
    Move,			//移动
    Attack,			//攻击
    Attacked,		//受攻击
    Disapper,       //死亡
    Win,			//胜利
    Abnormal,		//异常
    HeroShow,       //主角显示
    HeroShowW,      //主角显示打斗
    HoerSitDown,    //主角坐下
    MainMove,       // 主要移动状态
    Caiji,          //采集状态
    /// <summary>
    /// Max is the last member and must stay last to mark the end of the range.
    /// </summary>
    Max,              //两状态互斥
}

/// <summary>
/// Implementers store and report their current ELifeState.
/// </summary>
public interface Life
{
    void setLifeState(ELifeState state);
    ELifeState getLifeState();
};
