/*
 * Draws a timer on the sibling UILabel: tip text followed by the time as hours:minutes:seconds,
 * bare seconds or minutes:seconds. curTime is a float moved by Time.deltaTime each Update, upward
 * after SetTimeUp and downward after SetTimeDown. A count-down ends at 0, and a count-up ends at
 * maxTime when one is set. Either way counting stops and the Lua function from RegiserTimeFunc, if
 * any, is then called. The setters redraw at once, except SetMax and RegiserTimeFunc.
 */
using LuaInterface;
using UnityEngine;

/// <summary>
/// 正/倒计时标签：提示文字加时间（默认 "时:分:秒"，可只显示秒或 "分:秒"）；
/// 倒计时到 0 或正计时到上限时停止，并调用登记的 Lua 函数
/// </summary>
public class UILabelTimeUpDownCount : MonoBehaviour
{
    private enum EShowType
    {
        HourMinuteSecond,
        OnlySecond,
        OnlyMinute,     //分:秒
    }

    private UILabel labelText;
    private string tipString = string.Empty;
    private EShowType showType = EShowType.HourMinuteSecond;
    private LuaFunction timeFunc;

    private bool bCounting = false;
    private bool bTimeUp = false;
    private float curTime = 0f;
    private int maxTime = -1;      //正计时上限，-1 为不限

    /// <summary>
    /// 从 time 秒开始正计时
    /// </summary>
    public void SetTimeUp(int time)
    {
        bTimeUp = true;
        curTime = time;
        bCounting = true;
        ShowLabel();
    }

    /// <summary>
    /// 从 time 秒开始倒计时
    /// </summary>
    public void SetTimeDown(int time)
    {
        bTimeUp = false;
        curTime = time;
        bCounting = true;
        ShowLabel();
    }

    public void SetTipString(string tip)
    {
        tipString = tip;
        ShowLabel();
    }

    /// <summary>
    /// 当前时间加 time 秒（可为负）
    /// </summary>
    public void AddTime(int time)
    {
        curTime += time;
        // In a count-down, a cut that reaches 0 leaves the timer running. The next Update ends it
        // and fires the callback.
        if (curTime < 0f)
        {
            curTime = 0f;
        }
        ShowLabel();
    }

    public void SetOnlySecond()
    {
        showType = EShowType.OnlySecond;
        ShowLabel();
    }

    public void SetOnlyMinute()
    {
        showType = EShowType.OnlyMinute;
        ShowLabel();
    }

    public void SetMax(int max)
    {
        maxTime = max;
    }

    /// <summary>
    /// 计时结束时调用 func
    /// </summary>
    public void RegiserTimeFunc(LuaFunction func)
    {
        timeFunc = func;
    }

    void Update()
    {
        if (!bCounting)
        {
            return;
        }

        bool bEnd = false;
        if (bTimeUp)
        {
            curTime += Time.deltaTime;
            // With maxTime at 0, a count-up ends on its first Update.
            if (maxTime >= 0 && curTime >= maxTime)
            {
                curTime = maxTime;
                bEnd = true;
            }
        }
        else
        {
            curTime -= Time.deltaTime;
            if (curTime <= 0f)
            {
                curTime = 0f;
                bEnd = true;
            }
        }
        // Drawn before the callback, so the label already shows the final 0 or maximum when Lua
        // runs.
        ShowLabel();

        if (bEnd)
        {
            // Counting stops before the call, so a callback that starts a new count through
            // SetTimeUp or SetTimeDown keeps it running.
            bCounting = false;
            if (timeFunc != null)
            {
                timeFunc.Call();
            }
        }
    }

    private void ShowLabel()
    {
        if (labelText == null)
        {
            labelText = gameObject.GetComponent<UILabel>();
        }
        // A count-down shows 9.2 seconds left as 10, a count-up shows 9.8 seconds as 9.
        int time = bTimeUp ? Mathf.FloorToInt(curTime) : Mathf.CeilToInt(curTime);
        string timeString;
        switch (showType)
        {
            case EShowType.OnlySecond:
                timeString = time.ToString();
                break;
            case EShowType.OnlyMinute:
                timeString = string.Format("{0:D2}:{1:D2}", time / 60, time % 60);
                break;
            default:
                // 3725 seconds shows "01:02:05". In minute mode the same value shows "62:05".
                timeString = string.Format("{0:D2}:{1:D2}:{2:D2}", time / 3600, time % 3600 / 60, time % 60);
                break;
        }
        labelText.text = tipString + timeString;
    }
}
