/// <summary>
/// 定时器：每隔 interval 调用 onTimerTick，直到被 TimerManager.Dispose
/// </summary>
public class Timer
{
    public TimerTickCallback onTimerTick;
    public float interval;
    public int group;
    public bool loop;
    public bool ignoreTimeScale;
    public float elapsed;
    public bool finished;

    /// <summary>
    /// Counts the interval again from now.
    /// </summary>
    public void Restart()
    {
        elapsed = 0f;
        finished = false;
    }
}
