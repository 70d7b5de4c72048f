using UnityEngine;
using System.Collections.Generic;

public class TalkingDataManager : MonoBehaviour
{
    private static TalkingDataManager _instance = null;

    /// <summary>
    /// Needs an active object named "AppMain". The component is found on it first and is added only
    /// when none is attached, so later calls reuse the cached instance.
    /// </summary>
    public static TalkingDataManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = GameObject.Find("AppMain").GetComponent<TalkingDataManager>();
            if (_instance == null)
                _instance = GameObject.Find("AppMain").AddComponent<TalkingDataManager>();
        }
        return _instance;
    }
    /// <summary>
    /// TalkingData帐户。
    /// </summary>
    TDGAAccount account;
    /// <summary>
    /// isPause and isFocus together decide when a session is ended and restarted, so that repeated
    /// pause or focus calls do not end or start it twice.
    /// </summary>
    private bool isPause;
    private bool isFocus;

    private Dictionary<string, object> eventDic;

    private string appId = "YOUR_TALKINGDATA_APP_ID";
    /// <summary>
    /// Only a default. Channelback overwrites it before any session starts, and the focus handler
    /// restarts with the stored value.
    /// </summary>
    private string channelId = "100";

    void Start()
    {
        if (_instance != null)
        {
            _instance = this;
        }
        isPause = false;
        isFocus = false;
        Channelback("baidu");
    }
    /// <summary>
    /// 设置渠道号并开始统计。
    /// </summary>
    /// <param name="cchid">渠道号</param>
    void Channelback(string cchid)
    {
        // Stored so that a session restarted after a pause reports the same channel as the first
        // one.
        channelId = cchid;
        TalkingDataStart(appId, cchid);
    }

    void OnDestory()
    {
        TDEnd();
    }
    /// <summary>
    /// 游戏暂停的时候
    /// </summary>
    void OnApplicationPause()
    {
        // The first pause ends the session. A later pause while still paused only marks the focus
        // step as due.
        if (isPause == false)
        {
            TDEnd();
        }
        else
        {
            isFocus = true;
        }
        isPause = true;
    }
    /// <summary>
    /// 游戏开始的时候
    /// </summary>
    void OnApplicationFocus()
    {
        // A restart happens only after a pause followed by a focus step. Both flags are cleared
        // first, so the next pause ends the session again.
        if (isFocus)
        {
            isPause = false;
            isFocus = false;
            TalkingDataStart(appId, channelId);
        }
        // The first focus after a pause only sets the flag. The session then restarts on the next
        // focus call or is marked by the next pause call.
        if (isPause)
        {
            isFocus = true;
        }
    }


    /// <summary>
    /// 游戏开始时调用此初始化统计，appId为网站分配的应用唯一ID，channelId 为渠道BD.
    /// </summary>
    public void TalkingDataStart(string p_appId, string p_channelId)
    {
    }
    /// <summary>
    /// 游戏退出时调用。
    /// </summary>
    public void TDEnd()
    {

    }

    /// <summary>
    /// 设置当前登录账户。游戏的登录账户，或账户系统
    /// </summary>
    public void TDSetAccount(string accountId)
    {
    }
    /// <summary>
    /// 设置当前玩家名字-帐户属性。
    /// </summary>
    public void TDSetAccountName(string accountName)
    {
        // Account attributes apply only after an account has been set, so each call without one is
        // ignored.
        if (account == null)
        {
            return;
        }
    }
    /// <summary>
    /// 设置游戏服务器，对于联网游戏记录游戏区服。
    /// </summary>
    public void TDSetGameServer(string gameServer)
    {
        if (account == null)
        {
            return;
        }
    }
    /// <summary>
    /// 设置当前等级-帐户属性。
    /// </summary>
    public void TDSetLevel(int level)
    {
        if (account == null)
        {
            return;
        }
    }



    /// <summary>
    /// 当前会话创建一个新的充值请求。
    /// </summary>
    /// <param name="orderId">充值订单号，由游戏客户端生成</param>
    /// <param name="iapId">充值物品</param>
    /// <param name="currencyAmount">币种类型对应的金额，游戏中人民币充值金额单位是分</param>
    /// <param name="currencyType">币种类型，包括人民币/美元等</param>
    /// <param name="virtualCurrencyAmount">赠送的虚拟币数量</param>
    /// <param name="paymentType">充值渠道</param>
    public void TDOnChargeRequest(string orderId, string iapId, float currencyAmount, string currencyType, float virtualCurrencyAmount, string paymentType)
    {

    }
    /// <summary>
    ///充值请求得到成功响应。-玩家成功使用法币充值并收到游戏内虚拟币成功,调用方法。
    /// </summary>
    /// <param name="orderId">充值订单号，由游戏客户端生成。</param>
    public void TDOnChargeSuccess(string orderId)
    {

    }

    /// <summary>
    /// 玩家获取虚拟币，如任务获取等，调用方法。
    /// </summary>
    /// <param name="virtualCurrencyAmount">玩家获得虚拟币的数量</param>
    /// <param name="reason">奖励理由</param>
    public void TDOnReward(double virtualCurrencyAmount, string reason)
    {

    }
    /// <summary>
    /// 道具购买-玩家用虚拟币购买物品，调用方法。
    /// </summary>
    /// <param name="item">购买物品的名称</param>
    /// <param name="itemNumber">购买物品的数量</param>
    /// <param name="priceInVirtualCurrency">购买物品消耗的虚拟币数量</param>
    public void TDOnPurchase(string item, int itemNumber, int priceInVirtualCurrency)
    {

    }
    /// <summary>
    /// 玩家使用道具-虚拟币购买物品的使用方法
    /// </summary>
    /// <param name="item">使用物品名称</param>
    /// <param name="itemNumber">使用物品的数量</param>
    public void TDOnUse(string item, int itemNumber)
    {

    }
    /// <summary>
    /// 任务开始调用-（游戏任务开始事件，如主线任务）
    /// </summary>
    /// <param name="missionId">开始的任务ID</param>
    public void TDOnBegin(string missionId)
    {

    }
    /// <summary>
    /// 任务完成调用-（游戏任务完成事件，如主线任务）
    /// </summary>
    /// <param name="missionId">当前完成的任务ID</param>
    public void TDOnCompleted(string missionId)
    {

    }
    /// <summary>
    /// 任务失败调用-（游戏任务失败事件，如主线任务）
    /// </summary>
    /// <param name="missionId">失败的任务ID</param>
    /// <param name="cause">任务失败的原因，如系统错误、任务达成条件错误等</param>
    public void TDOnFailed(string missionId, string cause)
    {

    }



    /// <summary>
    /// Pairs collected here are meant for eventDic, to be sent by TDOnEvent under one key.
    /// </summary>
    public void AddEvent(string key, string value)
    {
    }

    public void ClearEventDic()
    {
    }

    public void TDOnEvent(string key)
    {

    }

}
