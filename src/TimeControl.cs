/*
 * Thin wrappers over UnityEngine.Time: SetTimeScale changes how fast Time.time and deltaTime
 * advance, GetRealTime ignores the scale, and initialization resets the scale to 1.
 */
using UnityEngine;

/// <summary>
/// 游戏时间控制：技能可改变时间缩放（慢动作）
/// </summary>
public class TimeControl : Singleton<TimeControl>
{
    public void InitializeTimecontrol()
    {
        Time.timeScale = 1f;
    }

    public float GetTime()
    {
        return Time.time;
    }

    public float GetDeltaTime()
    {
        return Time.deltaTime;
    }

    public float GetRealTime()
    {
        return Time.realtimeSinceStartup;
    }

    public void SetTimeScale(float scale)
    {
        Time.timeScale = scale;
    }
}
