using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器管理：每帧推进所有定时器，每到间隔回调一次，直到 Dispose
/// </summary>
public class TimerManager : Singleton<TimerManager>
{
    private List<Timer> m_Timers = new List<Timer>();

    public void Init()
    {
    }

    public Timer Schedule(float interval, TimerTickCallback callback, bool ignoreTimeScale = false, bool tickNow = false, bool runOnce = false)
    {
        return Schedule(interval, callback, 0, ignoreTimeScale, tickNow, runOnce);
    }

    /// <summary>
    /// Calls back each time interval seconds have passed until the callback is disposed; tickNow
    /// also calls back at once, runOnce drops the timer after its first call.
    /// </summary>
    public Timer Schedule(float interval, TimerTickCallback callback, int group, bool ignoreTimeScale, bool tickNow, bool runOnce)
    {
        Timer timer = new Timer();
        timer.onTimerTick = callback;
        timer.interval = interval;
        timer.group = group;
        timer.loop = !runOnce;
        timer.ignoreTimeScale = ignoreTimeScale;
        m_Timers.Add(timer);
        if (tickNow && callback != null)
        {
            callback(timer);
        }
        return timer;
    }

    /// <summary>
    /// Removes every timer with this callback.
    /// </summary>
    public void Dispose(TimerTickCallback callback)
    {
        for (int i = m_Timers.Count - 1; i >= 0; i--)
        {
            if (m_Timers[i].onTimerTick == callback)
            {
                m_Timers[i].finished = true;
                m_Timers.RemoveAt(i);
            }
        }
    }

    public void OnUpdate()
    {
        Timer[] timers = m_Timers.ToArray();
        for (int i = 0; i < timers.Length; i++)
        {
            Timer timer = timers[i];
            if (timer.finished)
            {
                continue;
            }
            timer.elapsed += timer.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (timer.elapsed < timer.interval)
            {
                continue;
            }
            if (timer.loop)
            {
                timer.elapsed -= timer.interval;
            }
            else
            {
                timer.finished = true;
            }
            if (timer.onTimerTick != null)
            {
                timer.onTimerTick(timer);
            }
            // A one-shot timer that its callback restarted stays scheduled.
            if (timer.finished)
            {
                m_Timers.Remove(timer);
            }
        }
    }
}
