/*
 * Runs the city hub scene: it loads the map, spawns the local hero, map NPCs and other players,
 * and moves the hero by tap-to-move or by virtual joystick while reporting positions onward in
 * tenths of a unit. Active must run first, because it fills terrainData, which OnInit and
 * CreateUnit read; CloseLoading later ends the loading state and enables input after short timers.
 * Update drives one of three modes each frame: arena heroes while jingjichangHeroList is
 * non-empty, only the local hero while the tower view is open, otherwise the city units plus click
 * handling and the walk-back-to-spawn check. Clicking a unit walks the hero to one unit short of
 * it, and UnitMoveBack fires the interaction once the hero is near. The static lastPosition
 * carries the hero's position between scene instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class LogicCityScene : LogicSceneBase
{

    /// <summary>
    /// Loading bar steps: Update advances count by one per frame up to loadMaxCount - 1, so the bar
    /// reaches at most 19/20 until loading ends.
    /// </summary>
    private int loadMaxCount = 20;
    private bool bLoading;
    private int count;
    /// <summary>
    /// Scene id used for both the scene config and the terrain data lookups.
    /// </summary>
    private int mapid = 7030201;

    /// <summary>
    /// Holds the local hero, every map NPC, the mystery merchant and other players; GetUnit, Update
    /// and OnDestroy all walk this list.
    /// </summary>
    private List<Unit> cityUnitList = new List<Unit>();

    /// <summary>
    /// Written into the local hero's attributes, and multiplied by METRE_CHANGE for other players.
    /// </summary>
    private int moveSpeed = 45;
    private TerrainEditor.TerrainEditorData terrainData;
    private Hero MyMoveHero;
    /// <summary>
    /// Camera lift applied on init and restored each time the mouse button is released.
    /// </summary>
    private float maxUpdistance = 1.3f;

    /// <summary>
    /// Stays true until the hero first moves 3 or more units from bornPos, so the scene does not
    /// leave at once from the spawn point.
    /// </summary>
    private bool bInBorn = true;
    private Vector3 bornPos = Vector3.zero;
    /// <summary>
    /// Static, so it outlives this scene instance; a non-zero value makes CreateUnit spawn the hero
    /// there instead of at bornPos.
    /// </summary>
    public static Vector3 lastPosition = Vector3.zero;

    /// <summary>
    /// Static and persisted to PlayerPrefs by SetControlModel; decides between terrain tap moves
    /// and the joystick.
    /// </summary>
    public static EBattleOperationModel controlModel = EBattleOperationModel.EBattleOperationModel_Click;

    /// <summary>
    /// Last tap target; OnClickMove ignores new taps within 1 unit of it.
    /// </summary>
    private Vector3 lastClick = Vector3.zero;

    /// <summary>
    /// Last destination sent onward; sendMove only sends when the new one is more than 1 unit away.
    /// </summary>
    private Vector3 lastSendDes = Vector3.zero;
    private GameObject jingjichangObj = null;
    private GameObject paTaObj = null;

    private Vector3 lastJoyPositionSend = Vector3.zero;
    private List<Unit> jingjichangHeroList = new List<Unit>();

    /// <summary>
    /// Set by GotoMain so the return-to-main transition starts once; OnInit clears it.
    /// </summary>
    private bool isGotoMain;
    /// <summary>
    /// Stays false until 0.8 s after CloseLoading runs; CheckClick ignores all input until then.
    /// </summary>
    private bool isCheckUpdate;
    /// <summary>
    /// Together with lastNpcSayid, suppresses a repeated speech bubble for the same NPC within 3
    /// seconds.
    /// </summary>
    private float lastTimeSay;
    private int lastNpcSayid;

    public override void OnInit()
    {
        // Needs terrainData already set by Active; otherwise the terrainData reads below throw.
        base.OnInit();
        isCheckUpdate = false;
        isGotoMain = false;
        isCanGotomain = false;
        lastClick = Vector3.zero;

        GlobalScripts.Instance.mGameCamera.bLockTarget = false;
        GlobalScripts.Instance.mGameCamera.targetDistance = 0.0f;
        GlobalScripts.Instance.mGameCamera.needDamping = true;
        GlobalScripts.Instance.mGameCamera.damping = 4;
        if (terrainData.GameCamera != null)
        {
            GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
        }

        GlobalScripts.Instance.mGameCamera.maxDistance = 20;
        GlobalScripts.Instance.mGameCamera.xAngel = -90;
        GlobalScripts.Instance.mGameCamera.yAngel = 20;
        GlobalScripts.Instance.mGameCamera.distance = 14.0f;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(25);

        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.UpDistance = maxUpdistance;
        // The arena and tower roots start hidden; OpenJingjichang and OpenPata show them again.
        jingjichangObj = GameObject.Find("jingjichang");
        if (jingjichangObj != null)
        {
            jingjichangObj.SetActive(false);
        }
        paTaObj = GameObject.Find("pata");
        if (paTaObj != null)
        {
            paTaObj.SetActive(false);
        }
        CreateUnit();


        // GetInt returns 0 when the key is absent, and 0 is replaced by the joystick mode as the
        // default.
        int t = PlayerPrefs.GetInt("EBattleOperationModel");
        if (t == 0)
        {
            t = (int)EBattleOperationModel.EBattleOperationModel_Easyjoy;
        }
        SetControlModel(t);
        // The effect package is spawned at the hero spawn point once its resource finishes
        // loading.
        bornPos = terrainData.HeroBornData.Pos.GetVector3();
        Singleton<ResourceManager>.Instance.CreateResource("cj_csm_effectpkg", delegate(int id, System.Object param)
        {
            GameObject go = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource("cj_csm_effectpkg")) as GameObject;
            go.transform.position = bornPos;
        }, null, null);
        bInBorn = true;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // In the tower the hero sits under the tower object, and OpenPata has already saved the
        // city position, so it is not overwritten here.
        if (!bPata)
        {
            lastPosition = MyMoveHero.Position;
        }
        bPata = false;
        MyMoveHero = null;
        // Every unit's resources are released before the lists are cleared, and the arena heroes
        // are released as well.
        for (int i = 0; i < cityUnitList.Count; i++)
        {
            cityUnitList[i].ReleaseResource(true);
        }
        cityUnitList.Clear();

        for (int i = 0; i < jingjichangHeroList.Count; i++)
        {
            jingjichangHeroList[i].ReleaseResource(true);
        }
        jingjichangHeroList.Clear();
        // The joystick is only hidden when it was in use.
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
        Singleton<ResourceManager>.Instance.ReleaseResource("cj_csm_effectpkg");
    }

    public override void Active()
    {
        // When either lookup fails, the method logs and returns before bLoading is set, so Update
        // does not show loading progress.
        GlobalScripts.Instance.mGameCamera.UpDistance = 0.0f;
        base.Active();
        SceneConfig cfg = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        if (cfg == null)
        {
            Debug.LogError("SceneConfig==null mapid= " + mapid);
            return;
        }

        terrainData = Singleton<DataManager>.Instance.GetTerrainData(mapid);
        if (terrainData == null)
        {
            Debug.LogError(" 地编数据错误 null id=" + mapid);
            return;
        }
        // Restarts the progress counter; bLoading stays true until CloseLoading's timer clears it.
        bLoading = true;
        count = 0;

        LoadScene(cfg.Res_loc);
    }
    public override void Deactive()
    {
        base.Deactive();

        AudioTools.StopMusic();
        GlobalScripts.Instance.mGameCamera.UpDistance = 0.0f;
        HideEasyTouch();
    }

    public override void Update()
    {
        if (!bLoading)
        {
            // An arena session takes priority: while arena heroes exist, city units and input are
            // not updated at all.
            if (jingjichangHeroList.Count > 0)
            {
                for (int i = 0; i < jingjichangHeroList.Count; i++)
                {
                    jingjichangHeroList[i].UpdateUnitState(Time.deltaTime);
                }
            }
            else if (bPata)
            {
                MyMoveHero.UpdateUnitState(Time.deltaTime);
            }
            else
            {
                for (int i = 0; i < cityUnitList.Count; i++)
                {
                    cityUnitList[i].UpdateUnitState(Time.deltaTime);
                }
                CheckClick();

                // Hysteresis around the spawn point: leaving the 3-unit radius arms the check, and
                // returning within 1.5 units calls GotoMain. The band from 1.5 to 3 changes
                // nothing.
                if (!isGotoMain)
                {
                    float dis = Vector3.Distance(MyMoveHero.Position, bornPos);
                    if (dis < 3)
                    {
                        if (dis < 1.5f && !bInBorn)
                        {
                            GotoMain();
                        }
                    }
                    else
                    {
                        bInBorn = false;
                    }
                }
            }
        }
        else
        {
            if (count < loadMaxCount - 1)
            {
                count++;
            }
            // Example: after 5 loading frames the bar shows 5/20 = 0.25; it holds at 0.95 from
            // frame 19 onward.
            float nPercent = (float)count / (float)loadMaxCount;
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingProgressbar, nPercent);
        }
    }

    void CreateUnit()
    {
        HeroAttribute attr = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();


        Hero unit = new Hero(attr.UID, attr.HeroID);

        cityUnitList.Add(unit);
        // Every shown hero uses the scene's fixed speed, whatever the attribute held.
        attr.EAID_MoveSpeed = moveSpeed;
        unit.initAttribute(attr);

        bornPos = terrainData.HeroBornData.Pos.GetVector3();
        if (lastPosition != Vector3.zero)
        {
            unit.tempPosition = lastPosition;
        }
        else
        {
            unit.tempPosition = bornPos;

        }
        unit.tempRotation = terrainData.HeroBornData.Rot.getQuaternaion();
        MyMoveHero = unit;
        // The camera target, name plate and title icon can only be set once the model has loaded,
        // so they run in the callback; CloseLoading is also started from here.
        unit.LoadInstanceResrouces((object LoadBack) =>
        {
            unit.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(unit.RootTrans, true);

            CloseLoading();
            unit.VisibleName(true);
            unit.SetName(attr.Name);
            if (!string.IsNullOrEmpty(attr.TitleStr))
            {
                unit.VisibleGuidIcon(true, attr.TitleStr);
            }
        }, null);



        // Every monster spawn point of every group becomes an NPC in cityUnitList.
        for (int i = 0; i < terrainData.GroupMonsterbornDataList.Count; i++)
        {
            List<TerrainEditor.TerrainMonsterBornData> list = terrainData.GroupMonsterbornDataList[i].MonsterbornDataList;
            for (int j = 0; j < list.Count; j++)
            {
                TerrainEditor.TerrainMonsterBornData data = list[j];
                NPC npc = new NPC(data.UniqueId, data.MonsterID);
                npc.tempPosition = data.Pos.GetVector3();
                npc.tempRotation = data.Rot.getQuaternaion();
                // Path index 0 means the NPC stands still and 100 means random roaming. Any other
                // value is 1-based, so index 3 selects GroupPathPointList[2].
                if (data.UserPathPointIndex > 0)
                {
                    if (data.UserPathPointIndex == 100)
                    {
                        npc.SetRandomRun();
                    }
                    else
                    {
                        npc.SetPath(terrainData.GroupPathPointList[data.UserPathPointIndex - 1].PathPointList);
                    }
                }

                cityUnitList.Add(npc);
                npc.LoadInstanceResrouces((object LoadBack) =>
                {
                    npc.Instance();

                }, null);
            }
        }


    }

    /// <summary>
    /// Adds an NPC with fixed uid and id at the first point of the fourth path list, turned 70
    /// degrees about Y.
    /// </summary>
    public void AddMysteryMerchant()
    {
        NPC npc = new NPC(33, 7010120);
        TerrainEditor.TerrainPathPointList pointlist = terrainData.GroupPathPointList[3];
        npc.tempPosition = pointlist.PathPointList[0].Pos.GetVector3();
        npc.tempRotation = Quaternion.Euler(new Vector3(0, 70, 0));

        cityUnitList.Add(npc);
        npc.LoadInstanceResrouces((object LoadBack) =>
        {
            npc.Instance();

        }, null);
    }

    /// <summary>
    /// Looks the unit up by uid in cityUnitList and only logs when no unit matches.
    /// </summary>
    public void ChangeNpcName(int Uid, string name)
    {
        Unit t = GetUnit(Uid);
        if (t != null)
        {
            t.SetName(name);
        }
        else
        {
            Debug.LogError("ChangeNpcName  not find uid=" + Uid + " info=" + name);
        }
    }

    /// <summary>
    /// An empty or null title hides the icon; any other string shows it.
    /// </summary>
    public void ChangeTitle(string str)
    {
        if (MyMoveHero != null)
        {
            if (!string.IsNullOrEmpty(str))
            {
                MyMoveHero.VisibleGuidIcon(true, str);
            }
            else
            {
                MyMoveHero.VisibleGuidIcon(false, str);
            }
        }
    }

    /// <summary>
    /// Rebuilds the local hero from the current show info at the same position and rotation. The
    /// new hero gets UID 0 and is appended to cityUnitList.
    /// </summary>
    public void ChangeShowHero()
    {
        Vector3 pos = MyMoveHero.Position;
        Quaternion rot = MyMoveHero.Rotation;

        MyMoveHero.ReleaseResource(true);
        MyMoveHero = null;

        HeroAttribute attr = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();

        Hero unit = new Hero(0, attr.HeroID);

        cityUnitList.Add(unit);
        attr.EAID_MoveSpeed = moveSpeed;
        unit.initAttribute(attr);
        unit.tempPosition = pos;
        unit.tempRotation = rot;
        MyMoveHero = unit;
        unit.LoadInstanceResrouces((object LoadBack) =>
        {
            unit.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(unit.RootTrans, true);

            unit.VisibleName(true);
            unit.SetName(attr.Name);
            if (!string.IsNullOrEmpty(attr.TitleStr))
            {
                unit.VisibleGuidIcon(true, attr.TitleStr);
            }
        }, null);
    }

    /// <summary>
    /// Applies the mode and stores the raw int, which OnInit reads back on the next entry.
    /// </summary>
    public void SetControlModel(int type)
    {
        controlModel = (EBattleOperationModel)type;
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
        {
            HideEasyTouch();
        }
        else
        {
            ShowEasyTouch();
        }
        PlayerPrefs.SetInt("EBattleOperationModel", type);
    }

    /// <summary>
    /// Starts two one-shot timers; each callback first disposes its own timer.
    /// </summary>
    void CloseLoading()
    {
        Singleton<TimerManager>.Instance.Schedule(0.4f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            // Clearing bLoading here switches Update from the progress bar to gameplay.
            bLoading = false;
            //打开ui
            Singleton<GameToLuaInterface>.Instance.CloseLoading();

            // Positions go out as integer tenths of a unit, truncated: x = 12.34 becomes 123.
            Singleton<GameToLuaInterface>.Instance.EnterMap((int)(MyMoveHero.Position.x * 10.0f), (int)(MyMoveHero.Position.y * 10.0f), (int)(MyMoveHero.Position.z * 10.0f));
            Singleton<GameToLuaInterface>.Instance.OpenCityUI();
        }, true);


        // Only on a first entry (no saved position) is the camera dropped 25 units in local Y; in
        // both cases input is enabled after 0.8 s.
        if (lastPosition == Vector3.zero)
        {
            Singleton<TimerManager>.Instance.Schedule(0.8f, delegate(Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                //camera的动画 
                Vector3 tv = GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition;
                GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition = new Vector3(tv.x, tv.y - 25, tv.z);
                isCheckUpdate = true;
            }, true);
        }
        else
        {
            Singleton<TimerManager>.Instance.Schedule(0.8f, delegate(Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                isCheckUpdate = true;
            }, true);
        }
        SceneConfig cfg = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        AudioTools.PlayMusic(cfg.Soundbg, 1, true);
        isCanGotomain = false;
        // Marks city entry; CheckClick ignores the upward swipe for 2 seconds after this.
        cityTime = Time.time;
        // After a 2 s delay, this house object tweens down from y 0.39 to y -1.35; GotoMain plays
        // the same tween back up.
        GameObject jiedao = GameObject.Find("jiedao/StaticObject/House 51");
        if (jiedao != null)
        {
            TweenPosition tp = jiedao.GetComponent<TweenPosition>();
            tp.enabled = true;
            tp.from = new Vector3(14.76f, 0.39f, 15.37f);
            tp.to = new Vector3(14.76f, -1.35f, 15.37f);
            tp.delay = 2;
            tp.ResetToBeginning();
            tp.PlayForward();
        }
    }

    private float cityTime = 0;
    /// <summary>
    /// Runs each gameplay frame while no arena or tower view is open. A press can pick a unit or
    /// move the hero, a held drag can trigger GotoMain, and releasing over the same unit interacts
    /// with it.
    /// </summary>
    private void CheckClick()
    {
        // Touches on UI, an active transition, or the first 0.8 s after loading are ignored.
        if (UICamera.isUISelected || isGotoMain)
        {
            return;
        }

        if (!isCheckUpdate)
        {
            return;
        }
        // 鼠标左键就做移动处理
        if (Input.GetMouseButtonDown(0))
        {
            // The press position is the reference for the swipe test below.
            startx = Input.mousePosition.x;
            isCanGotomain = true;
            starty = Input.mousePosition.y;
            LayerMask lifeMask = 1 << LayerMask.NameToLayer("Life");
            //生命
            Ray curRay = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            // Reset on every press, so a release only counts as a unit click when this same press
            // began on that unit.
            lastClickID = 0;
            RaycastHit curHit;
            if (Physics.Raycast(curRay, out curHit, 100f, lifeMask.value))
            {
                UnitMonoBehaviour t = curHit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                if (t != null)
                {
                    lastClickID = t.OwnerUID;
                }
                // A press on a unit never moves the hero over the terrain.
                return;
            }

            if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
            {
                LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(curRay, out curHit, 100f, terrainMask.value))
                {
                    OnClickMove(curHit.point);
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            // More than 100 pixels of sideways drift turns the gesture into something other than a
            // return swipe.
            if (Mathf.Abs(startx - Input.mousePosition.x) > 100)
            {
                if (isCanGotomain)
                {
                    isCanGotomain = false;
                }
            }

            if ((Time.time - cityTime) < 2)
            {
                isCanGotomain = false;
            }
            if (isCanGotomain)
            {
                // Mouse y grows upward, so this fires when the pointer is over 260 pixels above
                // the press point, for example from y 100 to y 400.
                if (starty - Input.mousePosition.y < -260)
                {
                    GotoMain();
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {

            GlobalScripts.Instance.mGameCamera.UpDistance = maxUpdistance;
            Ray curRay = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit curHit;
            //生命
            LayerMask lifeMask = 1 << LayerMask.NameToLayer("Life");

            if (Physics.Raycast(curRay, out curHit, 100f, lifeMask.value))
            {
                //OnCollider hit
                UnitMonoBehaviour t = curHit.transform.gameObject.GetComponent<UnitMonoBehaviour>();

                // The unit under the release point must match the unit pressed, so dragging from
                // one unit to another does nothing.
                if (t != null && lastClickID == t.OwnerUID)
                {
                    ClickUnit(lastClickID);
                }
                return;
            }
        }
        else if (Input.GetMouseButton(0) && controlModel == EBattleOperationModel.EBattleOperationModel_Click)
        {
            Ray curRay = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit tHit;
            LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
            if (Physics.Raycast(curRay, out tHit, 100f, terrainMask.value))
            {
                OnClickMove(tHit.point);
                return;
            }
        }
    }

    /// <summary>
    /// Lowers the camera lift, asks for the main view once, and tweens the house from y -1.35 back
    /// up to y 0.39 with no delay.
    /// </summary>
    void GotoMain()
    {
        GlobalScripts.Instance.mGameCamera.UpDistance = -2.0f;
        isGotoMain = true;
        Singleton<GameToLuaInterface>.Instance.GoToMain();
        GameObject jiedao = GameObject.Find("jiedao/StaticObject/House 51");
        if (jiedao != null)
        {
            TweenPosition tp = jiedao.GetComponent<TweenPosition>();
            tp.enabled = true;
            tp.to = new Vector3(14.76f, 0.39f, 15.37f);
            tp.from = new Vector3(14.76f, -1.35f, 15.37f);
            tp.delay = 0;
            tp.ResetToBeginning();
            tp.PlayForward();
        }
    }

    void OnClickMove(Vector3 pos)
    {
        if (Vector3.Distance(lastClick, pos) < 1)
        {
            return;
        }
        lastClick = pos;

        // When StartMove returns false, the arrival callback is called directly.
        if (!MyMoveHero.StartMove(pos, MyMoveback))
        {
            MyMoveback();
        }

        sendMove(pos);
    }

    /// <summary>
    /// Coordinates are scaled by 10 and truncated, the same as in EnterMap, and only sent after a
    /// move of more than 1 unit.
    /// </summary>
    void sendMove(Vector3 des)
    {
        if (Vector3.Distance(lastSendDes, des) > 1)
        {
            lastSendDes = des;
            Singleton<GameToLuaInterface>.Instance.CityMove((int)(des.x * 10), (int)(des.y * 10), (int)(des.z * 10));
        }
    }

    void MyMoveback()
    {
    }

    long lastClickID = 0;
    private float startx = 0;
    private float starty = 0;

    private bool isCanGotomain = false;
    private Unit lastClickUnit;
    /// <summary>
    /// Clearing lastClickID stops a later release from clicking this unit again; lastClickUnit is
    /// kept for UnitMoveBack and ClosePata.
    /// </summary>
    void ClickUnit(long id)
    {
        lastClickID = 0;
        Unit unit = GetUnit(id);
        lastClickUnit = unit;
        if (unit == null)
        {
            return;
        }
        // Stops one unit short of the target along the line from the hero: hero at (0,0,0) and
        // unit at (4,0,0) give offset (1,0,0) and destination (3,0,0).
        Vector3 offseet = (unit.Position - MyMoveHero.Position).normalized * 1;
        Vector3 pos = unit.Position - offseet;
        // An unreachable destination still calls UnitMoveBack, which only acts if the hero is
        // already within 2 units.
        if (!AstarPath.active.IsPosCanReach(pos))
        {
            UnitMoveBack();
            return;
        }
        if (!MyMoveHero.StartMove(pos, UnitMoveBack))
        {
            UnitMoveBack();
        }
        sendMove(pos);
    }
    /// <summary>
    /// Arrival handler for ClickUnit, also called at once when a move cannot start. It interacts
    /// only when the hero is within 2 units of the clicked unit.
    /// </summary>
    void UnitMoveBack()
    {
        if (lastClickUnit == null)
        {
            return;
        }
        if (MyMoveHero == null)
        {
            return;
        }
        if (Vector3.Distance(MyMoveHero.Position, lastClickUnit.Position) < 2)
        {
            MyMoveHero.RootTrans.LookAt(lastClickUnit.Position);
            if (lastClickUnit.UnitType == EUnitType.Npc)
            {
                // Event 10020 is sent for every NPC arrival, even when the speech bubble is
                // throttled below.
                Singleton<LuaEventManager>.Instance.SendEvent(10020, lastClickUnit.UID);

                if ((Time.time - lastTimeSay) < 3 && lastNpcSayid == lastClickUnit.UID)
                {
                    return;
                }
                lastNpcSayid = (int)lastClickUnit.UID;
                lastTimeSay = Time.time;

                // The NPC config is looked up by the unit's UID cast to int, and text shorter than
                // 2 characters shows no bubble.
                NpcConfig npcdata = Singleton<DataManager>.Instance.GetNpcConfig((int)lastClickUnit.UID);
                if (npcdata != null && !string.IsNullOrEmpty(npcdata.Talkstr) && npcdata.Talkstr.Length >= 2)
                {
                    Singleton<DependResourceManager>.Instance.CreateResource("NpcSay_uipkg", delegate()
                    {
                        GameObject prefab = Singleton<ResourceManager>.Instance.GetResource("NpcSay_uipkg") as GameObject;
                        if (null != prefab)
                        {
                            GameObject go = GameObject.Instantiate(prefab) as GameObject;
                            WorldToScreenPosition wr = go.GetComponent<WorldToScreenPosition>();
                            if (wr != null)
                            {
                                // The bubble follows the NPC's head point, is shrunk to 0.01
                                // scale, and is destroyed after 5 seconds.
                                wr.parentTrans = lastClickUnit.VHeadPoint;
                            }
                            go.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

                            UILabel label = go.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                            label.text = npcdata.Talkstr;

                            GameObject.Destroy(go, 5);
                        }
                    });
                }
            }
            else
            {
                // Non-NPC units, such as other players, send event 10021 with their UID.
                Singleton<LuaEventManager>.Instance.SendEvent(10021, lastClickUnit.UID);
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first unit with a matching UID, or null.
    /// </summary>
    public Unit GetUnit(long id)
    {
        for (int i = 0; i < cityUnitList.Count; i++)
        {
            if (cityUnitList[i].UID == id)
            {
                return cityUnitList[i];
            }
        }
        return null;
    }

    public void GotoNpc(int UID)
    {

        ClickUnit(UID);
    }

    #region EasyTouch 控制

    /// <summary>
    /// Activates the joystick objects and subscribes the move handlers.
    /// </summary>
    public void ShowEasyTouch()
    {
        EasyJoystick.ShowDeadjoy = false;
        GameObject easyTouchObj = GameObject.Find("EasyTouchObj");
        if (easyTouchObj == null)
        {
            return;
        }
        // Returns as soon as an active child is met, so the handlers are not added a second time
        // when the joystick is already shown.
        for (int i = 0; i < easyTouchObj.transform.childCount; i++)
        {
            if (easyTouchObj.transform.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
            easyTouchObj.transform.GetChild(i).gameObject.SetActive(true);
        }
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
        Camera uiCamera = GameObject.Find("UIRoot_uipkg/Camera").GetComponent<Camera>();
        if (uiCamera != null)
        {
            EasyTouch.instance.enabledNGuiMode = true;

            // The UI camera is added once, so touches over the UI layer are left to the UI system.
            if (!EasyTouch.instance.nGUICameras.Contains(uiCamera))
            {
                EasyTouch.instance.nGUICameras.Add(uiCamera);
            }
            EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("UI");
        }
        else
        {
            Debug.Log("ShowEasyTouch    uiCamera  not fond ");
        }
    }

    /// <summary>
    /// Mirror of ShowEasyTouch: stops at the first inactive child, before unsubscribing.
    /// </summary>
    public void HideEasyTouch()
    {
        GameObject easyTouchObj = GameObject.Find("EasyTouchObj");
        if (easyTouchObj == null)
        {
            return;
        }
        for (int i = 0; i < easyTouchObj.transform.childCount; i++)
        {
            if (!easyTouchObj.transform.GetChild(i).gameObject.active)
            {
                return;
            }
            easyTouchObj.transform.GetChild(i).gameObject.SetActive(false);
        }
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    /// <summary>
    /// Releasing the stick puts the hero back to idle.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        MyMoveHero.setLifeState(ELifeState.Idle);
    }
    /// <summary>
    /// Moves the hero directly each frame instead of pathing. Heading is the stick angle plus the
    /// camera's xAngel, and the step is forward * MoveSpeed * deltaTime.
    /// </summary>
    void On_JoystickMove(MovingJoystick move)
    {
        if (MyMoveHero.getLifeState() != ELifeState.MainMove)
        {
            MyMoveHero.setLifeState(ELifeState.MainMove);
        }
        float angel = move.Axis2Angle(true);
        MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, angel + GlobalScripts.Instance.mGameCamera.xAngel, 0));

        Vector3 pos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
        bool bok = AstarPath.active.IsPosCanReach(pos);

        // If one step ahead is not reachable, a point five steps ahead is probed, and the move
        // still uses the one-step point when that probe passes.
        if (!bok)
        {
            Vector3 pos2 = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime * 5);
            bok = AstarPath.active.IsPosCanReach(pos2);
        }

        if (bok)
        {
            float value = AstarPath.active.GetYValueByPosXZ(pos);
            // An exact height match keeps the step as is. Otherwise a ray from the camera through
            // the step point picks the terrain height, falling back to the pathfinding Y.
            if (value == pos.y)
            {
                MyMoveHero.Position = pos;
            }
            else
            {
                Camera cc = GlobalScripts.Instance.mGameCamera.GetCamera();
                Ray sray = cc.ScreenPointToRay(cc.WorldToScreenPoint(pos));
                RaycastHit hit;
                LayerMask terrainMask = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(sray, out hit, 100f, terrainMask.value))
                {
                    MyMoveHero.Position = hit.point;
                }
                else
                {
                    MyMoveHero.Position = new Vector3(pos.x, value, pos.z);
                }

            }
            sendMove(MyMoveHero.Position);
        }
    }

    #endregion

    #region 同场景其他玩家

    /// <summary>
    /// Incoming coordinates are in tenths of a unit: x = 123 places the player at 12.3.
    /// </summary>
    public void AddOtherPlayer(int UID, int id, string name, int x, int y, int z, string wl, string wr, HeroAttribute ainfo)
    {
        Hero unit = new Hero(UID, id);
        cityUnitList.Add(unit);
        unit.BaseMoveSpeed = moveSpeed * GlobalVariable.METRE_CHANGE;
        unit.tempPosition = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
        unit.SetWeapon(wr, wl);
        unit.LoadInstanceResrouces((object LoadBack) =>
        {

            unit.Instance();
            unit.VisibleName(true);
            unit.SetName(name);
            // Red-name players get a red name plate, and titled players get the title icon.
            if (ainfo.BRedName)
            {
                unit.SetNameColor(Color.red);
            }
            if (!string.IsNullOrEmpty(ainfo.TitleStr))
            {
                unit.VisibleGuidIcon(true, ainfo.TitleStr);
            }
        }, null);
    }

    public void OtherPlayerMove(int UID, int x, int y, int z)
    {
        Unit unit = GetUnit(UID);
        if (unit != null)
        {

            // Before the model exists, only the spawn position is updated, so the player appears
            // at the latest location; after that the unit paths there.
            if (!unit.isInstanceOk)
            {
                unit.tempPosition = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
            }
            else
            {
                unit.StartMove(new Vector3(x * 0.1f, y * 0.1f, z * 0.1f), null);
            }
        }
    }

    /// <summary>
    /// Releases the unit's resources and removes it from cityUnitList so GetUnit no longer finds
    /// it.
    /// </summary>
    public void OtherPlayerLeave(int UID)
    {
        Unit unit = GetUnit(UID);
        if (unit != null)
        {
            unit.ReleaseResource(true);
            cityUnitList.Remove(unit);
        }
    }

    #endregion


    #region 竞技场
    public void OpenJingjichang()
    {
        // Shows the arena with short black fog, arena music and its own camera, and hides the
        // joystick.
        if (jingjichangObj != null)
        {
            jingjichangObj.SetActive(true);
            RenderSettings.fogStartDistance = 27;
            RenderSettings.fogEndDistance = 32;
            RenderSettings.fogColor = Color.black;
            AudioTools.PlayMusic("jjc_bj_soundpkg", 1, true);

            GameObject jiedaocamera = jingjichangObj.transform.FindChild("Camera").gameObject;
            jiedaocamera.SetActive(true);
            HideEasyTouch();

            GlobalScripts.Instance.mGameCamera.targetDistance = 1.4f;
            GlobalScripts.Instance.mGameCamera.UpDistance = 0.3f;
        }
    }

    /// <summary>
    /// Clearing the arena heroes makes Update return to the city branch. Fog, background music and
    /// the control mode's joystick state are then restored.
    /// </summary>
    public void CloseJingjichang()
    {
        if (jingjichangObj != null)
        {
            jingjichangObj.SetActive(false);
            GameObject jiedaocamera = jingjichangObj.transform.FindChild("Camera").gameObject;
            jiedaocamera.SetActive(false);
        }
        for (int i = 0; i < jingjichangHeroList.Count; i++)
        {
            jingjichangHeroList[i].ReleaseResource(true);
        }
        jingjichangHeroList.Clear();
        RenderSettings.fogStartDistance = -30;
        RenderSettings.fogEndDistance = 800;
        RenderSettings.fogColor = new Color(1.0f, 0.27058825f, 0.0f, 1.0f);
        SceneConfig cfg = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        AudioTools.PlayMusic(cfg.Soundbg, 1, true);

        if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
        {
            HideEasyTouch();
        }
        else
        {
            ShowEasyTouch();
        }
        GlobalScripts.Instance.mGameCamera.targetDistance = 0.0f;
        GlobalScripts.Instance.mGameCamera.UpDistance = 0.0f;
    }

    /// <summary>
    /// Places an arena hero in slot i and returns that slot's position on a 1334 x 750 canvas
    /// centred on (0,0).
    /// </summary>
    public Vector3 SetJingjiChangHero(int i, int heroID, string weaponID, string weaponID2)
    {
        // Slots 9 and above return (1000, 1000, 0) without creating a hero.
        if (i >= 9)
        {
            return new Vector3(1000, 1000, 0);
        }
        GameObject obj = GameObject.Find("jingjichang/point/" + i);
        if (obj == null)
        {
            Debug.LogError("i===" + i);
        }
        Hero hero = new Hero(i, heroID);
        hero.SetWeapon(weaponID, weaponID2);
        hero.LoadInstanceResrouces((object LoadBack) =>
        {

            hero.Instance();
            // The hero is parented under its slot point at local zero, faces -180 degrees, and
            // hides its blood bar.
            hero.RootTrans.parent = obj.transform;
            hero.RootTrans.localPosition = Vector3.zero;

            hero.VisibelBloodBar(false);

            hero.setLifeState(ELifeState.HeroShow);
            hero.RootTrans.localRotation = Quaternion.Euler(new Vector3(0, -180, 0));
            hero.RootTrans.localScale = Vector3.one;
            if (i == 1)//坐在椅子上的那个人
            {
                hero.SetSitDown();
            }
            // Slot 0 plays its point's tween and walks for 1.1 s before returning to the show
            // pose; slot 1 is seated.
            if (i == 0)
            {
                TweenPosition tp = obj.GetComponent<TweenPosition>();
                if (tp != null)
                {
                    tp.ResetToBeginning();
                    tp.PlayForward();
                }

                hero.setLifeState(ELifeState.MainMove);
                Singleton<TimerManager>.Instance.Schedule(1.1f, delegate(Timer timer)
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    hero.setLifeState(ELifeState.HeroShow);
                }, true);
            }

        }, null);
        // The hero joins the list before its model loads, so Update switches to the arena branch
        // at once.
        jingjichangHeroList.Add(hero);
        GameObject jiedao = GameObject.Find("jingjichang/Camera");
        Camera jc = jiedao.GetComponent<Camera>();
        Vector3 temp = jc.WorldToViewportPoint(obj.transform.position);
        temp.z = 0;
        // Screen size cancels out, so this is viewport * 1334 - 667: viewport x 0.75 maps to 333.5
        // and 0.5 maps to 0.
        temp.x = temp.x * Screen.width * 1334f / Screen.width - 1334f / 2.0f;
        temp.y = temp.y * Screen.height * 750f / Screen.height - 750f / 2.0f;
        return temp;
    }
    #endregion

    #region 爬塔相关
    private bool bPata = false;
    /// <summary>
    /// Saves the city position, then seats the hero under the tower's heropos with a close, wide
    /// camera. The hero walks for 1.1 s before taking the show pose.
    /// </summary>
    public void OpenPata()
    {
        bPata = true;
        paTaObj.SetActive(true);
        HideEasyTouch();
        lastPosition = MyMoveHero.Position;
        Transform heropos = paTaObj.transform.FindChild("heropos");
        MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, -180, 0));
        MyMoveHero.RootTrans.parent = heropos;
        MyMoveHero.RootTrans.localPosition = Vector3.zero;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(50);
        //相机
        GlobalScripts.Instance.mGameCamera.xAngel = -180;
        GlobalScripts.Instance.mGameCamera.UpDistance = 1.48f;

        GlobalScripts.Instance.mGameCamera.distance = 4.75f;
        GlobalScripts.Instance.mGameCamera.yAngel = 1.0f;

        GlobalScripts.Instance.mGameCamera.targetDistance = 0.0f;

        GlobalScripts.Instance.mGameCamera.SetTarget(MyMoveHero.RootTrans, true);

        TweenPosition tp = heropos.GetComponent<TweenPosition>();
        if (tp != null)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
        }


        MyMoveHero.setLifeState(ELifeState.MainMove);
        Singleton<TimerManager>.Instance.Schedule(1.1f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            MyMoveHero.setLifeState(ELifeState.HeroShow);
        }, true);
    }

    /// <summary>
    /// Unparents the hero, puts it back at the saved city position facing the last clicked unit,
    /// and restores the city camera and control mode.
    /// </summary>
    public void ClosePata()
    {
        bPata = false;

        if (paTaObj != null)
        {
            paTaObj.SetActive(false);
        }
        MyMoveHero.RootTrans.parent = null;
        MyMoveHero.Position = lastPosition;
        if (lastClickUnit != null)
        {
            MyMoveHero.RootTrans.LookAt(lastClickUnit.Position);
        }

        GlobalScripts.Instance.mGameCamera.xAngel = -90;

        GlobalScripts.Instance.mGameCamera.SetFieldOfView(25);

        GlobalScripts.Instance.mGameCamera.UpDistance = 1.3f;

        GlobalScripts.Instance.mGameCamera.distance = 14.0f;
        GlobalScripts.Instance.mGameCamera.yAngel = 20;

        GlobalScripts.Instance.mGameCamera.SetTarget(MyMoveHero.RootTrans, true);
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
        {
            HideEasyTouch();
        }
        else
        {
            ShowEasyTouch();
        }
        GlobalScripts.Instance.mGameCamera.targetDistance = 0.0f;
        GlobalScripts.Instance.mGameCamera.UpDistance = 0.0f;

    }

    /// <summary>
    /// Moves heropos, and with it the child hero, along heropos_1 to heropos_2 at linear speed 10
    /// while the hero plays its move state.
    /// </summary>
    public void PataBattleStart()
    {
        Transform t1 = paTaObj.transform.FindChild("heropos_1");
        Transform t2 = paTaObj.transform.FindChild("heropos_2");
        Transform hp = paTaObj.transform.FindChild("heropos");

        Transform[] trans = new Transform[] { t1, t2};
        Hashtable args = new Hashtable();
        args.Add("path", trans);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("speed", 10.0f);

        args.Add("movetopath", true);
        MyMoveHero.setLifeState(ELifeState.MainMove);
        
        iTween.MoveTo(hp.gameObject, args);


    }
    #endregion
}
