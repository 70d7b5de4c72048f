/*
 * Pool contract: set up with a type, constructor arguments and min/max counts, then rent objects,
 * give them back by hash code and dispose; two events report shrinking and memory running out.
 */
using System;

/// <summary>
/// 对象池接口
/// </summary>
public interface IObjectPool
{
    //事件
    event CallBackObjPool PoolShrinked;
    event CallBackObjPool MemoryUseOut;

    //属性
    int MinObjCount { get; }
    int MaxObjCount { get; }
    int CurObjCount { get; }
    int IdleObjCount { get; }

    //对象池初始化
    bool Initialize( Type objType, object[] cArgs, int minNum, int maxNum );
    //租一个对象
    object RentObject();
    //回收对象池中，指定ObjHashCode的对象
    void GiveBackObject( int objHashCode );
    //销毁对象池
    void Dispose();
}
