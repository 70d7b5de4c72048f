/// <summary>
/// Loads one buff's settings from config data by ID and keeps its timing state. Each Update adds
/// elapsed time to a tick timer and a duration timer, calling the overridable tick and removal
/// hooks that subclasses fill in. A timer set to -1 is skipped.
/// </summary>
public class BuffBase
{
    public int BuffID;//buff ID
    public BuffConfig buffConfig;//获取BUFF数据
    public EBuffType BuffType;//类型
    public float BuffTime;//持续时间
    public float currentBuffTime;//当前Buff时间
    public float BuffTickTime;//触发间隔时间
    public float currentBuffTickTime;//当前Buff间隔时间
    public int Priority;

    public BuffBase(int id)
    {
        BuffID = id;
        buffConfig = Singleton<DataManager>.Instance.GetBuffData(id);
        BuffType = (EBuffType)buffConfig.Buff_type;
        // Config times are scaled by GlobalVariable.TIME_CHANGE, so they match the time units
        // Update receives.
        BuffTime = buffConfig.Time * GlobalVariable.TIME_CHANGE;
        BuffTickTime = buffConfig.Tick_time * GlobalVariable.TIME_CHANGE;

        currentBuffTime = 0;
        // A tick interval of zero or less becomes -1, so the buff never ticks. A duration of 0
        // stays 0, so removal fires on the first Update.
        if (BuffTickTime <= 0)
        {
            BuffTickTime = -1;
        }
        if (BuffTime < 0)
        {
            BuffTime = -1;
        }
    }
    
    public void ReInit()
    {
        // Only the duration restarts; the tick timer keeps its progress.
        currentBuffTime = 0;
    }

    public virtual void Update(float time)
    {
        if (BuffTickTime != -1)
        {
            currentBuffTickTime += time;
            if (currentBuffTickTime > BuffTickTime)
            {
                // Subtracting keeps the leftover time, e.g. interval 1 and accumulated 1.3 leave
                // 0.3. At most one tick fires per call.
                currentBuffTickTime -= BuffTickTime;
                TickBuffLogic();
            }
        }

      
        if (BuffTime != -1)
        {
            currentBuffTime += time;
            if (currentBuffTime >= BuffTime)
            {
                RemoveBuffLogic();
            }
        }
    }

    public virtual void TickBuffLogic()
    {

    }

    public virtual void addBuffLogic()
    {

    }
    public virtual void RemoveBuffLogic()
    {

    }
}
