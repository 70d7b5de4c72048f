using System;

/// <summary>
/// 池化对象接口
/// </summary>
public interface IPooledObjSupporter : IDisposable
{
    //重新设置
    void Reset();
}
