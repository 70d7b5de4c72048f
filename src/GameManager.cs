/*
 * Switches between logic scenes. The constructor builds one scene instance per step, and
 * RequestChangeLogic records a pending step. When a request is pending, Update calls ChangeLogic
 * to deactivate the current scene and activate the new one, then updates whichever scene is
 * current. Several requests made before that Update collapse into the last one, because
 * m_eNextStep is simply overwritten.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏逻辑管理：持有各逻辑场景，按请求在帧循环中切换当前场景并驱动其 Update
/// </summary>
public class GameManager : Singleton<GameManager>
{
    private Dictionary<eLogicStep, LogicSceneBase> m_LogicScenes = new Dictionary<eLogicStep, LogicSceneBase>();

    private eLogicStep m_eCurStep = eLogicStep.Logic_Null;
    private eLogicStep m_eNextStep = eLogicStep.Logic_Null;
    private bool m_bRequestChange = false;

    /// <summary>
    /// 当前逻辑场景，首次切换前为 null
    /// </summary>
    public LogicSceneBase CurScene { get; private set; }

    public GameManager()
    {
        // Steps not added here, such as Logic_Null, have no scene, so ChangeLogic drops a request
        // for them.
        m_LogicScenes.Add(eLogicStep.Logic_Login, new LoginSceneLogic());
        m_LogicScenes.Add(eLogicStep.Logic_Main, new LogicMainScene());
        m_LogicScenes.Add(eLogicStep.Logic_Battle, new LogicBattleScene());
        m_LogicScenes.Add(eLogicStep.Logic_City, new LogicCityScene());
        m_LogicScenes.Add(eLogicStep.Logic_Open, new LogicOpenScene());
        m_LogicScenes.Add(eLogicStep.Logic_Guild, new LogicGuildScene());
        m_LogicScenes.Add(eLogicStep.Logic_RankBattle, new LogicRankBattleScene());
    }

    public LogicSceneBase GetLogicScene(eLogicStep step)
    {
        LogicSceneBase scene;
        if (m_LogicScenes.TryGetValue(step, out scene))
        {
            return scene;
        }
        return null;
    }

    public eLogicStep GetCurrntStep()
    {
        return m_eCurStep;
    }

    /// <summary>
    /// 请求切换逻辑；切换在下一次 Update 中进行。isLoading 时先打开 Lua 的读条界面，
    /// 由新场景加载完后关闭（CloseLoading）。
    /// </summary>
    public void RequestChangeLogic(eLogicStep step, bool isLoading)
    {
        m_eNextStep = step;
        m_bRequestChange = true;
        if (isLoading)
        {
            Singleton<GameToLuaInterface>.Instance.ShowLoading2();
        }
    }

    /// <summary>
    /// 执行已请求的切换：旧场景 Deactive（释放其场景资源），新场景 Active（开始加载）
    /// </summary>
    public void ChangeLogic()
    {
        // The flag is cleared before Deactive and Active run, so a request made from inside either
        // call stays pending for the next Update.
        m_bRequestChange = false;
        LogicSceneBase next = GetLogicScene(m_eNextStep);
        if (next == null)
        {
            // The current scene keeps running, and m_eNextStep keeps the failed value.
            Debug.LogError("GameManager.ChangeLogic: no logic scene for " + m_eNextStep);
            return;
        }

        if (CurScene != null)
        {
            CurScene.Deactive();
        }

        m_eCurStep = m_eNextStep;
        m_eNextStep = eLogicStep.Logic_Null;
        CurScene = next;
        // Requesting the current step again deactivates and then reactivates the same scene
        // object.
        CurScene.Active();
    }

    /// <summary>
    /// 每帧由 MainGame 调用。场景在加载期间也会被 Update，读条由各场景自己的加载标记控制。
    /// </summary>
    public void Update()
    {
        // Changing before updating means a newly activated scene gets its first Update in the same
        // frame.
        if (m_bRequestChange)
        {
            ChangeLogic();
        }

        if (CurScene != null)
        {
            CurScene.Update();
        }
    }
}
