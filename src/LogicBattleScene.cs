/*
 * Runs a battle scene. OnInit resets the loading counters and starts a new battle through the
 * BattleLogic singleton, and Active looks up the stage's scene config and loads its resource. Each
 * Update then either advances a frame-counted loading bar or, once loading ends, ticks the battle
 * and reads mouse input. Input casts rays from the game camera: a hit on the Life layer picks an
 * attack target, and a hit on the Terrain layer issues move commands. isBattleDown ties each press
 * to its later held and released frames.
 */
using UnityEngine;

public class LogicBattleScene : LogicSceneBase
{

    public static int sceneCount = -1;

    public int count;
    /// <summary>
    /// OnInit overwrites this with 50, so the initializer value only lasts until OnInit runs.
    /// </summary>
    public int AllCount = 60;
    private float fprogress = 0; 
    public bool isLoading = true; //是否在读条状态中 
    public static int StageID;
    /// <summary>
    /// Cap on count while battle resources are still loading; it is raised to AllCount once
    /// BattleLogic reports them ready.
    /// </summary>
    public int MaxCount = 40;

    /// <summary>
    /// 初始化场景
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();

        count = 0;
        // Since count rises by one per Update, the bar needs at least 50 frames to fill.
        AllCount = 50;//设置最大加载时间
        fprogress = 0;
        isLoading = true;

        MaxCount = 40;

        ///初始战斗
        InitGameBattle();
    }

    /// <summary>
    /// 初始战斗
    /// </summary>
    public void InitGameBattle()
    {
        Singleton<BattleLogic>.Instance.InitNewBattle();
    }
    /// <summary>
    /// 场景销毁
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// 激活场景
    /// </summary>
    public override void Active()
    {
        // StageID is static and must be set before activation, or the lookup may return null and
        // nothing is loaded.
        SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(StageID);
        if (config == null)
        {
            Debug.LogError("SceneConfig==null StageID= " + StageID);
            return;
        }
        LoadScene(config.Res_loc);
    }

    public override void LoadSceneFinish()
    {
        base.LoadSceneFinish();
        // Restarts the bar from zero after the scene resource finishes loading.
        isLoading = true;
        count = 0;
    }

    /// <summary>
    /// 场景释放
    /// </summary>
    public override void Deactive()
    {
        // The battle is ended before the base class deactivates the scene.
        Singleton<BattleLogic>.Instance.BattleEnd();

        base.Deactive();
        count = 0;
    }

    /// <summary>
    /// 场景update
    /// </summary>
    public override void Update()
    {
        if (!isLoading)
        {
            //初始化场景完毕            
            Singleton<BattleLogic>.Instance.Update();

            CheckClick();
        }
        else
        {
            UpdateLoadProgress();
        }
    }
    public void UpdateLoadProgress() {
        //读条状态
        if (isLoading)
        {
            count++;

            // Example with MaxCount 40 and AllCount 50: count reaches 41, is clamped to 40 and
            // shows 0.8. The tip event is then sent every frame until isResourceLoadOk is set,
            // after which MaxCount becomes 50 and the bar can fill.
            if (MaxCount < count)
            {
                count = MaxCount;

                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingUITip, string.Empty);


                if (Singleton<BattleLogic>.Instance.isResourceLoadOk)
                {
                    MaxCount = AllCount;
                }
            }

            // Float division gives a 0 to 1 fraction, e.g. 20 / 50 = 0.4.
            fprogress = (float)count / (float)AllCount;
            if (fprogress >= 1f)
            {
                // Clearing isLoading hands Update over to battle ticking and input. CheckStartPlot
                // runs only on this one transition.
                isLoading = false;
                Singleton<BattleLogic>.Instance.CheckStartPlot();
            }
            else
            {
                // Progress events are sent only while the fraction is below 1.
                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingProgressbar, fprogress);
            }
        }

    }

    public void SetLeaderTarget(object target)
    {
        Singleton<BattleLogic>.Instance.SetAttackTarget(target);
    }

    public void OnHitClickLeader(object obj)
    {
        // Only a boxed Vector3 is accepted; anything else is ignored.
        if (obj == null || !(obj is Vector3))
        {
            return;
        }
        Vector3 point = (Vector3)obj;
        Singleton<BattleLogic>.Instance.ControlMoveClick(point);
    }
    public void OnHitMoveLeader(object obj)
    {
        if (obj == null || !(obj is Vector3))
        {
            return;
        }
        Vector3 point = (Vector3)obj;
        Singleton<BattleLogic>.Instance.ControlMoveMove(point);
    }
    public void OnClickTrigger(object obj)
    {
        if (obj == null || !(obj is Transform))
        {
            return;
        }
    }

    public void OnDoubleClick(object obj)
    {
        if (obj == null)
        {
            return;
        }
        Vector3 point = (Vector3)obj;
    }

    /// <summary>
    /// Double-click state: time of the last click in real time, its point, and how many clicks the
    /// current sequence holds (1 or 2). A window of 0.2 s and a distance of 10 units define a
    /// double click.
    /// </summary>
    private ClickInfo m_LastClickInfo = new ClickInfo();
    private Vector3 m_TargetLastPos = new Vector3(0, 0, 0);
    private float m_clickDouPreTime = 0.2f;
    private float m_DoubleClickDistanceLimit = 10; 
    /// <summary>
    /// Starts a new click sequence at this point and sends the leader a click-move there.
    /// </summary>
    private void HandleClickOneData(float current, Vector3 point) {
        m_LastClickInfo.time = current;
        m_LastClickInfo.clickPoint = point;
        m_LastClickInfo.m_count = 1;
        OnHitClickLeader(point);
    }
    private bool isBattleDown = false;//是否是在战斗区域按下
    private void CheckClick() {

        // Input is ignored during a QTE or a plot, while move control is off, or before the start
        // display has been shown.
        if (Singleton<BattleLogic>.Instance.qteState != QTEModel.ENDQTE ||
           Singleton<BattleLogic>.Instance.isInPlot ||
           !Singleton<BattleLogic>.Instance.isCanControlMove ||
            BattleLogic.isShowStart == false)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (UICamera.isUISelected)
            {//如果有ui选中，暂时不点击
                isBattleDown = false;
                return;
            }
            isBattleDown = true;
            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // A hit on a living object takes priority; the early return skips the terrain test.
            if (Physics.Raycast(ray, out hit, 100, mask.value))
            {
                SetLeaderTarget(hit.transform);
                return;
            }
            LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
            if (Physics.Raycast(ray, out hit, 100, terrainMask.value))
            {
                // Example: clicks at 1.00 s and 1.15 s less than 10 units apart make a double
                // click with count 2. A third click at 1.30 s is then treated as a single click
                // that starts a new sequence, so three fast clicks never make two double clicks.
                float current = TimeControl.Instance.GetRealTime();
                //如果是在两次点击时间之内
                if (current - m_LastClickInfo.time < m_clickDouPreTime)
                {
                    //双次二次两个点击距离在误差范围内，认为是双击
                    if (m_LastClickInfo.m_count == 2)
                    {
                        HandleClickOneData(current, hit.point);                       
                    }
                    else if (Vector3.Distance(m_LastClickInfo.clickPoint, hit.point) < m_DoubleClickDistanceLimit)
                    {
                        m_LastClickInfo.time = current;
                        m_LastClickInfo.clickPoint = hit.point;
                        m_LastClickInfo.m_count = 2;
                        OnDoubleClick(hit.point);
                    }
                    else
                    {//如果不在误差范围内，当单击处理
                        HandleClickOneData(current, hit.point);
                       
                    }
                }
                else
                {//如果不在两次点击时间之内,当单击处理                    
                    HandleClickOneData(current, hit.point);                    
                }
                return;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {//鼠标按键抬起
            // The release only acts if the press began in the battle area rather than on UI.
            if (!isBattleDown)
            {
                return;
            }
            isBattleDown = false;
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            // A release over a living object does nothing. Over terrain it sends another
            // click-move, so a press and release on terrain can each send one.
            if (Physics.Raycast(ray, out hit, 100, mask.value))
            {
                return;
            }
            LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
            if (Physics.Raycast(ray, out hit, 100, terrainMask.value))
            {
                OnHitClickLeader(hit.point);
            }

        }
        else if (Input.GetMouseButton(0))
        {//鼠标按键按下状态
            if (!isBattleDown)
            {//如果不是在战斗区域按下，防止UI按下的时候透过点击
                return;
            }
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            // While the button is held, each frame over terrain sends a drag-move to the hit
            // point; frames over a living object are skipped.
            if (Physics.Raycast(ray, out hit, 100, mask.value))
            {
                return;
            }
            LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
            if (Physics.Raycast(ray, out hit, 100, terrainMask.value))
            {
                OnHitMoveLeader(hit.point);
                return;
            }

        }
    }
}

