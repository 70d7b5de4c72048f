/*
 * Runs HTTP requests as coroutines on a shared component found on the "AppMain" object, which
 * survives scene loads. GetInstance finds or adds that component lazily, and callers start form
 * POSTs or GETs whose response text goes to an optional callback. One method builds a signed
 * payment-verification form from an '&'-separated string; its reply closes the loading panel when
 * errcode is 0. GET failures go to the error callback and are also sent as a Lua HTTP-error event.
 */
using Assets.Scripts.Core.Utils.Text;
using LuaFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HttpHelpMono : MonoBehaviour
{

    #region 嵌入方法
    private static HttpHelpMono _instance = null;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public static HttpHelpMono GetInstance()
    {
        if (_instance == null)
        {
            // Needs an active object named "AppMain"; GameObject.Find returns null otherwise and
            // the GetComponent call then throws.
            _instance = GameObject.Find("AppMain").GetComponent<HttpHelpMono>();

            if (_instance == null)
            {
                _instance = GameObject.Find("AppMain").AddComponent<HttpHelpMono>();
            }

        }
        return _instance;
    }

    public void SendPostMsg(string _url, string _key, string _msg)
    {

        WWWForm form = new WWWForm();
        form.AddField("key", _key);
        form.AddField("msg", _msg);
        StartCoroutine(SendPost(_url, form));
    }

    public void SendPostMsg(string _url, WWWForm form, StringBackAction action = null)
    {
        StartCoroutine(SendPost(_url, form, action));
    }

    public void GooglePaySendPostMsg(string _url, string _data)
    {
        // Expects at least twelve fields in this fixed order; fewer throws
        // IndexOutOfRangeException.
        string[] str = _data.Split('&');
        WWWForm form = new WWWForm();
        form.AddField("app_order_no", str[0]);
        form.AddField("openid", str[1]);
        form.AddField("cch_id", str[2]);
        form.AddField("server_id", str[3]);
        form.AddField("player_id", str[4]);
        form.AddField("money", str[5]);
        form.AddField("product_id", str[6]);
        form.AddField("r_order_no", str[7]);
        form.AddField("pay_type", str[8]);
        form.AddField("pay_from", str[9]);
        form.AddField("signature", str[10]);
        form.AddField("originalJson", str[11]);
        // The signature covers only the first ten fields, concatenated with a fixed key appended;
        // the signature and originalJson fields are left out.
        string md5str = str[0] + str[1] + str[2] + str[3] + str[4] + str[5] + str[6] + str[7] + str[8] + str[9] + "YOUR_PAY_SIGN_KEY";
        string sign = LuaFramework.Util.md5(md5str);
        form.AddField("sign", sign);
        Debug.LogError("unity  data===" + _data + "   md5===" + sign);
        StartCoroutine(SendPost(_url, form, new StringBackAction(PurchaseSendBack)));
    }

    public void PurchaseSendBack(string info)
    {
        Dictionary<string, object> dic = Json.Deserialize(info) as Dictionary<string, object>;
        // The cast through long assumes the parser returns whole numbers as long; a missing
        // "errcode" key throws.
        int _errorcode = (int)(long)dic["errcode"];
        if (_errorcode == 0)
        {
            Debug.LogError("unity  PurchaseSendBack");
            LuaHelper.GetPanelManager().ClosePanel("WaitLoadingUI");
        }
    }

    IEnumerator SendPost(string _url, WWWForm form, StringBackAction action = null)
    {
        WWW postData = new WWW(_url, form);
        yield return postData;
        // The callback gets postData.text even when the request failed; the error is only logged
        // afterwards.
        if (action != null)
        {
            action(postData.text);
        }
        if (postData.error != null)
        {
            Debug.LogError(postData.error);
        }
        Debug.LogError(postData.text);
    }

    public void HttpRequest(string url, StringGetBack backAction, StringGetBack errorback = null)
    {
        StartCoroutine(StartHttpRequest(url, backAction, errorback));
    }
    private IEnumerator StartHttpRequest(string url, StringGetBack backAction, StringGetBack errorback)
    {
        // An empty url raises the error event without calling either callback.
        if (string.IsNullOrEmpty(url))
        {
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, "url =null");
            yield break;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            if (errorback != null)
            {
                errorback(www.error);
            }
            Debug.LogError("error is :" + www.error + " url==" + url);
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, www.error);
        }
        else if (backAction != null)
        {
            backAction(www.text);
        }
    }

    public delegate void StringBackAction(string info);
    #endregion
}
