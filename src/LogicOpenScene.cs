/*
 * Runs an open-world scene: it loads the terrain data for the current map id, spawns the local
 * hero and keeps a single unit list of players, gatherable mines and monsters that the
 * server-facing Lua layer adds, moves and removes through the public methods. Each frame, Update
 * advances every unit, reads mouse input and tracks whether the hero stands inside the safe radius
 * around the spawn point. Movement comes from click-to-move raycasts or an on-screen joystick, and
 * the destinations are sent to Lua as integers scaled by ten. A PK fight sets the shared bBattle
 * flag, hides all units and hands frame updates to BattleLogic until PKMonsterBack restores the
 * scene and the camera.
 */
using UnityEngine;
using System.Collections.Generic;
using TerrainEditor;

///////////////////////////////////////////////////////////////////////////可采集物体//////怪物
public class LogicOpenScene : LogicSceneBase
{
    /// <summary>
    /// Static, so it persists between scene instances; it is the key for every scene config and
    /// terrain data lookup in this class.
    /// </summary>
    public static int mapid = 7030201;
    /// <summary>
    /// Saved in OnDestroy and read by CreateUnit, so the hero respawns where it left; Vector3.zero
    /// means no saved spot, and the terrain spawn point is used instead.
    /// </summary>
    public static Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Set true in OnInit and false in Deactive; no code in this class reads it.
    /// </summary>
    public static bool bOpenScene = false;
    /// <summary>
    /// Static, so the chosen input mode survives scene changes; it also decides whether OnDestroy,
    /// ChangePKMonster and PKMonsterBack hide or show the joystick.
    /// </summary>
    public static EBattleOperationModel controlModel = EBattleOperationModel.EBattleOperationModel_Click;
    /// <summary>
    /// While true, Update skips the open-scene unit loop and calls BattleLogic.Update, and units
    /// created in the meantime are parked far away with bAddInHide set.
    /// </summary>
    public static bool bBattle = false;  //战斗中

    /// <summary>
    /// Set in Active before the scene loads; within this class it is cleared only in
    /// ForceSetMyPosition, so the unit loop and click handling stay off until that call arrives.
    /// </summary>
    private bool bLoading;//正在加载资源
    private TerrainEditor.TerrainEditorData terrainData; //场景原始数据
    public Hero MyMoveHero;
    /// <summary>
    /// Holds every unit in the scene, the local hero included, and lookups by UID scan it linearly.
    /// </summary>
    public List<Unit> UnitList = new List<Unit>();
    /// <summary>
    /// Written into the local hero's move speed attribute; for other players it is multiplied by
    /// GlobalVariable.METRE_CHANGE before use.
    /// </summary>
    private int moveSpeed = 45;
    /// <summary>
    /// Set to the terrain's hero spawn position; the safe zone is the sphere of radius safeDistance
    /// around it.
    /// </summary>
    private Vector3 SafePos; //安全区
    /// <summary>
    /// Remembers the last safe-zone state, so the Lua enter and leave notifications fire once per
    /// crossing and not every frame.
    /// </summary>
    private bool isInsafe;
    private float safeDistance = 10f;
    /// <summary>
    /// Reads terrainData, so Active must already have loaded it for the current mapid; otherwise
    /// the camera setup below fails.
    /// </summary>
    public override void OnInit()
    {
        bBattle = false;
        cityTime = 0;
        bOpenScene = true;
        isInsafe = false;
        base.OnInit();
        lastClick = Vector3.zero;

        // These camera values match those that PKMonsterBack restores after a fight, so a change
        // here probably belongs there as well.
        GlobalScripts.Instance.mGameCamera.targetDistance = 0f;
        GlobalScripts.Instance.mGameCamera.needDamping = true;
        GlobalScripts.Instance.mGameCamera.damping = 4f;
        if (null != terrainData.GameCamera)
        {
            GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
            GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
        }

        GlobalScripts.Instance.mGameCamera.maxDistance = 20f;
        GlobalScripts.Instance.mGameCamera.distance = 12f;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.UpDistance = 0f;

        CreateUnit();
        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 is mapped to click mode so that a
        // first run starts in click mode.
        int type = PlayerPrefs.GetInt("EBattleOperationModel");

        if (type == 0)
        {
            type = (int)EBattleOperationModel.EBattleOperationModel_Click;
        }
        SetControlModel(type);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Stored before the hero reference is cleared, so that CreateUnit can place the next hero
        // here.
        lastPosition = MyMoveHero.Position;
        MyMoveHero = null;
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
    }

    /// <summary>
    /// Resolves the scene config and terrain data for mapid and stops with an error log if either
    /// is missing, which leaves bLoading unchanged and skips LoadScene.
    /// </summary>
    public override void Active()
    {
        base.Active();
        SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        if (null == config)
        {
            Debug.LogError("SceneConfig==null mapid= " + mapid);
            return;
        }
        terrainData = Singleton<DataManager>.Instance.GetTerrainData(mapid); //场景原始数据
        if (terrainData == null)
        {
            Debug.LogError("@@ 林远 地编数据错误 null id=" + mapid);

            return;
        }
        // The safe zone is centred on the hero spawn point, not on lastPosition.
        SafePos = terrainData.HeroBornData.Pos.GetVector3();
        bLoading = true;
        LoadScene(config.Res_loc);
      
    }

    /// <summary>
    /// Releases the resources of every unit and empties the list; if a fight is still running, it
    /// also ends it in BattleLogic so the battle state does not leak into the next scene.
    /// </summary>
    public override void Deactive()
    {
        base.Deactive();
        AudioTools.StopMusic();
        GlobalScripts.Instance.mGameCamera.UpDistance = 0;
        HideEasyTouch();

        bOpenScene = false;
        for (int i = 0; i < UnitList.Count; i++)
        {
            UnitList[i].ReleaseResource(true);
        }
        UnitList.Clear();
        if (bBattle)
        {
            bBattle = false;
            Singleton<BattleLogic>.Instance.BattleEnd();
        }
    }
    /// <summary>
    /// 清除当前room 其他非本地玩家资源
    /// </summary>
    public void ReleaseOthers()
    {
        // Units whose UID is not the local server id are released; afterwards the list is rebuilt
        // so that it holds only MyMoveHero.
        int uid = Singleton<GameToLuaInterface>.Instance.GetMyServerID();

        for (int i = 0; i < UnitList.Count; i++)
        {
            if (uid != UnitList[i].UID)
            {
                UnitList[i].ReleaseResource(true);
            }
        }
        UnitList.Clear();
        UnitList.Add(MyMoveHero);
    }

    /// <summary>
    /// Store the screen position of the last left-button press.
    /// </summary>
    float startx;
    float starty;
    /// <summary>
    /// Runs one of two modes: outside a fight and after loading, it updates the units, handles
    /// clicks and tracks the safe zone; during a fight it forwards to BattleLogic only.
    /// </summary>
    public override void Update()
    {
        if (!bLoading && !bBattle)
        {
            for (int i = 0; i < UnitList.Count; i++)
            {
                UnitList[i].UpdateUnitState(Time.deltaTime);
                // Units that arrived during a fight were parked far off; once the fight is over
                // they jump to the tempPosition saved for them and the flag is cleared.
                if (UnitList[i].bAddInHide)
                {
                    UnitList[i].Position = UnitList[i].tempPosition;
                    UnitList[i].bAddInHide = false;
                }
            }
            CheckClick();
           
            // Strict less-than: at exactly safeDistance (10) the hero counts as outside.
            if (Vector3.Distance(MyMoveHero.Position, SafePos) < safeDistance)
            {
                if (!isInsafe)
                {
                    isInsafe = true;
                    Singleton<GameToLuaInterface>.Instance.OpenScene_InSafe();
                    // A pending GotoSafe request is completed here if the hero walks into the
                    // radius before the move callback fires.
                    if (bsafeMoveBack)
                    {
                        safemoveBack();
                    }
                }
            }
            else
            {
                if (isInsafe)
                {
                    isInsafe = false;
                    Singleton<GameToLuaInterface>.Instance.OpenScene_LeaveSafe();
                }
            }
        }
        else if (bBattle)
        {
            Singleton<BattleLogic>.Instance.Update();
        }
    }

    /// <summary>
    /// A hero in the Disapper state counts as safe, whatever its position.
    /// </summary>
    public bool BInSafe()
    {
        if (MyMoveHero.getLifeState() == ELifeState.Disapper)
            return true;
        if (Vector3.Distance(MyMoveHero.Position, SafePos) < safeDistance)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the local hero from the Lua-side show info, adds it to UnitList and sets its spawn
    /// pose; the model loads asynchronously, and the callback then attaches the camera, closes
    /// loading and sets the name and title.
    /// </summary>
    private void CreateUnit()
    {
        Singleton<GameToLuaInterface>.Instance.OpenOpenSceneMainUI();
        HeroAttribute attribute = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();
        Hero hero = new Hero(Singleton<GameToLuaInterface>.Instance.GetMyServerID(), attribute.HeroID);
        UnitList.Add(hero);
        // Overrides the move speed in the attribute object before initAttribute reads it.
        attribute.EAID_MoveSpeed = moveSpeed;
        hero.initAttribute(attribute);
        if (lastPosition != Vector3.zero)
        {
            hero.tempPosition = lastPosition;
        }
        else
        {
            hero.tempPosition = terrainData.HeroBornData.Pos.GetVector3();
        }

        hero.tempRotation = terrainData.HeroBornData.Rot.getQuaternaion();
        MyMoveHero = hero;
        // The callback runs after the model resources load, so the camera target and the name can
        // only be set once the instance exists.
        hero.LoadInstanceResrouces(delegate(object LoadBack)
        {
            hero.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(hero.RootTrans, true);
            CloseLoading();



            hero.VisibleName(true);
            SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            // In scenes of the Opensevice sub type the name gets the server number and a suffix,
            // e.g. name "A" on server 3 shows as "A 3服".
            if (config.Sub_type == (int)SceneBaseType.Opensevice)
            {
                hero.SetName(attribute.Name + " " + attribute.Serverid + "服");
            }
            else
            {
                hero.SetName(attribute.Name);
            }
            if (!string.IsNullOrEmpty(attribute.TitleStr))
            {
                hero.VisibleGuidIcon(true, attribute.TitleStr);
            }
        }, null);
    }

    /// <summary>
    /// A null or empty title hides the title icon; any other string shows it with that text.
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
    /// Swaps the local hero's model while keeping its UID, position and rotation: the old model is
    /// released, its list entry is replaced by a new Hero and the same load callback as in
    /// CreateUnit runs again.
    /// </summary>
    public void ChangeShowHero()
    {
        Vector3 tempPos = MyMoveHero.Position;
        Quaternion tempQ = MyMoveHero.Rotation;
        MyMoveHero.ReleaseResource(true);
        HeroAttribute attribute = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();
        Hero hero = new Hero(MyMoveHero.UID, attribute.HeroID);

        // Only the first entry with this UID is removed, since the loop breaks at the first match.
        for(int i=0;i< UnitList.Count;i++)
        {
            if (UnitList[i].UID == MyMoveHero.UID)
            {
                UnitList.RemoveAt(i);
                break;
            }
        }

        UnitList.Add(hero);
        attribute.EAID_MoveSpeed = moveSpeed;
        hero.initAttribute(attribute);

        hero.tempPosition = tempPos;
        hero.tempRotation = tempQ;
        MyMoveHero = hero;

        hero.LoadInstanceResrouces(delegate(object LoadBack)
        {
            hero.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(hero.RootTrans, true);
            hero.VisibleName(true);
            SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            if (config.Sub_type == (int)SceneBaseType.Opensevice)
            {
                hero.SetName(attribute.Name + " " + attribute.Serverid + "服");
            }
            else
            {
                hero.SetName(attribute.Name);
            }
           
            if (!string.IsNullOrEmpty(attribute.TitleStr))
            {
                hero.VisibleGuidIcon(true, attribute.TitleStr);
            }
        }, null);
    }

    /// <summary>
    /// Applies the input mode at once (click mode hides the joystick, any other value shows it) and
    /// saves it, so OnInit restores it next time.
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
    /// Starts the scene music, records cityTime and, after a 0.5 s delay, reports the hero's entry
    /// position to Lua.
    /// </summary>
    private void CloseLoading()
    {
      SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
      AudioTools.PlayMusic(config.Soundbg, 1f, true);

        cityTime = Time.time;
        // The callback disposes its own tick handler before doing its work; every scheduled
        // callback in this class uses the same pattern.
        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            // Coordinates go to Lua multiplied by ten and cast to int, e.g. x = 12.34 is sent as
            // 123.
            Singleton<GameToLuaInterface>.Instance.OpenSceneEnterMap((int)(MyMoveHero.Position.x * 10), (int)(MyMoveHero.Position.y * 10), (int)(MyMoveHero.Position.z * 10));
        }, true);
    }
    
 
    public void StopMove()
    {
        MyMoveHero.StopMove();
    }

    public Vector3 GetMyHeroPosition()
    {
        return MyMoveHero.Position;
    }
    /// <summary>
    /// 客户端自己主动把角色传送到某个位置上，是不下server通知的
    /// </summary>
    /// <param name="x"> 客户端坐标/10 传送过来的是放大10倍的数据</param>
    public void ForceSetMyPosition(int x, int y, int z)
    {
        // Also ends the loading phase, so Update starts running units and input after this
        // teleport.
        bLoading = false;
     
        Vector3 temp = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);

        // Only x and z come from the message; y is replaced by the pathfinding height at that
        // point.
        float checky = AstarPath.active.GetYValueByPosXZ(temp);
        Vector3 finalpos = new Vector3(x * 0.1f, checky, z * 0.1f);
        MyMoveHero.Position = finalpos;
        // Clears the duel, shield and death effects that UpdateOtherPlayer may have attached to
        // the hero.
        MyMoveHero.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
        MyMoveHero.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
        MyMoveHero.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
    }

    /// <summary>
    /// True gives a red name and false a green one.
    /// </summary>
    public void SetMyNameRed(bool bred)
    {
        if (bred)
        {
            MyMoveHero.SetNameColor(Color.red);
        }
        else
        {
            MyMoveHero.SetNameColor(Color.green);
        }
    }

    float addeffecttime;
    public void ShowHpEffect()
    {
       
        // Throttled to one effect per second; calls inside that window do nothing.
        if (Time.time - addeffecttime > 1f)
        {
            addeffecttime = Time.time;
            BattleFuncion.ShowEffect("st059_huixue_effectpkg",MyMoveHero.VBodyPoint, false, 1.5f);
        }
    }

    /// <summary>
    /// cityTime is set in CloseLoading and reset in OnInit; lastClickID is the owner UID of the
    /// unit under the last button press.
    /// </summary>
    float cityTime;
    long lastClickID;
    /// <summary>
    /// Turns left-button input into actions: pressing on a unit remembers it, and releasing over
    /// the same unit selects it; in click mode, pressing or holding over terrain moves the hero.
    /// </summary>
    private void CheckClick()
    {
        // Input over UI widgets is ignored, so taps on UI do not move the hero.
        if(UICamera.isUISelected)
        {
            return;
        }
        // No input is handled while the hero is locked (e.g. during a PK) or in the Disapper
        // state.
        if (MyMoveHero != null&& MyMoveHero.BOpenSceneCanMove&& MyMoveHero.getLifeState() != ELifeState.Disapper)
        {
            if (Input.GetMouseButtonDown(0))//第一个鼠标按下点击
            {
                startx = Input.mousePosition.x;
                starty = Input.mousePosition.y;
                LayerMask maskunit;
                // The ray tests only the "Life" layer, up to 100 units away.
                maskunit = 1 << LayerMask.NameToLayer("Life");
                Ray ray;
                RaycastHit hit;
                ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100, maskunit.value))  //人物 单位
                {
                    UnitMonoBehaviour man = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                    if (man != null)
                    {
                        lastClickID = man.OwnerUID;
                    }
                    // Pressing on a unit never starts a ground move, even in click mode.
                    return;
                }
                else
                {
                    // In joystick mode, terrain taps do not move the hero.
                    if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
                    {
                        LayerMask mask;
                        mask = 1 << LayerMask.NameToLayer("Terrain");
                        if (Physics.Raycast(ray, out hit, 100, mask.value))
                        {
                            OnClickMove(hit.point);
                        }
                    }
                }
            }

            // Press and release must hit the same unit before ClickUnit runs, so a drag from one
            // unit onto another selects nothing.
            if (Input.GetMouseButtonUp(0))// 鼠标抬起
            {
                Ray ray;
                RaycastHit hit;
                ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
                LayerMask maskunit;
                maskunit = 1 << LayerMask.NameToLayer("Life");
                if (Physics.Raycast(ray, out hit, 100, maskunit.value))  //人物 单位
                {
                    UnitMonoBehaviour man = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                    if (man != null)
                    {
                        if (lastClickID == man.OwnerUID)
                        {
                            ClickUnit(lastClickID);
                        }
                    }
                    return;
                }
            }
            else if (Input.GetMouseButton(0))//鼠标按下不松开
            {
                        // Holding the button re-targets the ground every frame; OnClickMove drops
                        // targets closer than 0.5 to the previous one, so small drags do not
                        // restart the path.
                        if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
                        {
                            Ray ray;
                            RaycastHit hit;
                            ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);

                            LayerMask mask;
                            mask = 1 << LayerMask.NameToLayer("Terrain");
                            if (Physics.Raycast(ray, out hit, 100, mask.value))
                            {
                                OnClickMove(hit.point);
                            }
                        }
            }
        }
    }

    /// <summary>
    /// Holds the last click destination; OnInit resets it to zero.
    /// </summary>
    Vector3 lastClick = Vector3.zero;
    /// <summary>
    /// Cancels gathering and any safe-zone return, starts pathing to the ground point and reports
    /// it to the server.
    /// </summary>
    private void OnClickMove(Vector3 pos)
    {
        // E.g. a click at (3,0,3.2) after one at (3,0,3) is 0.2 away and is dropped.
        if (Vector3.Distance(lastClick, pos) < 0.5f)
        {
            return;
        }
        breakAI();
        lastClick = pos;
        // If StartMove fails, the arrival callback runs at once.
        if (!MyMoveHero.StartMove(pos, MyMoveback))
        {
            MyMoveback();
        }
        sendMove(pos);
    }

    private Vector3 lastSendDes = Vector3.zero;
    private Vector3 lastJoyPositionSend = Vector3.zero;
    /// <summary>
    /// Reports a move destination to Lua, scaled by ten like all coordinates sent from here.
    /// </summary>
    private void sendMove(Vector3 des)
    {
        // Only destinations more than 1 unit from the last one sent are reported, e.g. (0,0,0)
        // then (0.8,0,0) sends only the first.
        if (Vector3.Distance(lastSendDes, des) > 1f)
        {
            lastSendDes = des;
            Singleton<GameToLuaInterface>.Instance.OpenSceneCityMove((int)(des.x * 10), (int)(des.y * 10), (int)(des.z * 10));
        }
    }

    /// <summary>
    /// Arrival callback for plain ground moves; it has no body.
    /// </summary>
    private void MyMoveback()
    {
    }

    /// <summary>
    /// lastClickUnit is the unit the hero is walking to or acting on; isCaiji is true from a
    /// successful gather start until breakAI cancels it.
    /// </summary>
    Unit lastClickUnit;
    public float lastUnitTime;
    bool isCaiji;
    /// <summary>
    /// Walks the hero to a point one unit short of the chosen unit; UnitMoveBack then acts on
    /// arrival.
    /// </summary>
    private void ClickUnit(long id)
    {
        Unit u = GetUnit(id);
        if (MyMoveHero == u||u==null) return;
        // Clicking the same unit again while gathering is ignored, so the gather in progress is
        // not restarted.
        if(isCaiji&&lastClickUnit== u)
        {
            return;
        }
        lastClickUnit = u;
        if (u == null)
            return;

        // Stops one unit short along the line from hero to target: hero at (0,0,0) and unit at
        // (5,0,0) give offset (1,0,0) and goPos (4,0,0).
        Vector3 offset = (u.Position - MyMoveHero.Position).normalized * 1f;
        Vector3 goPos = u.Position - offset;

        // If StartMove fails, UnitMoveBack runs straight away and still acts if the unit is within
        // 2 units.
        if (!MyMoveHero.StartMove(goPos, UnitMoveBack))
        {
            UnitMoveBack();
        }
        sendMove(goPos);
    }


    /// <summary>
    /// Runs on arrival near lastClickUnit and dispatches by unit type: mines start gathering,
    /// monsters start a PK through Lua and players open an info panel.
    /// </summary>
    private void UnitMoveBack()
    {
        if (lastClickUnit == null)
            return;
        // Calls less than 0.5 s after the previous one return early, so a duplicate arrival does
        // not trigger the action twice.
        if (Time.time - lastUnitTime < 0.5f)
        {
            return;
        }
        lastUnitTime = Time.time;
        // Acts only within 2 units, so a path that ended short of the target does nothing.
        if (Vector3.Distance(MyMoveHero.Position, lastClickUnit.Position) < 2f)
        {
            MyMoveHero.RootTrans.LookAt(lastClickUnit.Position);
            if (lastClickUnit.UnitType == EUnitType.Npc)
            {
            }
            else if (lastClickUnit.UnitType == EUnitType.Mine)
            {
                // 采集
                Caiji(lastClickUnit);
            }
            else if (lastClickUnit.UnitType == EUnitType.OpenMonster)
            {
                // Monster UIDs are 1000 + posid, and posid 999 is the boss (see AddMonster), so
                // UID 1999 starts the boss fight.
                if (((int)lastClickUnit.UID - 1000) == 999)
                {
                    Singleton<GameToLuaInterface>.Instance.OpenScene_PKBossStart();
                }
                else
                {
                    // The monster is set to Idle before the PK request is sent, and its posid is
                    // passed back as UID − 1000.
                    lastClickUnit.ChangeAIBehavior(EAIBehavior.Idle);
                    Singleton<GameToLuaInterface>.Instance.OpenScene_PKMonsterStart((int)lastClickUnit.UID - 1000);
                }
               
                
            }
            else if (lastClickUnit.UnitType == EUnitType.Player)
            {
                // The UID is cast to int for the Lua call.
                Singleton<GameToLuaInterface>.Instance.OpenSceneShowPlayerInfo((int)lastClickUnit.UID, lastClickUnit.serverid);
            }
        }
    }

    /// <summary>
    /// Linear search by UID that returns the first match, or null.
    /// </summary>
    public Unit GetUnit(long id)
    {
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UID == id)
            {
                return UnitList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the id as text when no unit has that UID.
    /// </summary>
    public string GetUnitName(int id)
    {
        Unit u = GetUnit(id);
        if (u == null) return id.ToString();
        return u.GetName();
    }

    /// <summary>
    /// Goes through the same path as clicking the unit: walk close, then act on arrival.
    /// </summary>
    public void GotoNpc(int UID)
    {
        ClickUnit(UID);
    }

    /// <summary>
    /// Activates the children of the EasyTouchObj object, subscribes the joystick handlers and
    /// registers the UI camera with EasyTouch; it returns early if the object is missing.
    /// </summary>
    public void ShowEasyTouch()
    {
        GameObject obj = GameObject.Find("EasyTouchObj");
        if (obj == null)
        {
            return;
        }
        // Stops at the first child that is already active, before the subscriptions below, so
        // calling this while the joystick is shown does not subscribe the handlers twice.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (obj.transform.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
             obj.transform.GetChild(i).gameObject.SetActive(true);
        }
        // Handlers are added here and removed in HideEasyTouch; the early returns in both methods
        // keep them paired.
        EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(On_JoystickMove);
        EasyJoystick.On_JoystickMoveEnd += new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd);
        // Looks up the UI camera by its scene path; the null check covers a missing component.
        Camera uiCamera = GameObject.Find("UIRoot_uipkg/Camera").GetComponent<Camera>();
        if (null != uiCamera)
        {

            EasyTouch.instance.enabledNGuiMode = true;
            if (!EasyTouch.instance.nGUICameras.Contains(uiCamera))
            {
                EasyTouch.instance.nGUICameras.Add(uiCamera);
            }
            // Les caméras des layers UI spécifiés seront utilise en temps que camera de gestion 
            EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("UI");
        }
        else
        {
            Debug.Log("ShowEasyTouch    uiCamera  not fond ");
        }
    }

    /// <summary>
    /// Reverse of ShowEasyTouch: it deactivates the children and unsubscribes; it stops at the
    /// first inactive child, so a second call does not unsubscribe again.
    /// </summary>
    public void HideEasyTouch()
    {
        GameObject obj = GameObject.Find("EasyTouchObj");
        if (obj == null)
        {
            return;
        }
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (!obj.transform.GetChild(i).gameObject.active)
            {
                return;
            }
            obj.transform.GetChild(i).gameObject.SetActive(false);
        }
        EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove);
        EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd);
    }
    /// <summary>
    /// Releasing the stick puts the hero back to Idle, unless movement is locked or the hero is in
    /// the Disapper state.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (MyMoveHero == null || MyMoveHero.BOpenSceneCanMove == false || MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return;
        }
        MyMoveHero.setLifeState(ELifeState.Idle);
    }

    /// <summary>
    /// Moves the hero one frame step in the stick direction, measured from the camera yaw; blocked
    /// steps try to slide along walls, and the final position is snapped to ground height.
    /// </summary>
    void On_JoystickMove(MovingJoystick move)
    {
        if (MyMoveHero == null  || MyMoveHero.BOpenSceneCanMove == false || MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return;
        }
        if (MyMoveHero.getLifeState() != ELifeState.MainMove)
        {
            MyMoveHero.setLifeState(ELifeState.MainMove);
        }

        float joyAngle = move.Axis2Angle(true); //180   90   -90

        // Stick angle plus camera yaw makes "up" on the stick walk away from the camera.
        MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel, 0f));

        // Candidate point one frame of travel ahead: MoveSpeed × deltaTime along the hero's
        // forward.
        Vector3 des = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);


        // When the step is blocked, it tries turning right by 15° up to 75° (5 tries), then left
        // the same way, keeping the first reachable candidate.
        if(!AstarPath.active.IsPosCanReach(des))
        {
            for (int i = 1; i < 6; i++)
            {
                MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel + 15 * i, 0f));
                 des = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                    if (AstarPath.active.IsPosCanReach(des))
                    {
                        break;
                    }
            }

            if (!AstarPath.active.IsPosCanReach(des))
            {
                for (int i = 1; i < 6; i++)
                {
                    MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel - 15 * i, 0f));
                    des = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                    if (AstarPath.active.IsPosCanReach(des))
                    {
                        break;
                    }
                }
            }
            // The facing is reset to the stick direction, but des keeps the last candidate tried,
            // so the hero can slide sideways while still facing where the stick points.
            MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel, 0f));
        }


        bool isok = AstarPath.active.IsPosCanReach(des);
        if (!isok)
        {
            // A point two steps ahead along the restored facing is also tested; if that is
            // reachable, des is accepted anyway.
            Vector3 probePos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime*2f);
            if (AstarPath.active.IsPosCanReach(probePos))
            {
                isok = true;
            }

        }
        if (isok)
        {
            // If the navigation height matches des.y, the point is used as is; otherwise the
            // camera ray through des finds the terrain surface, with the navigation height as
            // fallback.
            float checky = AstarPath.active.GetYValueByPosXZ(des);
            if (checky == des.y)
            {
                MyMoveHero.Position = des;
            }
            else
            {
                Camera cam = GlobalScripts.Instance.mGameCamera.GetCamera();
                Ray ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(des));
                LayerMask mask;
                mask = 1 << LayerMask.NameToLayer("Terrain");
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100, mask.value))
                {
                    MyMoveHero.Position = hit.point;

                }
                else
                {
                    MyMoveHero.Position = new Vector3(des.x, checky, des.z);
                }
            }
            // Joystick movement cancels gathering and safe-zone returns just as clicks do, and it
            // reports the position through the same 1-unit filter.
            breakAI();
            sendMove(MyMoveHero.Position);
        }
        else
        {
            // If every candidate is blocked and the hero itself stands on an unreachable spot, it
            // is nudged 0.2 units forward when that spot is reachable.
            if (!AstarPath.active.IsPosCanReach(MyMoveHero.Position))
            {
                Vector3 probePos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * 0.2f);
                if (AstarPath.active.IsPosCanReach(probePos))
                {
                    MyMoveHero.Position = probePos;
                }
            }
        }
    }

    /// <summary>
    /// 1 other 进入 场景
    /// </summary>
    public void AddOtherPlayer(int UID, int id, string name, int x, int y, int z, string wl, string wr, HeroAttribute ainfo)
    {
        // A model id of 0 is rejected with an error log and no unit is created.
        if (id == 0)
        {
            Debug.LogError("UID=="+UID);
            return;
        }
        Hero hero = new Hero(UID, id);
        UnitList.Add(hero);
        // Remote players move at the shared speed converted by METRE_CHANGE, while the local hero
        // uses moveSpeed as an attribute.
        hero.BaseMoveSpeed = moveSpeed * GlobalVariable.METRE_CHANGE;
        Vector3 temp = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
        float checky = AstarPath.active.GetYValueByPosXZ(temp);
        Vector3 finalpos = new Vector3(x * 0.1f, checky, z * 0.1f);


        // Players arriving within 3 units of the spawn point are pushed 2 units in a random
        // horizontal direction if that spot is reachable, so they do not stack on the spawn.
        if (Vector3.Distance(finalpos, SafePos) < 3f)
        {
            Vector3 offsetPos = finalpos + new Vector3(BattleFuncion.GetRandom(-180, 180), 0, BattleFuncion.GetRandom(-180, 180)).normalized * 2f;
            if(AstarPath.active.IsPosCanReach(offsetPos))
            {
                finalpos = offsetPos;
            }

        }
        hero.serverid = ainfo.Serverid;
        hero.tempPosition = finalpos;
        hero.SetWeapon(wr, wl);
        
        hero.LoadInstanceResrouces(delegate(object LoadBack)
        {
            hero.Instance();
            hero.VisibleName(true);
          hero.SetName(name);
            if (ainfo.BRedName)
            {
               hero.SetNameColor(Color.red);
            }
            
            if (!string.IsNullOrEmpty(ainfo.TitleStr))
            {
                hero.VisibleGuidIcon(true, ainfo.TitleStr);
            }
           // A player joining during a fight is parked at x = 10000 with bAddInHide set; Update
           // moves it to tempPosition once the fight is over.
           if (bBattle)
            {
                hero.bAddInHide = true;
                hero.Position = new Vector3(10000f,0f,0f);
            }
        }, null);
    }

    /// <summary>
    /// 2 其他玩家移动
    /// </summary>
    public void OtherPlayerMove(int UID, int x, int y, int z)
    {
        // Unknown UIDs are ignored. Before the model loads, only tempPosition is updated, so the
        // unit spawns at the latest position.
        Unit player = GetUnit(UID);

        if (player != null)
        {
            Vector3 temp = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
            float checky = AstarPath.active.GetYValueByPosXZ(temp);

            if (!player.isInstanceOk)
            {
                player.tempPosition = new Vector3(x * 0.1f, checky, z * 0.1f);
                return;
            }

            // During a fight there is no pathing: hidden units store the spot in tempPosition and
            // visible ones are placed directly.
            if (bBattle)
            {
                if (player.bAddInHide)
                {
                    player.tempPosition = new Vector3(x * 0.1f, checky, z * 0.1f);
                }
                else
                {
                    player.Position = new Vector3(x * 0.1f, checky, z * 0.1f);
                }
                return;
            }
            // If pathing to the reported point fails, the player is set to Idle.
            if (!player.StartMove(new Vector3(x * 0.1f, checky, z * 0.1f)))
            {
                player.setLifeState(ELifeState.Idle);
            }
        }
    }
    /// <summary>
    /// 3 other 离开 场景
    /// </summary>
    public void OtherPlayerLeave(int UID)
    {
        // Releases the player's resources and removes it from the list; unknown UIDs do nothing.
        Unit player = GetUnit(UID);
        if (player != null)
        {
             player.ReleaseResource(true);
             UnitList.Remove(player);
        }
    }

    /// <summary>
    /// Applies a player's server status to its animation state and effects; if the player exists
    /// but its model is not loaded yet, the same call is retried every 0.5 s until it is.
    /// </summary>
    public void UpdateOtherPlayer(int UID, int status, int targetUID)
    {
        Unit player = GetUnit(UID);
        if(null!=player&& !player.isInstanceOk)
        {
            //没创建成功
            Singleton<TimerManager>.Instance.Schedule(0.5f, delegate(Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                UpdateOtherPlayer(UID,status,targetUID);
            }, true);
            return;

        }
        if (player != null)
        {
            
            if (status == 4) //caiji
            {
                player.setLifeState(ELifeState.Caiji);
            }
            else if (status == 0) //none
            {
                player.setLifeState(ELifeState.Idle);
                player.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                player.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                player.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
            }
            else if (status == 1) //pk
            {
                // Status 1 puts a duel effect on the attacker and a shield effect on the target,
                // and locks the local hero if the target is the local hero.
                player.setLifeState(ELifeState.Idle);
                player.buffManager.AddBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                Unit target = GetUnit(targetUID);
                if (target != null)
                {
                    
                    target.buffManager.AddBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                    if (targetUID == MyMoveHero.UID) //如果他打我
                    {
                        MyMoveHero.BOpenSceneCanMove = false;
                    }
                }
            }
            else if (status == 2)  //run
            {
                player.setLifeState(ELifeState.Idle);
                player.buffManager.AddBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == 3) //die
            {
                player.PlayAnimation(Unit.ANI_DIE);
                player.setLifeState(ELifeState.None);
                player.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                player.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                player.buffManager.AddBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
            }
        }

        // Runs even when the UID is not in the list: for the local hero, status 0 unlocks movement
        // and any other status locks it.
        if (UID == MyMoveHero.UID)
        {
            if (status == 0)
            {
                MyMoveHero.BOpenSceneCanMove = true;
            }
            else
            {
                //设置自己无法移动
                MyMoveHero.BOpenSceneCanMove = false;
            }
        }
    }

    /// <summary>
    /// Teleports a unit to a server position at navigation height and clears its duel, shield and
    /// death effects.
    /// </summary>
    public void ForceSetPosition(int UID, int x, int y, int z)
    {
        Unit player = GetUnit(UID);
        if (player != null)
        {
            Vector3 temp = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
            float checky = AstarPath.active.GetYValueByPosXZ(temp);

            if (!player.isInstanceOk)
            {
                player.tempPosition = new Vector3(x * 0.1f, checky, z * 0.1f);
                return;
            }
            // Hidden units only store the spot, so they do not show up during a fight.
            if (player.bAddInHide)
            {
                player.tempPosition = new Vector3(x * 0.1f, checky, z * 0.1f);
            }
            else
            {
                player.Position = new Vector3(x * 0.1f, checky, z * 0.1f);
            }
            

            player.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
            player.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
            player.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
        }
    }

    /// <summary>
    /// 4 
    /// </summary>
    public void AddMine(string model, string name, int mineID, int posid, int type)
    {
        // A mine with this UID and mine id already present is not added twice.
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UnitType == EUnitType.Mine && UnitList[i].UID == posid + 50 * type)
            {
                Mine temp = UnitList[i] as Mine;
                if (temp.MineID == mineID)
                {
                    //此类矿物已经有了
                    return;
                }
            }
        }
        // The mine UID encodes posid and type as posid + 50 × type, e.g. posid 3 with type 2 gives
        // 103; RemoveMine, Caiji and CaijiOK recover posid by subtracting 50 × MineType.
        Mine monster = new Mine(posid + 50 * type, model);
        monster.MineID = mineID;
        monster.MineType = type;

        UnitList.Add(monster);
        //加载数据
        TerrainPathPointList terlist = terrainData.GroupPathPointList[type - 1];
        // Mine type N uses path group N − 1, and posid must be an index into that group's points.
        if (terlist.PathPointList.Count <= posid)
        {
            Debug.LogError("@@ 林远   地编数据错误 路点组"+type);
            return;
        }
        monster.tempPosition = terlist.PathPointList[posid].Pos.GetVector3();
        monster.LoadInstanceResrouces(delegate(object LoadBack)
        {
            monster.Instance();
            monster.SetName(name);
        }, null);
    }
    /// <summary>
    /// 5 到时间或被采集了
    /// </summary>
	public void RemoveMine(int mineid,int posid)
    {
        // Finds the mine by mine id and decoded posid, then releases and removes it; if no mine
        // matches, it logs an error.
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UnitType == EUnitType.Mine)
            {
                Mine temp = UnitList[i] as Mine;
                if (temp.MineID == mineid && (temp.UID - 50 * temp.MineType)==posid)
                {
                    UnitList[i].ReleaseResource(true);
                    UnitList.RemoveAt(i);
                    return;
                }
            }
        }
        Debug.LogError("RemoveMine  null  mineid=" + mineid + " posid= " + posid);
    }

    //采集
    public void Caiji(Unit unit)
    {
        // Only Mine units can be gathered; the Lua side decides through BCaijiStart whether
        // gathering may begin.
        if (unit is Mine)
        {
            Mine mime = unit as Mine;
            if (Singleton<GameToLuaInterface>.Instance.BCaijiStart(mime.MineID))
            {
                MyMoveHero.setLifeState(ELifeState.Caiji);
                isCaiji = true;
                // The server gets the mine id and the decoded posid, e.g. UID 103 with MineType 2
                // sends posid 3.
                Singleton<GameToLuaInterface>.Instance.OpenScene_CaijiStart(mime.MineID, (int)mime.UID - 50 * mime.MineType); //发送采集开始
                LuaFramework.LuaHelper.GetPanelManager().CreatePanel("OpenSceneCaijiUI");
            }
        }
    }

    /// <summary>
    /// Completes a gather: breakAI first clears the gather state, sends the current position and
    /// closes the gather panel, then the completion for lastClickUnit is sent.
    /// </summary>
    public void CaijiOK()
    { 
        breakAI();
        if (lastClickUnit == null)
        {
            Debug.LogError("caiji unit = null");
            return;
        }
        //发送采集结束
        Mine mime = lastClickUnit as Mine;
        Singleton<GameToLuaInterface>.Instance.OpenScene_CaijiOk(mime.MineID, (int)(mime.UID - 50 * mime.MineType));
    }

    /// <summary>
    /// 6
    /// </summary>
    public void AddMonster(int monsterid, int posid, int status)
    {
        // Spawns a monster with UID 1000 + posid; id 0 is logged and skipped, and dead ones
        // (status 3) are not created.
        if (monsterid == 0)
        {
            Debug.LogError("@@ 林远  场景表+ " + mapid + "   怪物信息取不到");
            return;
        }
        if (status == 3)//死亡
        {
            return;
        }
        OpenMonster monster = new OpenMonster(1000 + posid, monsterid);
        TerrainPathPointList terlist = terrainData.GroupPathPointList[2];
        // Regular monsters take their point from path group index 2; posid 999 skips this range
        // check because the boss uses point 0 of group index 3.
        if (terlist.PathPointList.Count <= posid && posid != 999)
        {
            Debug.LogError("@@ 林远  地编数据错误 怪物信息点 不对 组3");
            return;
        }
        if (posid == 999)
        {
            monster.isBoss = true;
            terlist = terrainData.GroupPathPointList[3];
            monster.tempPosition = terlist.PathPointList[0].Pos.GetVector3();
            if (mapid == 7030301)
            {
                monster.tempRotation = Quaternion.Euler(new Vector3(0,-170,0));
            }
            monster.isBoss = true;
            monster.monsterType = EMonsterType.EMonster_Boss;
            SceneConfig config = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            // A zero entry in the scene config means no override, so the scale and each weapon are
            // applied only when set.
            if (config.Model_scale[0] != 0)
            {
                monster.m_modelScale = config.Model_scale[0] * GlobalVariable.METRE_CHANGE;
            }
            string lwl = string.Empty;
            if (config.Boss_weapons[0] != 0)
            {
                ItemConfig temp = Singleton<DataManager>.Instance.GetItemConfig(config.Boss_weapons[0]);
                if (temp != null)
                {
                    lwl = temp.Str_value1;
                }
            }
            string lwr = string.Empty;
            if (config.Boss_weapons[1] != 0)
            {
                ItemConfig temp = Singleton<DataManager>.Instance.GetItemConfig(config.Boss_weapons[1]);
                if (temp != null)
                {
                    lwr = temp.Str_value1;
                }
            }
            monster.SetWeapon(lwl,lwr);
            
        }
        else
        {
            monster.tempPosition = terlist.PathPointList[posid].Pos.GetVector3();
        }
            UnitList.Add(monster);
        
        monster.LoadInstanceResrouces(delegate(object LoadBack)
        {
            monster.Instance();
            // The boss starts with its AI off; UpdateMonster turns it on with status 0.
            if (monster.isBoss)
            {
                monster.SetAiState(false);
            }
            // Monsters spawned during a fight are parked off-scene like players and restored by
            // Update afterwards.
            if (bBattle)
            {
                monster.bAddInHide = true;
                monster.Position = new Vector3(10000f, 0f, 0f);
            }

        }, null);

    }
    /// <summary>
    /// 7 
    /// </summary>
    public void UpdateMonster(int monsterid, int posid, int status)
    {
        // Looks up the monster by UID posid + 1000. Status 3 removes it, status 0 turns its AI on
        // (creating it if missing) and any other status turns its AI off.
        Unit monster = null;
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UnitType == EUnitType.OpenMonster)
            {
                if (UnitList[i].UID == posid + 1000)
                {
                    monster = UnitList[i];
                    break;
                }
            }
        }
        if (status == 3)//死亡
        {
            if (monster == null)
            {
                return;
            }
            monster.ReleaseResource(true);
            UnitList.Remove(monster);
        }
        else if (status == 0)// 0:idle 1:attack
        {
            if (monster == null)
            {
                AddMonster(monsterid, posid, status);
                return;
            }
            monster.SetAiState(true);
        }
        else
        {
            if (monster == null)
            {
                return;
            }
           
            monster.SetAiState(false);
        }

    }

    /// <summary>
    /// Switches to PK: bBattle is set at once so Update hands over to BattleLogic; after 0.5 s the
    /// battle is set up and all unit models are hidden, and at 2 s it starts.
    /// </summary>
    public void ChangePKMonster()
    {
        bBattle = true;

        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);

            Singleton<BattleLogic>.Instance.InitNewBattle();
            for(int i=0;i< UnitList.Count;i++)
            {
                if (UnitList[i].RootTrans != null)
                {
                    UnitList[i].RootTrans.gameObject.SetActive(false);
                }
            }
        }, true);
        Singleton<TimerManager>.Instance.Schedule(2.0f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            Singleton<BattleLogic>.Instance.StartBattle();
        }, true);
        // The joystick is hidden during the fight and shown again by PKMonsterBack.
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
    }
    /// <summary>
    /// Time the last fight ended; it is set here and not read in this class.
    /// </summary>
    public float battleBackTime = 0f;
    /// <summary>
    /// Leaves PK: ends the battle, restores the units and the open-scene camera after 0.5 s and
    /// closes the loading screen at 1 s.
    /// </summary>
    public void PKMonsterBack()
    {
        bBattle = false;
        battleBackTime = Time.time;
        Singleton<BattleLogic>.Instance.BattleEnd();
        // Units are shown again and the camera gets the same settings as in OnInit, then follows
        // the local hero again.
        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            for (int i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].RootTrans != null)
                {
                    UnitList[i].RootTrans.gameObject.SetActive(true);
                }
            }

            GlobalScripts.Instance.mGameCamera.targetDistance = 0f;
            GlobalScripts.Instance.mGameCamera.needDamping = true;
            GlobalScripts.Instance.mGameCamera.damping = 4f;
            if (null != terrainData.GameCamera)
            {
                GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
                GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
            }
            GlobalScripts.Instance.mGameCamera.maxDistance = 20f;
            GlobalScripts.Instance.mGameCamera.distance = 12f;
            GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
            GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
            GlobalScripts.Instance.mGameCamera.UpDistance = 0f;

            GlobalScripts.Instance.mGameCamera.SetTarget(MyMoveHero.RootTrans, true);
        }, true);
        Singleton<TimerManager>.Instance.Schedule(1.0f, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);

            Singleton<GameToLuaInterface>.Instance.CloseLoading();
        }, true);
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            ShowEasyTouch();
        }
    }

    /// <summary>
    /// Set by GotoSafe and cleared by breakAI or safemoveBack, so the Lua safe-return callback
    /// fires at most once per request.
    /// </summary>
    private bool bsafeMoveBack;
    /// <summary>
    /// Walks the hero to the spawn point; if it is already inside the safe radius, the return is
    /// reported at once.
    /// </summary>
    public void GotoSafe()
    {
        bsafeMoveBack = true;
        if(isInsafe)
        {
            safemoveBack();
        }
        else
        {
            if (!MyMoveHero.StartMove(SafePos, safemoveBack))
            {
                safemoveBack();
            }
            sendMove(SafePos);
        }
    }

    /// <summary>
    /// Reports arrival only if the hero is in the safe zone and the request is still pending, then
    /// clears the request either way.
    /// </summary>
    private void safemoveBack()
    {
        if(isInsafe&&bsafeMoveBack)
        {
            Singleton<GameToLuaInterface>.Instance.OpenScene_InSafeBack();
        }
        bsafeMoveBack = false;
    }

    /// <summary>
    /// Called on any manual move: it drops a pending safe return and, if gathering, stops it,
    /// reports the current position and closes the gather panel.
    /// </summary>
    private void breakAI()
    {
        bsafeMoveBack = false;
        if (isCaiji)
        {
            if (MyMoveHero != null)
            {
                MyMoveHero.setLifeState(ELifeState.Idle);
                // Sends the position scaled by ten directly, skipping the 1-unit filter in
                // sendMove.
                Singleton<GameToLuaInterface>.Instance.OpenSceneCityMove((int)(MyMoveHero.Position.x * 10), (int)(MyMoveHero.Position.y * 10), (int)(MyMoveHero.Position.z * 10));
            }
            isCaiji = false;
            LuaFramework.LuaHelper.GetPanelManager().ClosePanel("OpenSceneCaijiUI");
        }
    }
}
