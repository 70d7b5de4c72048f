/*
 * Runs an open map where the local hero walks around while other players, mines and monsters are
 * added, moved and removed by calls from the Lua side, and fights are handed off to BattleLogic.
 * Active loads the scene config and terrain data and sets bLoading. OnInit reads terrainData, so
 * Active must have set it first; OnInit then sets up the camera and creates the local hero, and
 * ForceSetMyPosition clears bLoading so Update starts ticking units. Each frame, Update either
 * advances every unit, reads mouse input and tracks entering or leaving the safe circle, or
 * forwards to BattleLogic while bBattle is set. Local moves from clicks, unit taps or the joystick
 * go out as integer coordinates in tenths of a unit, and incoming coordinates are divided by ten
 * and snapped to the pathfinding height. Units added during a fight are parked far away, and
 * Update restores them from tempPosition once the fight ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicRankBattleScene : LogicSceneBase
{
    /// <summary>
    /// Written into EAID_MoveSpeed of the local hero in CreateUnit and ChangeShowHero, and scaled
    /// by METRE_CHANGE into BaseMoveSpeed of every other player, so all heroes here share one speed
    /// whatever their stats say.
    /// </summary>
    private int moveSpeed = 45;
    /// <summary>
    /// Holds every unit in the scene: the local hero, other players, mines and monsters. GetUnit
    /// finds entries by a linear UID search, so each kind of unit gets its own UID range: players
    /// keep their server ids, mines use posid + 50 * type and monsters use 1000 + posid.
    /// </summary>
    public List<Unit> UnitList = new List<Unit>();
    /// <summary>
    /// True from Active until ForceSetMyPosition. While it is true, Update does not advance units,
    /// read clicks or check the safe circle, so nothing moves before the first authoritative
    /// position arrives.
    /// </summary>
    private bool bLoading = false;
    /// <summary>
    /// Static, so the map chosen before the scene starts is the one Active, CloseLoading,
    /// AddMonster and the name code all look up.
    /// </summary>
    public static int mapid = 7030301;

    private TerrainEditor.TerrainEditorData terrainData;
    public Hero MyMoveHero = null;
    /// <summary>
    /// Centre of the safe circle, taken from the hero birth point in Active. Update, BInSafe,
    /// GotoSafe and the spawn spreading in AddOtherPlayer all measure against it.
    /// </summary>
    Vector3 SafePos;
    /// <summary>
    /// Edge flag for the safe circle, so RankBattle_InSafe and RankBattle_LeaveSafe fire once per
    /// crossing and not every frame.
    /// </summary>
    bool isInsafe = false;
    float safeDistance = 10f;
    /// <summary>
    /// Last terrain point OnClickMove accepted; new points closer than 0.5 to it are ignored, which
    /// keeps a held drag from restarting the path every frame.
    /// </summary>
    Vector3 lastClick = Vector3.zero;

    /// <summary>
    /// Static, so it outlives this scene object: OnDestroy stores the hero position here and the
    /// next CreateUnit spawns there instead of at the birth point. A saved value of exactly zero
    /// counts as none.
    /// </summary>
    public static Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Set true in OnInit and false in Deactive, so other code can ask whether this map is running.
    /// </summary>
    public static bool bRankBattle = false;

    /// <summary>
    /// Time of the last heal effect; ShowHpEffect uses it to play the effect at most once per
    /// second.
    /// </summary>
    float addeffecttime = 0;

    /// <summary>
    /// Static input mode, read by CheckClick and by the fight handoff code. Click mode walks toward
    /// terrain hits; any other mode shows the on-screen joystick.
    /// </summary>
    public static EBattleOperationModel controlModel = EBattleOperationModel.EBattleOperationModel_Click;

    /// <summary>
    /// True while a fight runs through BattleLogic. Update then forwards to BattleLogic instead of
    /// moving units, and units added meanwhile are hidden until it clears.
    /// </summary>
    public static bool bBattle = false;

    float cityTime = 0;

    /// <summary>
    /// Resets the static flags first because they keep their values from the last time this scene
    /// ran. The camera settings here match those PKMonsterBack restores after a fight.
    /// </summary>
    public override void OnInit()
    {
        bBattle = false;
        cityTime = 0;
        bRankBattle = true;
        isInsafe = false;
        base.OnInit();
        lastClick = Vector3.zero;
        GlobalScripts.Instance.mGameCamera.targetDistance = 0;
        GlobalScripts.Instance.mGameCamera.needDamping = true;
        GlobalScripts.Instance.mGameCamera.damping = 4;
        if (terrainData.GameCamera != null)
        {
            GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
            GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
        }
        GlobalScripts.Instance.mGameCamera.maxDistance = 20;
        GlobalScripts.Instance.mGameCamera.distance = 12;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.UpDistance = 0;

        // Creates the local hero before the control mode is applied, so the joystick handlers
        // never run without a hero.
        CreateUnit();

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run falls back
        // to Click mode. This relies on 0 not being a stored mode.
        int model = PlayerPrefs.GetInt("EBattleOperationModel");
        if (model == 0)
        {
            model = (int)EBattleOperationModel.EBattleOperationModel_Click;
        }
        SetControlModel(model);
        
    }
    /// <summary>
    /// Stores the hero position in the static lastPosition for the next CreateUnit. MyMoveHero must
    /// still be set when this runs.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        lastPosition = MyMoveHero.Position;
        MyMoveHero = null;
        // The joystick is only shown in Easyjoy mode, so only that mode has handlers to detach
        // here.
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
    }

    /// <summary>
    /// Either lookup can fail; it logs and returns before LoadScene, so bLoading stays as it was
    /// and SafePos and terrainData are not updated.
    /// </summary>
    public override void Active()
    {
        base.Active();
        SceneConfig sceneinfo = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        if (sceneinfo == null)
        {
            Debug.LogError("SceneConfig==null mapid= " + mapid);
            return;
        }
        terrainData = Singleton<DataManager>.Instance.GetTerrainData(mapid);
        if (terrainData == null)
        {
            Debug.LogError("@@ 王明 地编数据错误 null id=" + mapid);
            return;
        }
        // The safe circle is centred on the same birth point new heroes spawn at when no
        // lastPosition was saved.
        SafePos = terrainData.HeroBornData.Pos.GetVector3();
        bLoading = true;
        LoadScene(sceneinfo.Res_loc);
    }

    /// <summary>
    /// Every unit's resources are released before the list is cleared. A fight still running is
    /// ended so BattleLogic does not keep ticking after the map is gone.
    /// </summary>
    public override void Deactive()
    {
        base.Deactive();
        AudioTools.StopMusic();
        GlobalScripts.Instance.mGameCamera.UpDistance = 0;
        HideEasyTouch();
        bRankBattle = false;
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
    /// Keeps only the local hero, matched by the server id from Lua. The list is rebuilt with just
    /// MyMoveHero, so MyMoveHero must be set and must be the unit whose UID equals that id.
    /// </summary>
    public void ReleaseOthers()
    {
        int myheroid = Singleton<GameToLuaInterface>.Instance.GetMyServerID();
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (myheroid != UnitList[i].UID)
            {
                UnitList[i].ReleaseResource(true);
            }
        }
        UnitList.Clear();
        UnitList.Add(MyMoveHero);
    }

    /// <summary>
    /// Update runs one of three paths. Loaded and out of a fight: units, input and safe circle. In
    /// a fight: BattleLogic only. Still loading: BattleLogic only if a fight has begun; otherwise
    /// nothing.
    /// </summary>
    public override void Update()
    {
        if (!bLoading)
        {
            if (!bBattle)
            {
                for (int i = 0; i < UnitList.Count; i++)
                {
                    UnitList[i].UpdateUnitState(Time.deltaTime);
                    // A unit added during a fight was parked at x = 10000 with its real position
                    // kept in tempPosition. The first normal frame afterwards moves it back and
                    // clears the flag, so this happens once per unit.
                    if (UnitList[i].bAddInHide)
                    {
                        UnitList[i].Position = UnitList[i].tempPosition;
                        UnitList[i].bAddInHide = false;
                    }
                }
                CheckClick();
                // Distance test against safeDistance of 10: at 9.9 from SafePos the hero counts as
                // inside, at 10.0 as outside. Only a change of state calls into Lua.
                if (Vector3.Distance(MyMoveHero.Position, SafePos) < safeDistance)
                {
                    if (!isInsafe)
                    {
                        isInsafe = true;
                        Singleton<GameToLuaInterface>.Instance.RankBattle_InSafe();
                        // If GotoSafe asked for a walk back, arriving inside the circle finishes
                        // that request here, even if the path callback has not fired yet.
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
                        Singleton<GameToLuaInterface>.Instance.RankBattle_LeaveSafe();
                    }
                }
            }
            else
            {
                Singleton<BattleLogic>.Instance.Update();
            }
        }
        else
        {
            if (bBattle)
            {
                Singleton<BattleLogic>.Instance.Update();
            }
        }
    }

    /// <summary>
    /// Unlike isInsafe, this is computed on demand and also counts a hero in the Disapper state as
    /// safe, whatever its distance.
    /// </summary>
    public bool BInSafe()
    {
        if (MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return true;
        }
        if (Vector3.Distance(MyMoveHero.Position, SafePos) < safeDistance)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the local hero from the display data Lua returns, replaces its move speed with
    /// moveSpeed, and chooses a spawn point. The model loads asynchronously; the callback then
    /// creates the instance, points the camera at it and calls CloseLoading, which starts the music
    /// and reports the entry position.
    /// </summary>
    private void CreateUnit()
    {
        Singleton<GameToLuaInterface>.Instance.OpenRankBattleMainUI();
        HeroAttribute baseAttribute = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();
        Hero temp = new Hero(Singleton<GameToLuaInterface>.Instance.GetMyServerID(), baseAttribute.HeroID);
        UnitList.Add(temp);
        baseAttribute.EAID_MoveSpeed = moveSpeed;
        temp.initAttribute(baseAttribute);

        // A lastPosition saved by OnDestroy wins over the birth point; rotation always comes from
        // the birth data.
        if (LogicRankBattleScene.lastPosition != Vector3.zero)
        {
            temp.tempPosition = LogicRankBattleScene.lastPosition;
        }
        else
        {
            temp.tempPosition = terrainData.HeroBornData.Pos.GetVector3();
        }
        temp.tempRotation = terrainData.HeroBornData.Rot.getQuaternaion();
        MyMoveHero = temp;
        // Everything in this callback needs the loaded model, so the camera target, name and title
        // are set only after loading ends.
        temp.LoadInstanceResrouces((LoadBack) =>
        {
            temp.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(temp.RootTrans);
            CloseLoading();
            temp.VisibleName(true);
            SceneConfig scenedata = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            // For this scene subtype the server id is appended to the player name.
            if (scenedata.Sub_type == 4)
            {
                temp.SetName(baseAttribute.Name + " " + baseAttribute.Serverid + "服");
            }
            else
            {
                temp.SetName(baseAttribute.Name);
            }
            if (!string.IsNullOrEmpty(baseAttribute.TitleStr))
            {
                temp.VisibleGuidIcon(true, baseAttribute.TitleStr);
            }
        }, null);
    }
    /// <summary>
    /// An empty or null title hides the icon; anything else shows it with that text.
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
    /// Swaps the local hero model in place. Position and rotation are copied before the old
    /// resources are released, and the new Hero keeps the old UID, so server messages keyed by UID
    /// still reach it.
    /// </summary>
    public void ChangeShowHero()
    {
        Vector3 tempPos = MyMoveHero.Position;
        Quaternion tempRot = MyMoveHero.Rotation;
        MyMoveHero.ReleaseResource(true);
        HeroAttribute baseAttribute = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();
        Hero temp = new Hero(MyMoveHero.UID, baseAttribute.HeroID);
        // Only the first entry with this UID is removed; the new hero is appended at the end of
        // the list.
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UID == MyMoveHero.UID)
            {
                UnitList.RemoveAt(i);
                break;
            }
        }
        UnitList.Add(temp);
        baseAttribute.EAID_MoveSpeed = moveSpeed;
        temp.initAttribute(baseAttribute);
        temp.tempPosition = tempPos;
        temp.tempRotation = tempRot;
        MyMoveHero = temp;
        temp.LoadInstanceResrouces((LoadBack) =>
        {
            temp.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(temp.RootTrans);
            temp.VisibleName(true);
            SceneConfig scenedata = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            if (scenedata.Sub_type == 4)
            {
                temp.SetName(baseAttribute.Name + " " + baseAttribute.Serverid + "服");
            }
            else
            {
                temp.SetName(baseAttribute.Name);
            }
            if (!string.IsNullOrEmpty(baseAttribute.TitleStr))
            {
                temp.VisibleGuidIcon(true, baseAttribute.TitleStr);
            }
        }, null);
    }

    /// <summary>
    /// Saving the mode in PlayerPrefs makes the next OnInit restore it. Every mode other than Click
    /// shows the joystick.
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
    /// Runs once the local hero's model has loaded. cityTime records when play started.
    /// </summary>
    void CloseLoading()
    {
        SceneConfig sceneinfo = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        AudioTools.PlayMusic(sceneinfo.Soundbg, 1, true);
        cityTime = Time.time;
        // The 0.5 s delay gives the hero time to settle before its position is sent. The callback
        // disposes its own tick so it does not repeat.
        Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer) =>
        {
            Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
            // Coordinates go out as whole tenths, truncated toward zero: x = 12.34 is sent as 123,
            // x = -0.05 as 0.
            Singleton<GameToLuaInterface>.Instance.RankBattleEnterMap((int)(MyMoveHero.Position.x * 10), (int)(MyMoveHero.Position.y * 10), (int)(MyMoveHero.Position.z * 10));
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
    /// The first server position ends the loading state, so this is what lets Update start moving
    /// units. Only x and z are used as given; y is replaced by the pathfinding height at that spot,
    /// and the duel, shield and death effects are cleared from the hero.
    /// </summary>
    public void ForceSetMyPosition(int x, int y, int z)
    {
        bLoading = false;
        // Server values are tenths: x = 123 becomes 12.3.
        Vector3 basepos = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
        float yvalue = AstarPath.active.GetYValueByPosXZ(basepos);
        Vector3 temp = new Vector3(x * 0.1f, yvalue, z * 0.1f);
        MyMoveHero.Position = temp;
        MyMoveHero.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
        MyMoveHero.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
        MyMoveHero.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
    }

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

    /// <summary>
    /// Throttled by addeffecttime: calls less than one second after the last played effect are
    /// dropped.
    /// </summary>
    public void ShowHpEffect()
    {
        if (Time.time - addeffecttime > 1)
        {
            addeffecttime = Time.time;
            BattleFuncion.ShowEffect("st059_huixue_effectpkg", MyMoveHero.VBodyPoint, false, 1.5f);
        }
    }

    /// <summary>
    /// Press and release are handled separately. A press on a Life layer unit only records its id;
    /// the later release calls ClickUnit only if it lands on the same unit, so dragging off a unit
    /// cancels the tap. A press that misses units walks to the terrain hit in Click mode. Holding
    /// the button keeps walking to the point under the cursor each frame.
    /// </summary>
    private void CheckClick()
    {
        // Input over the UI does not reach the scene.
        if (UICamera.isUISelected)
            return;
        // No input is taken while the hero is locked by a duel, in the Disapper state, or not yet
        // created.
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            startx = Input.mousePosition.x;
            starty = Input.mousePosition.y;
            // Units are tested before terrain, so a unit in front of the ground gets the click.
            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100, mask.value))
            {
                UnitMonoBehaviour unitmono = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                if (unitmono != null)
                {
                    lastClickID = unitmono.OwnerUID;
                }
                // A unit hit ends handling for this press, so no walk starts toward the ground
                // under it.
                return;
            }
            if (LogicRankBattleScene.controlModel == EBattleOperationModel.EBattleOperationModel_Click)
            {
                LayerMask mask1 = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(ray, out hit, 100, mask1.value))
                {
                    OnClickMove(hit.point);
                }
            }
        }
        // Held input is only handled in frames where the button is not being released, because of
        // the else below.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            if (Physics.Raycast(ray, out hit, 100, mask.value))
            {
                UnitMonoBehaviour unitmono = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                if (unitmono != null)
                {
                    // Matching ids ensure the release is on the unit that was pressed.
                    if (lastClickID == unitmono.OwnerUID)
                    {
                        ClickUnit(lastClickID);
                    }
                }
                return;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (LogicRankBattleScene.controlModel == EBattleOperationModel.EBattleOperationModel_Click)
            {
                LayerMask mask1 = 1 << LayerMask.NameToLayer("Terrain");
                Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100, mask1.value))
                {
                    OnClickMove(hit.point);
                }
            }
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Cursor position at the last press.
    /// </summary>
    float startx = 0;
    float starty = 0;
    /// <summary>
    /// UID of the unit under the last press; compared on release.
    /// </summary>
    private long lastClickID = 0;
    /// <summary>
    /// Moving anywhere first cancels gathering and any pending safe-zone return through breakAI.
    /// The local move starts before the server is told, and sendMove may skip the send if the new
    /// point is close to the last one sent.
    /// </summary>
    private void OnClickMove(Vector3 pos)
    {
        // Example: lastClick (5,0,5) and a new hit at (5.3,0,5.2) are about 0.36 apart, so the
        // click is ignored.
        if (Vector3.Distance(lastClick, pos) < 0.5f)
        {
            return;
        }
        breakAI();
        lastClick = pos;
        // StartMove returning false means no path was started; the arrival handler is then called
        // at once.
        if (!MyMoveHero.StartMove(pos, () => { MyMoveback(); }))
        {
            MyMoveback();
        }
        sendMove(pos);
    }

    /// <summary>
    /// Last destination sent to Lua; sendMove compares new destinations against it.
    /// </summary>
    private Vector3 lastSendDes = Vector3.zero;
    private Vector3 lastJoyPositionSend = Vector3.zero;
    /// <summary>
    /// Sends only when the destination moved more than 1 unit from the last one sent. Example: last
    /// sent (10,0,10), new (10.5,0,10.5) is about 0.71 away and is not sent; (11,0,11) is about
    /// 1.41 away and is sent as (110, 0, 110).
    /// </summary>
    void sendMove(Vector3 des)
    {
        if (Vector3.Distance(lastSendDes, des) > 1)
        {
            lastSendDes = des;
            Singleton<GameToLuaInterface>.Instance.RankBattleMove((int)(des.x * 10),(int)( des.y * 10),(int)( des.z * 10) );
        }
    }

    private void MyMoveback()
    {
    }

    /// <summary>
    /// Unit picked by the last accepted tap; UnitMoveBack acts on it when the hero arrives.
    /// </summary>
    Unit lastClickUnit = null;
    /// <summary>
    /// Time of the last arrival action, used to drop repeats within 0.5 s.
    /// </summary>
    public float lastUnitTime = 0f;
    /// <summary>
    /// Walks to a point one unit short of the target, on the line from the hero. Example: hero at
    /// (0,0,0), target at (4,0,3): direction (0.8,0,0.6), destination (3.2,0,2.4). Tapping the mine
    /// being gathered again is ignored.
    /// </summary>
    void ClickUnit(long id)
    {
        Unit target = GetUnit(id);
        if (MyMoveHero == target || target == null)
        {
            return;
        }
        if(isCaiji && lastClickUnit == target)
        {
            return;
        }
        lastClickUnit = target;
        if (target == null)
            return;
        Vector3 vdir = (target.Position - MyMoveHero.Position).normalized;
        vdir = vdir * 1f;
        Vector3 des = target.Position - vdir;
        // On arrival, or at once if no path starts, UnitMoveBack decides what the tap does.
        if (!MyMoveHero.StartMove(des, () => { UnitMoveBack(); }))
        {
            UnitMoveBack();
        }
        sendMove(des);
    }

    /// <summary>
    /// Acts only if the hero is within 2 units of the tapped unit, since the walk may have stopped
    /// short. The hero faces the unit first. Mines start gathering, monsters start a fight through
    /// Lua, players open their info, and NPCs do nothing here.
    /// </summary>
    private void UnitMoveBack()
    {
        if (lastClickUnit == null)
        {
            return;
        }
        if (Time.time - lastUnitTime < 0.5f)
        {
            return;
        }
        lastUnitTime = Time.time;
        if (Vector3.Distance(MyMoveHero.Position, lastClickUnit.Position) < 2f)
        {
            MyMoveHero.RootTrans.LookAt(lastClickUnit.Position);
            if (lastClickUnit.UnitType == EUnitType.Npc)
            {
                ;
            }
            else if (lastClickUnit.UnitType == EUnitType.Mine)
            {
                Caiji(lastClickUnit);
            }
            else if(lastClickUnit.UnitType == EUnitType.OpenMonster)
            {
                // Monster UIDs are 1000 + posid, so the boss at posid 999 has UID 1999 and takes
                // the boss path. Other monsters are set idle and reported by their posid.
                if((int)lastClickUnit.UID - 1000 == 999)
                {
                    Singleton<GameToLuaInterface>.Instance.RankBattle_PKBossStart();
                }
                else
                {
                    lastClickUnit.ChangeAIBehavior(EAIBehavior.Idle);
                    Singleton<GameToLuaInterface>.Instance.RankBattle_PKMonsterStart((int)lastClickUnit.UID - 1000);
                }
            }
            else if(lastClickUnit.UnitType == EUnitType.Player)
            {
                // For players the UID is the server id, sent together with their server number.
                Singleton<GameToLuaInterface>.Instance.RankBattleShowPlayerInfo((int)lastClickUnit.UID,lastClickUnit.serverid);
            }
        }
    }

    /// <summary>
    /// Linear search returning the first unit with this UID, or null when none matches.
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
    /// Falls back to the id as text when no unit has it.
    /// </summary>
    public string GetUnitName(int id)
    {
        Unit target = GetUnit(id);
        if (target == null)
        {
            return id + "";
        }
        return target.GetName();
    }

    /// <summary>
    /// Reuses the tap path, so the hero walks up to the unit and UnitMoveBack runs its action on
    /// arrival.
    /// </summary>
    public void GotoNpc(int UID)
    {
        ClickUnit(UID);
    }

    /// <summary>
    /// Needs an object named EasyTouchObj in the scene; without it nothing happens. Children are
    /// enabled in order, and the method returns as soon as it meets one already active, before the
    /// move handlers are attached. So handlers are attached only when the first child was inactive,
    /// which keeps repeated calls from adding the same handlers twice.
    /// </summary>
    public void ShowEasyTouch()
    {
        GameObject temp = GameObject.Find("EasyTouchObj");
        if(temp == null)
        {
            return;
        }
        for(int i = 0;i<temp.transform.childCount;i++)
        {
            if (temp.transform.GetChild(i).gameObject.activeSelf)
                return;
            temp.transform.GetChild(i).gameObject.SetActive(true);
        }
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
        // The UI camera is registered with EasyTouch so touches on the UI layer go to the UI and
        // not the joystick.
        Camera uiCamera = GameObject.Find("UIRoot_uipkg/Camera").GetComponent<Camera>();
        if (uiCamera != null)
        {
            EasyTouch.instance.enabledNGuiMode = true;

            // Checked before adding so repeated calls do not list the camera twice.
            if (!EasyTouch.instance.nGUICameras.Contains(uiCamera))
                EasyTouch.instance.nGUICameras.Add(uiCamera);

            EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("UI");
        }
        else
        {
            Debug.Log("ShowEasyTouch    uiCamera  not fond ");
        }
    }
    /// <summary>
    /// Mirror of ShowEasyTouch: it returns on the first child that is already inactive, before
    /// detaching, so handlers are removed only when the first child was active.
    /// </summary>
    public void HideEasyTouch()
    {
        GameObject temp = GameObject.Find("EasyTouchObj");
        if (temp == null)
        {
            return;
        }
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            if (!temp.transform.GetChild(i).gameObject.active)
                return;
            temp.transform.GetChild(i).gameObject.SetActive(false);
        }
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }
    /// <summary>
    /// Releasing the joystick returns the hero to Idle, under the same lock and life-state checks
    /// as moving.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return;
        }
        MyMoveHero.setLifeState(ELifeState.Idle);
    }
    /// <summary>
    /// Moves the hero one frame step per callback. The heading is the stick angle plus the camera
    /// yaw. If the step would leave the walkable area, it tries turning 15, 30, 45, 60 and 75
    /// degrees one way, then the same amounts the other way, and keeps the first reachable probe
    /// point. The hero is then turned back to face the stick direction, so it faces where the
    /// player pushes while sliding along a wall.
    /// </summary>
    void On_JoystickMove(MovingJoystick move)
    {
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Disapper)
        {
            return;
        }
        if (MyMoveHero.getLifeState() != ELifeState.MainMove)
        {
            MyMoveHero.setLifeState(ELifeState.MainMove);
        }
        float moveangle = move.Axis2Angle(true);

        MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, moveangle + GlobalScripts.Instance.mGameCamera.xAngel, 0));
        // Probe point one frame ahead: at MoveSpeed 4.5 and 30 fps this is 0.15 units in front of
        // the hero.
        Vector3 testpos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
        if (!AstarPath.active.IsPosCanReach(testpos))
        {
            for (int i = 1; i < 6; i++)
            {
                MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, moveangle + GlobalScripts.Instance.mGameCamera.xAngel + 15 * i, 0));
                testpos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                if (AstarPath.active.IsPosCanReach(testpos))
                {
                    break;
                }
            }
            // The opposite side is only tried if every positive turn failed.
            if (!AstarPath.active.IsPosCanReach(testpos))
            {
                for (int i = 1; i < 6; i++)
                {
                    MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, moveangle + GlobalScripts.Instance.mGameCamera.xAngel - 15 * i, 0));
                    testpos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                    if (AstarPath.active.IsPosCanReach(testpos))
                    {
                        break;
                    }
                }
            }
            MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0, moveangle + GlobalScripts.Instance.mGameCamera.xAngel, 0));
        }
        bool found = false;
        found = AstarPath.active.IsPosCanReach(testpos);
        if (!found)
        {
            // A point two steps ahead also counts as reachable, to cross thin unwalkable gaps; the
            // position written below is still testpos.
            Vector3 testpos1 = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime * 2);
            if (AstarPath.active.IsPosCanReach(testpos1))
                found = true;
        }
        if (found)
        {
            float yValue = AstarPath.active.GetYValueByPosXZ(testpos);

            // When the probe already sits at the pathfinding height it is used as is. Otherwise
            // the probe is projected onto the Terrain layer along the camera ray through it, with
            // the pathfinding height as fallback when that ray misses.
            if (yValue == testpos.y)
            {
                MyMoveHero.Position = testpos;
            }
            else
            {
                Camera mainCamera = GlobalScripts.Instance.mGameCamera.GetCamera();
                Vector3 toscreenpos = mainCamera.WorldToScreenPoint(testpos);
                Ray rayposition = mainCamera.ScreenPointToRay(toscreenpos);
                LayerMask mask1 = 1 << LayerMask.NameToLayer("Terrain");

                RaycastHit hitx;
                if (Physics.Raycast(rayposition, out hitx, 100, mask1.value))
                {
                    MyMoveHero.Position = hitx.point;
                }
                else
                {
                    MyMoveHero.Position = new Vector3(testpos.x, yValue, testpos.z);
                }
            }
            // Joystick moves also cancel gathering and safe-zone returns, and report the new
            // position under sendMove's 1-unit threshold.
            breakAI();
            sendMove(MyMoveHero.Position);
        }
        else
        {
            // A hero that is already on an unwalkable spot is nudged 0.2 units forward if that
            // point is walkable.
            if (!AstarPath.active.IsPosCanReach(MyMoveHero.Position))
            {
                Vector3 testpos1 = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * 0.2f);
                if (AstarPath.active.IsPosCanReach(testpos1))
                    MyMoveHero.Position = testpos1;
            }
        }
    }

    /// <summary>
    /// An id of 0 means no hero model, so the player is logged and skipped. A player spawning
    /// within 3 units of the safe centre is pushed 2 units in a random flat direction if that spot
    /// is walkable. When both random values are zero the offset is zero and the spawn point stays.
    /// </summary>
    public void AddOtherPlayer(int UID, int id, string name, int x, int y, int z, string wl, string wr, HeroAttribute ainfo)
    {
        if (id == 0)
        {
            Debug.LogError("UID==" + UID);
            return;
        }
        Hero temp = new Hero(UID, id);
        UnitList.Add(temp);
        temp.BaseMoveSpeed = moveSpeed * GlobalVariable.METRE_CHANGE;
        Vector3 basepos = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
        float yvalue = AstarPath.active.GetYValueByPosXZ(basepos);
        Vector3 temppos = new Vector3(x * 0.1f, yvalue, z * 0.1f);
        if (Vector3.Distance(temppos, SafePos) < 3)
        {
            Vector3 offpos = temppos + new Vector3(BattleFuncion.GetRandom(-180, 180), 0, BattleFuncion.GetRandom(-180, 180)).normalized * 2;
            if (AstarPath.active.IsPosCanReach(offpos))
            {
                temppos = offpos;
            }
        }
        temp.serverid = ainfo.Serverid;
        temp.tempPosition = temppos;
        temp.SetWeapon(wr, wl);
        temp.LoadInstanceResrouces((LoadBack) =>
        {
            temp.Instance();
            temp.VisibleName(true);
            temp.SetName(name);
            if (ainfo.BRedName)
            {
                temp.SetNameColor(Color.red);
            }
            if (!string.IsNullOrEmpty(ainfo.TitleStr))
            {
                temp.VisibleGuidIcon(true, ainfo.TitleStr);
            }

            // Joining during a fight parks the model at x = 10000 so it stays out of the fight
            // view; Update moves it back to tempPosition afterwards.
            if (bBattle)
            {
                temp.bAddInHide = true;
                temp.Position = new Vector3(10000, 0, 0);
            }
        }, null);
    }

    /// <summary>
    /// Updates before the model has loaded only set tempPosition. During a fight the unit is placed
    /// directly, or only tempPosition changes if it is parked. Otherwise it walks there, and is set
    /// Idle if no path can be started.
    /// </summary>
    public void OtherPlayerMove(int UID, int x, int y, int z)
    {
        Unit temp = GetUnit(UID);
        if (temp != null)
        {
            Vector3 basepos = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
            float yvalue = AstarPath.active.GetYValueByPosXZ(basepos);
            if (!temp.isInstanceOk)
            {
                temp.tempPosition = new Vector3(x * 0.1f, yvalue, z * 0.1f);
                return;
            }
            if (bBattle)
            {
                if (temp.bAddInHide)
                {
                    temp.tempPosition = new Vector3(x * 0.1f, yvalue, z * 0.1f);
                }
                else
                {
                    temp.Position = new Vector3(x * 0.1f, yvalue, z * 0.1f);
                }
                return;
            }
            if (!temp.StartMove(new Vector3(x * 0.1f, yvalue, z * 0.1f)))
            {
                temp.setLifeState(ELifeState.Idle);
            }
        }
    }
    /// <summary>
    /// Unknown UIDs are ignored.
    /// </summary>
    public void OtherPlayerLeave(int UID)
    {
        Unit temp = GetUnit(UID);
        if (temp != null)
        {
            temp.ReleaseResource(true);
            UnitList.Remove(temp);
        }
    }
    /// <summary>
    /// If the model has not loaded yet, the same call is retried every 0.5 s until it has. Status 4
    /// sets the gathering state, 0 clears all duel effects, 1 marks a duel with the target shown as
    /// shielded, 2 shows the shield, and 3 plays death and shows the death mark.
    /// </summary>
    public void UpdateOtherPlayer(int UID, int status, int targetUID)
    {
        Unit playerUnit = GetUnit(UID);
        if (playerUnit != null)
        {
            if (!playerUnit.isInstanceOk)
            {
                Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer) =>
                {
                    Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
                    UpdateOtherPlayer(UID, status, targetUID);
                }, true);
                return;
            }
            if (status == 4)
            {
                playerUnit.setLifeState(ELifeState.Caiji);
            }
            else if (status == 0)
            {
                playerUnit.setLifeState(ELifeState.Idle);
                playerUnit.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                playerUnit.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                playerUnit.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
            }
            else if (status == 1)
            {
                playerUnit.setLifeState(ELifeState.Idle);
                playerUnit.buffManager.AddBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                Unit targetUnit = GetUnit(targetUID);
                if (targetUnit != null)
                {
                    targetUnit.buffManager.AddBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                    // Being challenged locks the local hero's movement until a status 0 for it
                    // arrives.
                    if (targetUID == MyMoveHero.UID)
                    {
                        MyMoveHero.BOpenSceneCanMove = false;
                    }
                }
            }
            else if (status == 2)
            {
                playerUnit.setLifeState(ELifeState.Idle);
                playerUnit.buffManager.AddBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == 3)
            {
                playerUnit.PlayAnimation(Unit.ANI_DIE);
                playerUnit.setLifeState(ELifeState.None);
                playerUnit.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                playerUnit.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                playerUnit.buffManager.AddBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
            }
        }
        // Runs even when no unit matched UID, as long as it is the local hero's id: only status 0
        // lets the local hero move again.
        if (UID == MyMoveHero.UID)
        {
            if (status == 0)
            {
                MyMoveHero.BOpenSceneCanMove = true;
            }
            else
            {
                MyMoveHero.BOpenSceneCanMove = false;
            }
        }
    }
    /// <summary>
    /// Like OtherPlayerMove but for any unit, with no walking: it snaps to the position, honours
    /// the parked state, and clears the duel, shield and death effects.
    /// </summary>
    public void ForceSetPosition(int UID, int x, int y, int z)
    {
        Unit temp = GetUnit(UID);
        if (temp != null)
        {
            Vector3 basepos = new Vector3(x * 0.1f, y * 0.1f, z * 0.1f);
            float yvalue = AstarPath.active.GetYValueByPosXZ(basepos);
            if (!temp.isInstanceOk)
            {
                temp.tempPosition = new Vector3(x * 0.1f, yvalue, z * 0.1f);
                return;
            }
            if (temp.bAddInHide)
            {
                temp.tempPosition = new Vector3(x * 0.1f, yvalue, z * 0.1f);
            }
            else
            {
                temp.Position = new Vector3(x * 0.1f, yvalue, z * 0.1f);
            }
            temp.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
            temp.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
            temp.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
        }
    }
    /// <summary>
    /// Mine UID is posid + 50 * type; for example posid 3 in group type 2 gives UID 103. A mine
    /// with the same UID and MineID is not added twice. The position comes from path point group
    /// type - 1, so type must be at least 1.
    /// </summary>
    public void AddMine(string model, string name,int mineID, int posid, int type)
    {
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UnitType == EUnitType.Mine)
            {
                if (UnitList[i].UID == posid + 50 * type)
                {
                    Mine temp = UnitList[i] as Mine;
                    if (temp.MineID == mineID)
                    {
                        return;
                    }
                }
            }
        }
        // The 50-wide UID blocks assume posid stays below 50 within a group; otherwise two groups
        // could share a UID.
        Mine mine = new Mine(posid + 50 * type, model);
        mine.MineID = mineID;
        mine.MineType = type;
        UnitList.Add(mine);
        TerrainEditor.TerrainPathPointList pointlist = terrainData.GroupPathPointList[type - 1];
        if (pointlist.PathPointList.Count <= posid)
        {
            Debug.LogError("@@ 王明   地编数据错误 路点组" + type);
            return;
        }
        mine.tempPosition = pointlist.PathPointList[posid].Pos.GetVector3();

        mine.LoadInstanceResrouces((LoadBack) =>
        {
            mine.Instance();
            mine.SetName(name);
        }, null);
    }
    /// <summary>
    /// Matches on MineID and on posid recovered from the UID: UID 103 with MineType 2 gives posid
    /// 3. Only the first match is removed.
    /// </summary>
    public void RemoveMine(int mineid, int posid)
    {
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UnitType == EUnitType.Mine)
            {
                Mine temp = UnitList[i] as Mine;
                if (temp.MineID == mineid && temp.UID - 50 * temp.MineType == posid)
                {
                    UnitList[i].ReleaseResource(true);
                    UnitList.RemoveAt(i);
                    return;
                }
            }
        }
        Debug.LogError("RemoveMine  null  mineid=" + mineid + " posid= " + posid);
    }
    /// <summary>
    /// Lua decides whether gathering may start. On success the hero enters the gathering state,
    /// isCaiji and caijiMine track the mine, the server is told the mine and its posid, and the
    /// gathering panel opens. breakAI undoes this when the player moves.
    /// </summary>
    public void Caiji(Unit unit)
    {
        if (unit is Mine)
        {
            Mine temp = unit as Mine;
            if (Singleton<GameToLuaInterface>.Instance.RankBattleCaijiStart(temp.MineID))
            {
                MyMoveHero.setLifeState(ELifeState.Caiji);
                isCaiji = true;
                caijiMine = temp;
                Singleton<GameToLuaInterface>.Instance.RankBattle_CaijiStart(temp.MineID, (int)temp.UID - 50 * temp.MineType);
                LuaFramework.LuaHelper.GetPanelManager().CreatePanel("RankBattleCaijiUI");
            }
        }
    }

    /// <summary>
    /// Reports a finished gather. breakAI runs first, which also closes the panel and sets the hero
    /// idle. The mine is caijiMine when set, otherwise the last tapped unit if it is a Mine.
    /// </summary>
    public void CaijiOK()
    {
        breakAI();
        Mine mine = caijiMine != null ? caijiMine : lastClickUnit as Mine;
        if (mine == null)
        {
            Debug.LogError("caiji unit = null");
            return;
        }
        Singleton<GameToLuaInterface>.Instance.RankBattle_CaijiOk(mine.MineID, (int)(mine.UID - 50 * mine.MineType));
    }
    /// <summary>
    /// Status 3 is not added. Monster UID is 1000 + posid. Normal monsters stand on a point from
    /// path group index 2; posid 999 is the boss, placed on the first point of group index 3 with
    /// scale and weapons from the scene config. The bounds check is skipped for 999 because it does
    /// not index group 2.
    /// </summary>
    public void AddMonster(int monsterid, int posid, int status)
    {
        if (monsterid == 0)
        {
            Debug.LogError("@@ 王明  场景表+ " + mapid + "   怪物信息取不到");
            return;
        }
        if (status == 3)
        {
            return;
        }
        OpenMonster monster = new OpenMonster(1000 + posid, monsterid);
        TerrainEditor.TerrainPathPointList pointlist = terrainData.GroupPathPointList[2];
        if (pointlist.PathPointList.Count <= posid && posid != 999)
        {
            Debug.LogError("@@ 王明  地编数据错误 怪物信息点 不对 组3");
            return;
        }
        if (posid == 999)
        {
            monster.isBoss = true;
            pointlist = terrainData.GroupPathPointList[3];
            monster.tempPosition = pointlist.PathPointList[0].Pos.GetVector3();
            if (mapid == 7030301)//修改boss朝向让玩家先看到boss背影
            {
                monster.tempRotation = Quaternion.Euler(new Vector3(0, -170, 0));
            }
            monster.isBoss = true;
            monster.monsterType = EMonsterType.EMonster_Boss;
            SceneConfig scene = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            // A scale of zero in the config keeps the default model scale.
            if (scene.Model_scale[0] != 0)
            {
                monster.m_modelScale = scene.Model_scale[0] * GlobalVariable.METRE_CHANGE;
            }
            string leftweapon = string.Empty;
            // Weapon ids of zero mean no weapon on that hand. Item ids are turned into model names
            // through the item config.
            if (scene.Boss_weapons[0] != 0)
            {
                ItemConfig weaponcfg = Singleton<DataManager>.Instance.GetItemConfig(scene.Boss_weapons[0]);
                if (weaponcfg != null)
                {
                    leftweapon = weaponcfg.Str_value1;
                }
            }
            string rightweapon = string.Empty;
            if (scene.Boss_weapons[1] != 0)
            {
                ItemConfig weaponcfg = Singleton<DataManager>.Instance.GetItemConfig(scene.Boss_weapons[1]);
                if (weaponcfg != null)
                {
                    rightweapon = weaponcfg.Str_value1;
                }
            }
            monster.SetWeapon(leftweapon, rightweapon);
        }
        else
        {
            monster.tempPosition = pointlist.PathPointList[posid].Pos.GetVector3();
        }

        UnitList.Add(monster);

        monster.LoadInstanceResrouces((LoadBack) =>
        {
            monster.Instance();

            // The boss has its AI off.
            if (monster.isBoss)
            {
                monster.SetAiState(false);
            }
            // Monsters added during a fight are parked like late-joining players.
            if (bBattle)
            {
                monster.bAddInHide = true;
                monster.Position = new Vector3(10000, 0, 0);
            }
        }, null);
    }
    /// <summary>
    /// Finds the monster by UID 1000 + posid. Status 3 removes it, status 0 adds it if missing or
    /// turns its AI back on, and any other status turns its AI off. Unknown monsters are ignored
    /// unless the status is 0.
    /// </summary>
    public void UpdateMonster(int monsterid, int posid, int status)
    {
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
        if (status == 3)
        {
            if (monster == null)
            {
                return;
            }
            monster.ReleaseResource(true);
            UnitList.Remove(monster);
        }
        else if (status == 0)
        {
            if (monster == null)
            {
                AddMonster(monsterid, posid, status);
            }
            else
            {
                monster.SetAiState(true);
            }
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
    /// Starts a fight: bBattle switches Update to BattleLogic at once. After 0.5 s the battle is
    /// set up and all scene models are hidden; after 2 s the battle starts. The joystick is hidden
    /// so it does not move the map hero meanwhile.
    /// </summary>
    public void ChangePKMonster()
    {
        bBattle = true;
        Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer) => {
            Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
            Singleton<BattleLogic>.Instance.InitNewBattle();
            for (int i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].RootTrans != null)
                {
                    UnitList[i].RootTrans.gameObject.SetActive(false);
                }
            }
        }, true);
        Singleton<TimerManager>.Instance.Schedule(2f, (Timer) => {
            Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
            Singleton<BattleLogic>.Instance.StartBattle();
        }, true);
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
    }
    /// <summary>
    /// Time the last fight ended.
    /// </summary>
    public float battleBackTime = 0f;
    /// <summary>
    /// Ends the fight at once and clears bBattle so Update resumes the map. After 0.5 s the models
    /// are shown again and the camera gets the same settings as in OnInit, aimed back at the local
    /// hero; after 1 s the loading screen closes.
    /// </summary>
    public void PKMonsterBack()
    {
        bBattle = false;
        battleBackTime = Time.time;
        Singleton<BattleLogic>.Instance.BattleEnd();
        Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer) => {
            Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
            for (int i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].RootTrans != null)
                {
                    UnitList[i].RootTrans.gameObject.SetActive(true);
                }
            }

            GlobalScripts.Instance.mGameCamera.targetDistance = 0;
            GlobalScripts.Instance.mGameCamera.needDamping = true;
            GlobalScripts.Instance.mGameCamera.damping = 4;
            if (terrainData.GameCamera != null)
            {
                GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
                GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
            }
            GlobalScripts.Instance.mGameCamera.maxDistance = 20;
            GlobalScripts.Instance.mGameCamera.distance = 12;
            GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
            GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
            GlobalScripts.Instance.mGameCamera.UpDistance = 0;
            GlobalScripts.Instance.mGameCamera.SetTarget(MyMoveHero.RootTrans);
        }, true);
        Singleton<TimerManager>.Instance.Schedule(1f, (Timer) => {
            Singleton<TimerManager>.Instance.Dispose(Timer.onTimerTick);
            Singleton<GameToLuaInterface>.Instance.CloseLoading();
        }, true);
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            ShowEasyTouch();
        }
    }
    /// <summary>
    /// Set by GotoSafe and cleared by safemoveBack or breakAI, so a walk to the safe zone is
    /// reported only if it arrives without being interrupted.
    /// </summary>
    bool bsafeMoveBack = false;
    /// <summary>
    /// If already inside, the return is reported at once. Otherwise the hero walks to SafePos, and
    /// arrival is reported by the path callback or by Update when it sees the hero enter the
    /// circle.
    /// </summary>
    public void GotoSafe()
    {
        bsafeMoveBack = true;
        if (isInsafe)
        {
            safemoveBack();
        }
        else
        {
            if (!MyMoveHero.StartMove(SafePos, () => { safemoveBack(); }))
            {
                safemoveBack();
            }
            sendMove(SafePos);
        }
    }
    /// <summary>
    /// Reports only when the hero is inside the circle and the request is still pending, then
    /// clears the request, so one GotoSafe gives at most one report.
    /// </summary>
    void safemoveBack()
    {
        if (isInsafe && bsafeMoveBack)
        {
            Singleton<GameToLuaInterface>.Instance.RankBattle_InSafeBack();
        }
        bsafeMoveBack = false;
    }

    /// <summary>
    /// True between a successful Caiji and the next breakAI.
    /// </summary>
    bool isCaiji = false;
    /// <summary>
    /// Mine being gathered; CaijiOK prefers it over the last tapped unit.
    /// </summary>
    Mine caijiMine = null;
    /// <summary>
    /// Called before any player move or when gathering completes. It always drops a pending
    /// safe-zone return. If gathering, it sets the hero idle, sends its current position straight
    /// to Lua without sendMove's threshold, and closes the gathering panel.
    /// </summary>
    void breakAI()
    {
        bsafeMoveBack = false;
        if (isCaiji)
        {
            if (MyMoveHero != null)
            {
                MyMoveHero.setLifeState(ELifeState.Idle);
                Singleton<GameToLuaInterface>.Instance.RankBattleMove((int)(MyMoveHero.Position.x * 10), (int)(MyMoveHero.Position.y * 10), (int)(MyMoveHero.Position.z * 10));
            }
            isCaiji = false;
            LuaFramework.LuaHelper.GetPanelManager().ClosePanel("RankBattleCaijiUI");
        }
    }
}
