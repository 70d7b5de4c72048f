/*
 * Shows a minute:second timer on the sibling UILabel, counting up from zero or down from a given
 * number of seconds. Each Update takes the whole seconds elapsed as Time.time minus startTime,
 * truncated. CountStop records the moment of the pause and CountResume moves startTime forward by
 * the paused span. Repeated calls of either are ignored.
 */
using UnityEngine;

/// <summary>
/// 计时标签：正计时（CountStart）或倒计时（CountDownStart），以 "分:秒" 显示；
/// 可暂停（CountStop）和继续（CountResume）
/// </summary>
public class UILabelTimeCount : MonoBehaviour
{
    public float startTime = 0f;            //开始计时的时刻（Time.time），暂停的时长会顺延
    public int showTime = 0;                //当前显示的秒数
    public bool BBattleCountDown = false;   //战斗倒计时进行中，到 0 时清除

    private UILabel labelText;
    private bool bCounting = false;
    private bool bCountDown = false;
    private int countDownTime = 0;
    private float stopTime = 0f;

    /// <summary>
    /// 从 time 秒开始倒计时
    /// </summary>
    public void CountDownStart(int time)
    {
        countDownTime = time;
        startTime = Time.time;
        bCountDown = true;
        bCounting = true;
        BBattleCountDown = true;
        showTime = time;
        ShowLabel();
    }

    /// <summary>
    /// 从 0 开始正计时
    /// </summary>
    public void CountStart()
    {
        startTime = Time.time;
        bCountDown = false;
        bCounting = true;
        BBattleCountDown = false;
        showTime = 0;
        ShowLabel();
    }

    public void CountStop()
    {
        if (!bCounting)
        {
            return;
        }
        bCounting = false;
        stopTime = Time.time;
    }

    /// <summary>
    /// 暂停的时长加到 startTime 上，计时从停下的地方继续
    /// </summary>
    public void CountResume()
    {
        if (bCounting)
        {
            return;
        }
        // Example: started at 10 s, stopped at 15 s and resumed at 20 s gives startTime 15, so at
        // 22 s Update shows 7 seconds.
        startTime += Time.time - stopTime;
        bCounting = true;
    }

    void Update()
    {
        if (!bCounting)
        {
            return;
        }

        int passTime = (int)(Time.time - startTime);
        if (bCountDown)
        {
            // With 60 to go and 59.7 s elapsed, passTime truncates to 59 and 1 shows. At 60 s it
            // reaches 0 and the count ends.
            showTime = countDownTime - passTime;
            if (showTime <= 0)
            {
                showTime = 0;
                bCounting = false;
                BBattleCountDown = false;
            }
        }
        else
        {
            showTime = passTime;
        }
        ShowLabel();
    }

    private void ShowLabel()
    {
        // Fetched on first use, as Lua may start the count before the object has been active.
        if (labelText == null)
        {
            labelText = gameObject.GetComponent<UILabel>();
        }
        // 125 seconds shows as "02:05". Minutes are not wrapped into hours, so 3725 gives "62:05".
        labelText.text = string.Format("{0:D2}:{1:D2}", showTime / 60, showTime % 60);
    }
}
