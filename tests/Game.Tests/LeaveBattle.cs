using System;
using UnityEngine;

// 离开战斗: 释放战斗, 时间缩放和资源加载方式复原 (for the test classes that start a battle)
public abstract class LeaveBattle : IDisposable
{
    private readonly bool useBundle = ResourceManager.isUseBundle;

    public void Dispose()
    {
        Singleton<BattleLogic>.Instance.BattleEnd();
        Time.timeScale = 1f;
        ResourceManager.isUseBundle = useBundle;
        for (int i = 0; i < 2; i++)
        {
            EngineLoop.Step();
        }
    }
}
