/*
 * Runs the guild map scene: walking around it, other players, fixed machine units, and the switch
 * into and out of a separate battle. Active looks up the scene config and terrain data for mapid
 * and loads the scene. OnInit, which reads that terrain data and so needs Active to have run
 * first, sets up the camera, creates the local hero and the NPCs, and restores the saved control
 * mode. Each Update either ticks units and handles input or, while the static bBattle flag is set,
 * hands the frame to BattleLogic. Server-driven public methods find units by UID in UnitList and
 * move or restyle them, and local moves go back out through sendMove as integer tenths.
 */
using LuaFramework;
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;



public class LogicGuildScene : LogicSceneBase
{
    /// <summary>
    /// Static, so other code can see it: set by OnInit and cleared by Deactive.
    /// </summary>
    public static bool bGuldScene = false;
    public static Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Static battle flag: ChangePK sets it and PKBack or Deactive clear it. While set, Update runs
    /// BattleLogic instead of the scene, and players loaded in that time are parked out of view.
    /// </summary>
    public static bool bBattle = false;
    /// <summary>
    /// Set by Active just before the scene load and cleared by CloseLoading once the local hero's
    /// model is ready. Until then Update neither ticks units nor reads input.
    /// </summary>
    bool bLoading;
    /// <summary>
    /// Scene id used for the scene config and terrain lookups in Active, CloseLoading and
    /// ChangeShowHero, and in error logs.
    /// </summary>
    int mapid = 7030501;
    //refs.
    public List<Unit> UnitList = new List<Unit>();
    /// <summary>
    /// The locally controlled hero, created by CreateUnit and replaced by ChangeShowHero. Most
    /// input and server handlers use it without a null check, so they rely on OnInit having run.
    /// </summary>
    public Hero MyMoveHero;
    /// <summary>
    /// Read in OnInit. It picks the spawn point group in GetBornPos, the camera yaw, and the +10 or
    /// +20 offset used by GetSelfUid and GetEnemyUid.
    /// </summary>
    private int teamID;
    /// <summary>
    /// Written into the local hero's EAID_MoveSpeed, and scaled by METRE_CHANGE as BaseMoveSpeed
    /// for other players.
    /// </summary>
    private int moveSpeed = 45;
    /// <summary>
    /// Static and saved to PlayerPrefs by SetControlModel. Click mode moves by tapping the ground,
    /// while other modes use the on-screen joystick.
    /// </summary>
    public static EBattleOperationModel controlModel = EBattleOperationModel.EBattleOperationModel_Click;
    /// <summary>
    /// Last ground point sent to OnClickMove. A new point within 1 unit of it is ignored, so
    /// holding the button down does not restart the path every frame.
    /// </summary>
    private Vector3 lastClick = Vector3.zero;
    private TerrainEditor.TerrainEditorData terrainData;
    /// <summary>
    /// isInSafe, isInPK and isInBattery together decide what UnitMoveBack does when the hero
    /// reaches a clicked unit. SetToPK, SetToBattleRegion, SetToSafeRegion and CheckInBattery
    /// change them.
    /// </summary>
    bool isInSafe = true;
    /// <summary>
    /// Last position reported to the server. sendMove compares against it to skip moves of 1 unit
    /// or less.
    /// </summary>
    Vector3 lastSendPos = Vector3.zero;
    bool isInPK = false;
    bool isInBattery = false;
    int guild_id;
    string guild_Name;
    int handleBatteryUid = 0;
    /// <summary>
    /// Status of the local player, recorded by UpdateOtherPlayer and returned as an int by
    /// GetGuildCurrentState.
    /// </summary>
    EGuildCombatStatus currentState;
    /// <summary>
    /// guild_id is what UpdateOtherPlayer compares against to put players in the self or enemy
    /// list. Until this is called it is 0, so every player with a non-zero guild id counts as an
    /// enemy.
    /// </summary>
    public void SetGuildIdAndName(int _id, string _name)
    {
        guild_id = _id;
        guild_Name = _name;
    }
    /// <summary>
    /// UIDs of the local hero (added in CreateUnit) and of players in the same guild.
    /// UpdateOtherPlayer adds entries only when they are missing, so no UID is listed twice.
    /// </summary>
    List<long> selfUIDList = new List<long>();
    public List<long> SelfUIDList
    {
        get { return selfUIDList; }
    }
    /// <summary>
    /// UIDs of players from other guilds with a non-zero guild id, filled the same way as
    /// selfUIDList.
    /// </summary>
    List<long> enemyUIDList = new List<long>();
    public List<long> EnemyUIDList
    {
        get { return enemyUIDList; }
    }
    /// <summary>
    /// Lists, flags and UnitList are reset first because the static flags and the lists can still
    /// hold values from an earlier session. Unit creation comes after the camera setup.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        selfUIDList.Clear();
        enemyUIDList.Clear();
        bGuldScene = true;
        bBattle = false;
        isInSafe = true;
        isInPK = false;
        isInBattery = false;
        UnitList.Clear();
        // teamID has to be read before the camera angle and CreateUnit, because both depend on it.
        teamID = Singleton<GameToLuaInterface>.Instance.GetGuildTeamId();
        bChangeSpeed = false;

        GlobalScripts.Instance.mGameCamera.targetDistance = 1.4f;
        GlobalScripts.Instance.mGameCamera.needDamping = true;
        GlobalScripts.Instance.mGameCamera.damping = 4f;

        // The second team's yaw is turned 90 degrees back from the terrain's value. A teamID
        // matching neither team leaves xAngel as it was.
        if (terrainData.GameCamera != null)
        {
            if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
            {
                GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
            }
            else if (teamID == (int)EGuildTeamNUMber.eTeamNumber_Second)
            {
                GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX - 90;
            }
            GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
        }
        GlobalScripts.Instance.mGameCamera.maxDistance = 20;
        GlobalScripts.Instance.mGameCamera.distance = 16;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.UpDistance = 0.3f;

        CreateUnit();

        CreateNpc();

        lastClick = Vector3.zero;
        // PlayerPrefs.GetInt returns 0 when the key is absent, and a 0 read here is replaced by
        // the joystick mode.
        int controlType = PlayerPrefs.GetInt("EBattleOperationModel");
        if (controlType == 0)
        {
            controlType = (int)EBattleOperationModel.EBattleOperationModel_Easyjoy;
        }
        SetControlModel(controlType);
    }

    /// <summary>
    /// Falls back to the numeric id as text when no unit with that UID is in UnitList.
    /// </summary>
    public string GetUnitName(int id)
    {
        Unit unit = GetUnit(id);
        if (unit == null)
            return id.ToString();
        else
            return unit.GetName();
    }

    /// <summary>
    /// Styles the fixed scene units by UID slot. Slot 0 is colored but its bar is hidden, slots 1
    /// to 3 are colored with head info raised to 2.1, and the Mine unit gets a hidden enemy bar
    /// with head info at -1. Any other UID is left untouched. Example: on the first team, UID 11 is
    /// Friend and UID 21 is Enemy.
    /// </summary>
    public void SetBloodBarColor(long _id)
    {
        Unit u = GetUnit(_id);
        if (u == null)
        {
            return;
        }
        // GetSelfUid and GetEnemyUid return int, so the long id is narrowed before comparing.
        int id = (int)_id;
        if (id == GetSelfUid(0))
        {
            u.SetBloodBarColor(EBloodBarType.Friend);
            u.VisibelBloodBar(false);
        }
        else if (id == GetEnemyUid(0))
        {
            u.SetBloodBarColor(EBloodBarType.Enemy);
            u.VisibelBloodBar(false);
        }
        else if (id == GetSelfUid(1))
        {
            u.SetBloodBarColor(EBloodBarType.Friend);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == GetEnemyUid(1))
        {
            u.SetBloodBarColor(EBloodBarType.Enemy);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == GetSelfUid(3))
        {
            u.SetBloodBarColor(EBloodBarType.Friend);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == GetEnemyUid(3))
        {
            u.SetBloodBarColor(EBloodBarType.Enemy);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == GetSelfUid(2))
        {
            u.SetBloodBarColor(EBloodBarType.Friend);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == GetEnemyUid(2))
        {
            u.SetBloodBarColor(EBloodBarType.Enemy);
            u.SetHeadInfoPosition(2.1f);
        }
        else if (id == (int)GuildUID.Mine)
        {
            u.SetHeadInfoPosition(-1f);
            u.SetBloodBarColor(EBloodBarType.Enemy);
            u.VisibelBloodBar(false);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    /// <summary>
    /// If either lookup fails, it logs and returns before LoadScene, so the scene is never loaded
    /// and bLoading stays as it was.
    /// </summary>
    public override void Active()
    {
        base.Active();
        SceneConfig sconfig = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        if (sconfig == null)
        {
            Debug.LogError("SceneConfig == null mapID : " + mapid);
            return;
        }
        terrainData = Singleton<DataManager>.Instance.GetTerrainData(mapid);
        if (terrainData == null)
        {
            Debug.LogError("@@ dev 地编数据错误 null id=" + mapid);
            return;
        }
        bLoading = true;
        LoadScene(sconfig.Res_loc);
    }

    /// <summary>
    /// Ends a running battle so that BattleLogic is not left active after the scene goes away, and
    /// takes down the joystick handlers.
    /// </summary>
    public override void Deactive()
    {
        base.Deactive();
        bGuldScene = false;
        AudioTools.StopMusic();
        HideEasyTouch();
        if (bBattle)
        {
            bBattle = false;
            Singleton<BattleLogic>.Instance.BattleEnd();
        }
    }
    bool bChangeSpeed;
    /// <summary>
    /// Unit ticking, input, the battery check and the frame-rate check run only when the scene is
    /// loaded and no battle is on. During a battle only BattleLogic updates.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (!bLoading && !bBattle)
        {
            for (int i = 0; i < UnitList.Count; i++)
            {
                UnitList[i].UpdateUnitState(Time.deltaTime);
                // Players loaded during a battle were parked far away with bAddInHide set. On the
                // first scene frame afterwards they move to tempPosition, which OtherPlayerMove
                // and ForceSetPosition keep up to date while they are hidden.
                if (UnitList[i].bAddInHide)
                {
                    UnitList[i].Position = UnitList[i].tempPosition;
                    UnitList[i].bAddInHide = false;
                }
            }
            CheckClick();
            CheckInBattery();
            CheckLogicSpeed();

        }
        else if (bBattle)
        {
            Singleton<BattleLogic>.Instance.Update();
        }
    }


    /// <summary>
    /// Server coordinates are integer tenths, and y is replaced by the navigation ground height at
    /// x and z. Example: (125, 0, -80) becomes (12.5, groundY, -8.0). Only the first team's camera
    /// is turned a further 180 degrees.
    /// </summary>
    public void SetToPK(int x, int y, int z)
    {
        isInPK = true;
        isInSafe = false;
        Vector3 p = new Vector3((float)x * 0.1f, (float)y * 0.1f, (float)z * 0.1f);
        float groundY = AstarPath.active.GetYValueByPosXZ(p);
        Vector3 v3 = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);


        MyMoveHero.Position = v3;

        if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
        {
            GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX - 180;
        }
    }
    /// <summary>
    /// Index 1 of the team's path points is used here, while the safe region uses index 0.
    /// </summary>
    public void SetToBattleRegion()
    {
        isInSafe = false;
        MyMoveHero.Position = GetBornPos(teamID, 1);
    }
    /// <summary>
    /// The local hero is teleported to its team's index-0 point and may move again. An enemy's
    /// tempPosition is set to the opposite team's point, and a guild mate's to this team's point. A
    /// UID in neither list is ignored.
    /// </summary>
    public void SetToSafeRegion(int UID)
    {
        if (MyMoveHero.UID == UID)
        {
            isInSafe = true;
            isInPK = false;
            isInBattery = false;
            MyMoveHero.Position = GetBornPos(teamID, 0);
            MyMoveHero.BOpenSceneCanMove = true;
        }
        else if (enemyUIDList.Contains((long)UID))
        {
            Unit u = GetUnit(UID);
            if (u != null)
            {
                if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
                    u.tempPosition = GetBornPos((int)EGuildTeamNUMber.eTeamNumber_Second, 0);
                else if (teamID == (int)EGuildTeamNUMber.eTeamNumber_Second)
                    u.tempPosition = GetBornPos((int)EGuildTeamNUMber.eTeamNumber_First, 0);
            }
        }
        else if (selfUIDList.Contains((long)UID))
        {
            Unit u = GetUnit(UID);
            if (u != null)
            {
                u.tempPosition = GetBornPos(teamID, 0);
            }
        }
    }

    /// <summary>
    /// A null or empty title hides the guild icon instead of showing an empty one.
    /// </summary>
    public void ChangeTitle(string str)
    {
        if (MyMoveHero != null)
        {
            if (!string.IsNullOrEmpty(str))
                MyMoveHero.VisibleGuidIcon(true, str);
            else
                MyMoveHero.VisibleGuidIcon(false, str);
        }
    }

    /// <summary>
    /// Rebuilds the local hero with the model from the current show info. It keeps the UID,
    /// position and rotation, so selfUIDList stays valid. The first UnitList entry with that UID is
    /// removed and the new hero is appended, and the camera is retargeted when loading finishes.
    /// </summary>
    public void ChangeShowHero()
    {
        Vector3 position = MyMoveHero.Position;
        Quaternion rotation = MyMoveHero.Rotation;
        MyMoveHero.ReleaseResource(true);

        HeroAttribute info = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();
        Hero myMoveHero = new Hero(MyMoveHero.UID, info.HeroID);


        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].UID == MyMoveHero.UID)
            {
                UnitList.RemoveAt(i);
                break;
            }
        }

        UnitList.Add(myMoveHero);

        // The show info's speed is overwritten so the rebuilt hero walks at the scene's fixed
        // speed.
        info.EAID_MoveSpeed = moveSpeed;
        myMoveHero.initAttribute(info);

        myMoveHero.tempPosition = position;
        myMoveHero.tempRotation = rotation;
        MyMoveHero = myMoveHero;

        myMoveHero.LoadInstanceResrouces(delegate (object LoadBack)
        {
            myMoveHero.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(myMoveHero.RootTrans, true);
            myMoveHero.VisibleName(true);
            SceneConfig sconfig = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            // For scene sub-type 4, the server id and a fixed suffix are appended to the name.
            if (sconfig.Sub_type == 4)
            {
                myMoveHero.SetName(info.Name + " " + info.Serverid + "服");
            }
            else
            {
                myMoveHero.SetName(info.Name);
            }
            if (!string.IsNullOrEmpty(info.TitleStr))
            {
                myMoveHero.VisibleGuidIcon(true, info.TitleStr);
            }
        }, null);
    }

    Vector3 lastJoyPositionSend = Vector3.zero;
    /// <summary>
    /// Releasing the stick puts the hero back to Idle, except when it cannot move or is in the
    /// Attacked state.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Attacked)
        {
            return;
        }
        MyMoveHero.setLifeState(ELifeState.Idle);
    }


    /// <summary>
    /// Moves the hero one frame's worth of distance each joystick event. The stick angle is added
    /// to the camera yaw, so the stick is relative to the camera.
    /// </summary>
    void On_JoystickMove(MovingJoystick move)
    {
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Attacked)
        {
            return;
        }

        if (MyMoveHero.getLifeState() != ELifeState.MainMove)
        {
            MyMoveHero.setLifeState(ELifeState.MainMove);
        }
        float joyAngle = move.Axis2Angle(true);
        MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel, 0f));
        // nextStep is the point MoveSpeed times deltaTime ahead along the current facing, in world
        // space.
        Vector3 nextStep = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
        // When blocked, it tries turning +15 to +75 degrees in 15-degree steps, then -15 to -75.
        // It takes the first reachable step that stays in the hero's pathfinding area. Example:
        // joystick 0 and yaw 45 try 60, 75, 90, 105, 120, then 30, 15, 0, -15, -30.
        if (!AstarPath.active.IsPosCanReach(nextStep))
        {
            for (int i = 1; i < 6; i++)
            {

                MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel + 15 * i, 0f));
                nextStep = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                if (AstarPath.active.IsPosCanReach(nextStep) && AstarPath.active.GetPosArea(nextStep) == AstarPath.active.GetPosArea(MyMoveHero.Position))
                {
                    break;
                }
            }
            if (!AstarPath.active.IsPosCanReach(nextStep))
            {
                for (int i = 1; i < 6; i++)
                {
                    MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel - 15 * i, 0f));
                    nextStep = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * MyMoveHero.MoveSpeed * Time.deltaTime);
                    if (AstarPath.active.IsPosCanReach(nextStep) && AstarPath.active.GetPosArea(nextStep) == AstarPath.active.GetPosArea(MyMoveHero.Position))
                    {
                        break;
                    }
                }
            }

            // Facing is reset to the joystick direction even when a deflected step nextStep is used, so
            // the model keeps pointing where the stick points.
            MyMoveHero.Rotation = Quaternion.Euler(new Vector3(0f, joyAngle + GlobalScripts.Instance.mGameCamera.xAngel, 0f));
        }
        bool keyPointArrive = AstarPath.active.IsPosCanReach(nextStep);
        bool skipArea = false;
        if (!keyPointArrive)//检查一下更前方的区域
        {
            // A point 0.8 units ahead along the stick facing, accepted only if reachable and
            // within 0.5 of the hero's height. When accepted, the hero still moves to nextStep,
            // not to this point, and skipArea is only recorded.
            Vector3 aheadPos = MyMoveHero.RootTrans.TransformPoint(Vector3.forward * 0.8f);

            if (Mathf.Abs(AstarPath.active.GetYValueByPosXZ(aheadPos) - MyMoveHero.Position.y) < 0.5f
                && AstarPath.active.IsPosCanReach(aheadPos))
            {
                keyPointArrive = true;
                skipArea = true;
            }
        }
        if (keyPointArrive)
        {
            // An exact height match moves straight to nextStep. Otherwise a reachable step more
            // than 1 unit higher or lower cancels this frame's move. Example: at y 2.0, a tempy of
            // 3.4 stops the move, while 2.6 goes on to the terrain raycast.
            float tempy = AstarPath.active.GetYValueByPosXZ(nextStep);
            if (tempy == MyMoveHero.Position.y)
            {
                MyMoveHero.Position = nextStep;
            }
            else
            {
                if (AstarPath.active.IsPosCanReach(nextStep))
                {
                    if (Mathf.Abs(tempy - MyMoveHero.Position.y) > 1)
                    {
                        return;
                    }
                }
                // Snaps the step onto the Terrain layer by casting from the camera through
                // nextStep's screen point, up to 100 units. If nothing is hit, it uses the
                // navigation height instead.
                Camera cam = GlobalScripts.Instance.mGameCamera.GetCamera();
                Ray ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(nextStep));
                RaycastHit hit;
                LayerMask mask = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(ray, out hit, 100, mask.value))
                {
                    MyMoveHero.Position = hit.point;
                }
                else
                {
                    MyMoveHero.Position = new Vector3(nextStep.x, tempy, nextStep.z);
                }
            }

            // Moving cancels any machine operation first. sendMove then reports the new position
            // only once it is more than 1 unit from the last one sent.
            breakAI();
            sendMove(MyMoveHero.Position);
        }
    }
    /// <summary>
    /// The hero starts a path to the clicked point. The server is told the target point rather than
    /// the current position.
    /// </summary>
    void OnClickMove(Vector3 pos)
    {
        if (Vector3.Distance(lastClick, pos) < 1)
        {
            return;
        }
        breakAI();

        lastClick = pos;

        // When StartMove fails, the arrival callback is called directly so the arrival handling
        // still runs.
        if (!MyMoveHero.StartMove(pos, MyMoveback, false))
        {
            MyMoveback();
        }

        sendMove(pos);
    }
    void MyMoveback()
    {

    }

    /// <summary>
    /// UID of the unit under the last press. A release counts as a unit click only over that same
    /// unit, so dragging from one unit to another does nothing.
    /// </summary>
    long lastClickID;
    /// <summary>
    /// Skips input over the UI and while the hero cannot move. On press, a hit on the Life layer
    /// only records the unit. Otherwise, in Click mode, ground inside the hero's pathfinding area
    /// starts a move. On release over that unit, it walks to it. While held, it keeps moving toward
    /// the pointer, with OnClickMove's 1-unit filter limiting how often.
    /// </summary>
    void CheckClick()
    {
        if (UICamera.isUISelected)
            return;
        if (MyMoveHero == null || !MyMoveHero.BOpenSceneCanMove || MyMoveHero.getLifeState() == ELifeState.Attacked)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {

            LayerMask lifeMask = 1 << LayerMask.NameToLayer("Life");
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100, lifeMask.value))
            {
                UnitMonoBehaviour unitMono = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                if (unitMono != null)
                {
                    lastClickID = unitMono.OwnerUID;
                }
                return;
            }

            if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
            {
                LayerMask mask = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(ray, out hit, 100, mask.value))
                {
                    if (AstarPath.active.GetPosArea(hit.point) == AstarPath.active.GetPosArea(MyMoveHero.Position))
                        OnClickMove(hit.point);

                }
            }

        }
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask lifeMask = 1 << LayerMask.NameToLayer("Life");
            if (Physics.Raycast(ray, out hit, 100, lifeMask.value))
            {
                UnitMonoBehaviour unitMono = hit.transform.gameObject.GetComponent<UnitMonoBehaviour>();
                if (unitMono != null)
                {
                    // isHandle blocks unit clicks while the hero is operating a machine.
                    if (lastClickID == unitMono.OwnerUID && !isHandle)
                    {
                        Unit u = GetUnit(lastClickID);
                        // Slot-1 units can be clicked from any pathfinding area. Any other unit
                        // must share the hero's area.
                        if (GetSelfUid(1) == u.UID || GetEnemyUid(1) == u.UID)
                        {
                            ClickUnit(lastClickID);
                        }
                        else
                        {
                            if (AstarPath.active.GetPosArea(u.Position) == AstarPath.active.GetPosArea(MyMoveHero.Position))
                            {
                                ClickUnit(lastClickID);
                            }
                        }
                    }
                }
                return;
            }

        }
        else if (Input.GetMouseButton(0))
        {
            if (controlModel == EBattleOperationModel.EBattleOperationModel_Click)
            {
                Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                LayerMask mask = 1 << LayerMask.NameToLayer("Terrain");
                if (Physics.Raycast(ray, out hit, 100, mask.value))
                {
                    if (AstarPath.active.GetPosArea(hit.point) == AstarPath.active.GetPosArea(MyMoveHero.Position))
                        OnClickMove(hit.point);

                }
            }
        }
    }
    /// <summary>
    /// updateInterval, fps, frames, lastInterval and CheckFrameIndex hold the state CheckLogicSpeed
    /// uses to sample the frame rate once per interval.
    /// </summary>
    private float updateInterval = 1f;
    //刷新帧频
    float fps;
    float frames;
    float lastInterval;
    int CheckFrameIndex;


    /// <summary>
    /// Walks to a point short of the target, along the line from the hero to it. It stands back 1.5
    /// units, or 2, 2.5 or 3 if the nearer point is unreachable, and the 3-unit point is used even
    /// if unreachable. Example: hero at the origin and unit at (10,0,0) gives (8.5,0,0), then 8,
    /// 7.5, 7.
    /// </summary>
    void ClickUnit(long id)
    {
        Unit u = GetUnit(id);
        if (MyMoveHero == u || u == null)
        {
            return;
        }
        // Remembered so that UnitMoveBack knows which unit the walk was for.
        lastClickUnit = u;
        if (u == null)
        {
            return;
        }

        Vector3 clickOffset = (u.Position - MyMoveHero.Position).normalized * 1.5f;

        Vector3 clickPos = u.Position - clickOffset;

        if (!AstarPath.active.IsPosCanReach(clickPos))
        {
            clickOffset = (u.Position - MyMoveHero.Position).normalized * 2f;
            clickPos = u.Position - clickOffset;
        }
        if (!AstarPath.active.IsPosCanReach(clickPos))
        {
            clickOffset = (u.Position - MyMoveHero.Position).normalized * 2.5f;
            clickPos = u.Position - clickOffset;
        }
        if (!AstarPath.active.IsPosCanReach(clickPos))
        {
            clickOffset = (u.Position - MyMoveHero.Position).normalized * 3f;
            clickPos = u.Position - clickOffset;
        }
        if (!MyMoveHero.StartMove(clickPos, UnitMoveBack, false))
        {
            UnitMoveBack();
        }
        sendMove(clickPos);
    }

    /// <summary>
    /// Time.time of the last handled arrival. Calls within 0.5 seconds of it are dropped, because
    /// the arrival can be reported both by the path callback and by the direct call after a failed
    /// StartMove.
    /// </summary>
    public float lastUnitTime = 0;
    /// <summary>
    /// Acts only if the hero ended within 2 units of the clicked unit, turning it to face the unit.
    /// The region flags pick the action: UI panels in the safe region, GuildPKStart for UID 31 in
    /// PK, and machine handling or player panels otherwise. The team passed to BeginHandleMachine
    /// is a fixed value in each branch, not taken from teamID.
    /// </summary>
    void UnitMoveBack()
    {
        if (lastClickUnit == null)
        {
            return;
        }

        if (Time.time - lastUnitTime < 0.5f)
            return;
        lastUnitTime = Time.time;

        if (Vector3.Distance(MyMoveHero.Position, lastClickUnit.Position) < 2)
        {
            MyMoveHero.RootTrans.LookAt(lastClickUnit.Position);
            long id = lastClickUnit.UID;

            if (isInSafe)
            {
                // The two checks in the safe region are separate ifs, not else-if, so a UID
                // matching both runs both actions.
                if (id == GetSelfUid(0))
                {
                    Singleton<GameToLuaInterface>.Instance.OpenSuperviseUI();
                }
                if (selfUIDList.Contains(id))
                {
                    Singleton<LuaEventManager>.Instance.SendEvent((int)LuaEventType.ELET_OpenOtherPlayer2Panel, id);
                }
            }
            else if (isInPK)
            {
                if (id == 31)
                {
                    Singleton<GameToLuaInterface>.Instance.GuildPKStart();
                }
            }
            else
            {
                if (id == GetSelfUid(1))
                {
                    Singleton<GameToLuaInterface>.Instance.GetCoverFighters();
                }
                else if (id == GetEnemyUid(1))
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.Battery, (int)EGuildTeamNUMber.eTeamNumber_Second);
                }
                else if (id == GetSelfUid(3))
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.Drum, (int)EGuildTeamNUMber.eTeamNumber_First);
                }
                else if (id == GetEnemyUid(3))
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.Drum, (int)EGuildTeamNUMber.eTeamNumber_Second);
                }
                else if (id == GetSelfUid(2))
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.Bell, (int)EGuildTeamNUMber.eTeamNumber_First);
                }
                else if (id == GetEnemyUid(2))
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.Bell, (int)EGuildTeamNUMber.eTeamNumber_Second);
                }
                else if (id == (int)GuildUID.Mine)
                {
                    Singleton<GameToLuaInterface>.Instance.BeginHandleMachine((int)MachineType.IndependentGate, (int)EGuildTeamNUMber.eTeamNumber_First);
                }
                else if (selfUIDList.Contains(id))
                {
                    Singleton<LuaEventManager>.Instance.SendEvent((int)LuaEventType.ELET_OpenOtherPlayer2Panel, id);
                }
                else if (enemyUIDList.Contains(id))
                {
                    Singleton<LuaEventManager>.Instance.SendEvent((int)LuaEventType.ELET_OpenOtherPlayerPanel, id);
                }
            }
        }
    }
    Unit lastClickUnit;
    /// <summary>
    /// A linear search that returns the first unit with that UID, or null if there is none. Int
    /// UIDs widen to long without loss.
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
    /// The first team reads path point group 0 and the second reads group 1, and index must exist
    /// in that group's PathPointList. The result is snapped to the navigation ground height. A bad
    /// team id logs and snaps (0,0,0). Missing terrain data returns zero without snapping.
    /// </summary>
    public Vector3 GetBornPos(int _teamId, int index)
    {
        Vector3 ret = Vector3.zero;
        if (terrainData == null)
        {
            Debug.LogError("@@ dev 地编数据错误 null id=" + mapid);
            return ret;
        }
        if (_teamId == (int)EGuildTeamNUMber.eTeamNumber_First)
        {
            ret = terrainData.GroupPathPointList[0].PathPointList[index].Pos.GetVector3();
        }
        else if (_teamId == (int)EGuildTeamNUMber.eTeamNumber_Second)
        {
            ret = terrainData.GroupPathPointList[1].PathPointList[index].Pos.GetVector3();
        }
        else
        {
            Debug.LogError(" erroro @@@@  _teamId=" + _teamId);
        }

        Vector3 p = ret;
        float groundY = AstarPath.active.GetYValueByPosXZ(p);
        ret = new Vector3(p.x, groundY, p.z);
        return ret;
    }



    /// <summary>
    /// Slots under 30 map to this team's UIDs: +10 on the first team and +20 on the second. Slots
    /// of 30 and up, or an unknown team, return unchanged. Example: on the first team,
    /// GetSelfUid(1) gives 11, and on the second it gives 21.
    /// </summary>
    public int GetSelfUid(int id)
    {
        int uid = id;
        if (id < 30)
        {
            if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
            {
                uid = id + 10;
            }
            else if (teamID == (int)EGuildTeamNUMber.eTeamNumber_Second)
            {
                uid = id + 20;
            }
        }
        return uid;
    }
    /// <summary>
    /// The mirror of GetSelfUid. Example: on the first team, GetEnemyUid(1) gives 21.
    /// </summary>
    public int GetEnemyUid(int id)
    {
        int uid = id;
        if (id < 30)
        {
            if (teamID == (int)EGuildTeamNUMber.eTeamNumber_Second)
            {
                uid = id + 10;
            }
            else if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
            {
                uid = id + 20;
            }
        }
        return uid;
    }

    /// <summary>
    /// Battery maps to slot 1, Bell to 2 and Drum to 3, and any other flag to slot 0. The slot is
    /// then offset for our team or the enemy team. Example: Bell on our team while we are the first
    /// team gives 12, and Bell on the other team gives 22.
    /// </summary>
    int GetMachineUID(int flag, int team_id)
    {
        int uid = 0;
        if (flag == (int)MachineType.Battery)
        {
            uid = 1;
        }
        else if (flag == (int)MachineType.Bell)
        {
            uid = 2;
        }
        else if (flag == (int)MachineType.Drum)
        {
            uid = 3;
        }
        if(team_id == teamID)
        {
            uid = GetSelfUid(uid);
        }
        else
        {
            uid = GetEnemyUid(uid);
        }
        return uid;
    }

    /// <summary>
    /// The hero's UID is the id from GetMyServerID, and it is put in UnitList and selfUIDList
    /// before the model finishes loading. The load callback attaches the camera and calls
    /// CloseLoading, and only after that does Update start ticking units and reading input.
    /// </summary>
    void CreateUnit()
    {
        HeroAttribute info = Singleton<GameToLuaInterface>.Instance.GetMyHeroShowInfo();

        Hero myMoveHero = new Hero(Singleton<GameToLuaInterface>.Instance.GetMyServerID(), info.HeroID);
        UnitList.Add(myMoveHero);

        info.EAID_MoveSpeed = moveSpeed;

        myMoveHero.initAttribute(info);
        myMoveHero.tempPosition = GetBornPos(teamID, 0);
        myMoveHero.tempRotation = terrainData.HeroBornData.Rot.getQuaternaion();
        MyMoveHero = myMoveHero;
        selfUIDList.Add(MyMoveHero.UID);

        myMoveHero.LoadInstanceResrouces(delegate (object LoadBack)
        {
            myMoveHero.Instance();
            GlobalScripts.Instance.mGameCamera.SetTarget(myMoveHero.RootTrans, true);
            CloseLoading();
            myMoveHero.VisibleName(true);
            SceneConfig sconfig = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
            myMoveHero.SetName(info.Name);
            myMoveHero.SetNameColor(Color.green);
            if (!string.IsNullOrEmpty(info.TitleStr))
            {
                myMoveHero.VisibleGuidIcon(true, info.TitleStr);
            }
        }, null);
    }

    /// <summary>
    /// Makes one NPC per monster-born entry across all groups. npcCount grows in the loop and
    /// createCount in the load callbacks, both captured by every callback, and the main UI opens
    /// when they become equal. With no entries, no callback runs and the main UI is not opened
    /// here.
    /// </summary>
    void CreateNpc()
    {

        int createCount = 0;
        int npcCount = 0;
        for (int j = 0; j < terrainData.GroupMonsterbornDataList.Count; j++)
        {
            var v = terrainData.GroupMonsterbornDataList[j];
            List<TerrainEditor.TerrainMonsterBornData> mlist = v.MonsterbornDataList;
            for (int i = 0; i < mlist.Count; i++)
            {
                npcCount++;
                TerrainEditor.TerrainMonsterBornData mdata = mlist[i];
                NPC npc = new NPC(mdata.UniqueId, mdata.MonsterID);
                npc.tempPosition = mdata.Pos.GetVector3();
                npc.tempRotation = mdata.Rot.getQuaternaion();
                npc.UnitType = EUnitType.Npc;

                UnitList.Add(npc);


                npc.LoadInstanceResrouces(delegate (object LoadBack)
                {
                    createCount++;
                    npc.Instance();
                    npc.VisibelBloodBar(true);
                    // SetBloodBarColor runs after the bar is made visible, so slot 0 and the Mine
                    // unit hide it again.
                    SetBloodBarColor(mdata.UniqueId);
                    if (mdata.UniqueId == (int)GuildUID.Mine)
                    {
                        npc.SetHeadInfoPosition(3f);
                        npc.UnitType = EUnitType.Mine;
                    }
                    HeroConfig herodata = Singleton<DataManager>.Instance.GetHeroData(mdata.MonsterID);

                    if (herodata == null)
                    {
                        Debug.LogError("英雄错误表中没有  id=" + mdata.MonsterID);
                    }
                    else
                        npc.SetName(herodata.Name);

                    npc.VisibleName(true);


                    if (npcCount == createCount)
                    {
                        Singleton<GameToLuaInterface>.Instance.OpenGuildSceneMainUI();
                    }
                }, null);
            }
        }


    }

    /// <summary>
    /// A hero id of 0 is logged and rejected. A UID already in UnitList is just repositioned, so
    /// players are never duplicated. The position is in tenths and snapped to the ground. If a
    /// battle is running when loading ends, the player is parked at (10000,0,0) with bAddInHide so
    /// that Update restores it later.
    /// </summary>
    public void AddOtherPlayer(int UID, int id, string name, int x, int y, int z, string wl, string wr, HeroAttribute ainfo)
    {
        if (id == 0)
        {
            Debug.LogError("UID==" + UID);
            return;
        }
        if (GetUnit(UID) != null)
        {
            ForceSetPosition(UID, x, y, z);
            return;
        }
        Hero player = new Hero(UID, id);
        player.UnitType = EUnitType.Hero;
        UnitList.Add(player);
        player.BaseMoveSpeed = moveSpeed * GlobalVariable.METRE_CHANGE;
        Vector3 p = new Vector3((float)x * 0.1f, (float)y * 0.1f, (float)z * 0.1f);
        float groundY = AstarPath.active.GetYValueByPosXZ(p);
        Vector3 v3 = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
        player.serverid = ainfo.Serverid;
        player.tempPosition = v3;

        player.SetWeapon(wr, wl);

        player.LoadInstanceResrouces(delegate (object LoadBack)
        {
            player.Instance();
            player.VisibleName(true);
            player.SetName(name);
            if (ainfo.BRedName)
            {
                player.SetNameColor(Color.red);
            }
            if (!string.IsNullOrEmpty(ainfo.TitleStr))
            {
                player.VisibleGuidIcon(true, ainfo.TitleStr);
            }
            if (LogicGuildScene.bBattle)
            {
                player.bAddInHide = true;
                player.Position = new Vector3(10000, 0, 0);
            }

        }, null);
    }

    /// <summary>
    /// The local player's own UID is ignored, since the local hero moves itself. A unit not yet
    /// instanced only stores the target. During a battle it teleports, or updates tempPosition if
    /// hidden. Otherwise it paths there, going Idle if no path starts.
    /// </summary>
    public void OtherPlayerMove(int UID, int x, int y, int z)
    {
        if (UID == Singleton<GameToLuaInterface>.Instance.GetMyServerID())
        {
            return;
        }
        Unit u = GetUnit(UID);
        if (u != null)
        {
            Vector3 p = new Vector3((float)x * 0.1f, (float)y * 0.1f, (float)z * 0.1f);
            float groundY = AstarPath.active.GetYValueByPosXZ(p);
            if (!u.isInstanceOk)
            {

                u.tempPosition = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
                return;
            }

            if (bBattle)
            {
                if (u.bAddInHide)
                {
                    u.tempPosition = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
                }
                else
                {
                    u.Position = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
                }
            }
            else
            {
                if (!u.StartMove(new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f), null, false))
                {
                    u.setLifeState(ELifeState.Idle);
                }
            }
        }
    }
    /// <summary>
    /// Releases the unit's resources before removing it from UnitList. An unknown UID does nothing.
    /// </summary>
    public void OtherPlayerLeave(int UID)
    {
        Unit u = GetUnit(UID);
        if (u != null)
        {
            u.ReleaseResource(true);
            UnitList.Remove(u);
        }
    }
    /// <summary>
    /// Applies a player's guild and combat status. If the unit exists but is not yet instanced, a
    /// one-shot 0.5-second timer retries with the same arguments until it is. A guild id of 0
    /// leaves both UID lists alone.
    /// </summary>
    public void UpdateOtherPlayer(int UID, int status, string guildName, int _guildId)
    {
        if (UID == Singleton<GameToLuaInterface>.Instance.GetMyServerID())
        {
            currentState = (EGuildCombatStatus)status;
        }
        Unit u = GetUnit(UID);
        if (u != null && !u.isInstanceOk)
        {
            Singleton<TimerManager>.Instance.Schedule(0.5f, delegate (Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                UpdateOtherPlayer(UID, status, guildName, _guildId);
            }, true);
            return;
        }
        if (_guildId != 0)
        {
            if (guild_id == _guildId)
            {
                if (!selfUIDList.Contains(UID))
                {
                    selfUIDList.Add(UID);
                }
                if (u != null)
                    u.SetNameColor(Color.yellow);
            }
            else
            {
                if (!enemyUIDList.Contains(UID))
                {
                    enemyUIDList.Add(UID);
                }
                if (u != null)
                    u.SetNameColor(Color.red);
            }
        }
        // The Operation status records the UID in handleBatteryUid whether or not the unit is
        // present.
        if (status == (int)EGuildCombatStatus.Operation)
        {
            handleBatteryUid = UID;
        }
        if (u != null)
        {
            // Every machine and operation status shows the Caiji state. The others go Idle and add
            // or remove head and foot effects: Normal clears all four, while PK, InBattery and
            // Dizzy each add one. Relive clears the head effects, adds the foot effect and, for
            // the local hero, marks it as in the safe region.
            if (status == (int)EGuildCombatStatus.Drum
                || status == (int)EGuildCombatStatus.Bell
                || status == (int)EGuildCombatStatus.Battery
                || status == (int)EGuildCombatStatus.IndependentGate
                || status == (int)EGuildCombatStatus.Operation
                || status == (int)EGuildCombatStatus.QiangDuo)
            {
                u.setLifeState(ELifeState.Caiji);
            }
            else if (status == (int)EGuildCombatStatus.EGuildCombat_Normal)
            {
                u.setLifeState(ELifeState.Idle);
                u.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                u.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                u.buffManager.RemoveBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
                u.buffManager.RemoveBuffEffect("st_006_xuanyun_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == (int)EGuildCombatStatus.EGuildCombat_PK)
            {
                u.setLifeState(ELifeState.Idle);
                u.buffManager.AddBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == (int)EGuildCombatStatus.InBattery)
            {
                u.setLifeState(ELifeState.Idle);
                u.buffManager.AddBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == (int)EGuildCombatStatus.EGuildCombat_Dead)
            {
                u.setLifeState(ELifeState.Idle);
            }
            else if (status == (int)EGuildCombatStatus.EGuildCombat_Dizzy)
            {
                u.setLifeState(ELifeState.Idle);
                u.buffManager.AddBuffEffect("st_006_xuanyun_effectpkg", EBufferPointType.EBPT_Head);
            }
            else if (status == (int)EGuildCombatStatus.Relive)
            {
                u.setLifeState(ELifeState.Idle);
                u.buffManager.RemoveBuffEffect("st060_juedou_effectpkg", EBufferPointType.EBPT_Head);
                u.buffManager.RemoveBuffEffect("st060_dunpai_effectpkg", EBufferPointType.EBPT_Head);
                u.buffManager.RemoveBuffEffect("st_006_xuanyun_effectpkg", EBufferPointType.EBPT_Head);
                u.buffManager.AddBuffEffect("st059_die_effectpkg", EBufferPointType.EBPT_Foot);
                if (UID == MyMoveHero.UID)
                {
                    isInSafe = true;
                }
            }
        }
        // The local hero may move only while its status is Normal.
        if (UID == MyMoveHero.UID)
        {
            if (status == (int)EGuildCombatStatus.EGuildCombat_Normal)
            {
                MyMoveHero.BOpenSceneCanMove = true;
            }
            else
            {
                MyMoveHero.BOpenSceneCanMove = false;
            }
        }
    }
    public int GetGuildCurrentState()
    {
        return (int)currentState;
    }




    /// <summary>
    /// Plays "atk1" on the Mine unit, which must already be in UnitList.
    /// </summary>
    public void PlayBatteryAnimation()
    {
        GetUnit((int)GuildUID.Mine).PlayAnim("atk1");
    }


    /// <summary>
    /// The bar shows hp divided by maxHP, so 300 of 1200 gives 0.25. It is made visible except for
    /// slot 0 and the Mine unit, and hp below 1 switches the unit to Die. A maxHP of 0 gives an
    /// infinite or NaN fraction rather than an exception.
    /// </summary>
    public void UpdateMacineHp(int flag, int team_id, int hp, int maxHP)
    {
        int uid = GetMachineUID(flag, team_id);
        Unit u = GetUnit(uid);
        if (u != null)
        {
            u.HP = hp;
            if (uid != (int)GuildUID.Mine && uid != GetSelfUid(0) && uid != GetEnemyUid(0))
            {
                u.VisibelBloodBar(true);
            }
            u.SetBloodBar(((float)hp) / ((float)maxHP));
            if (hp < 1)
            {
                u.ChangeAIBehavior(EAIBehavior.Die);
                u.PlayAnimation(Unit.ANI_DIE);
            }
        }
    }

    /// <summary>
    /// Like UpdateMacineHp, but it also sets the maximum HP, marks the unit as a Mine type and
    /// always shows the bar.
    /// </summary>
    public void InitMachineHp(int flag, int team_id, int hp, int maxHP)
    {
        int uid = GetMachineUID(flag, team_id);
        Unit u = GetUnit(uid);
        if (u != null)
        {
            u.BaseMaxHP = maxHP;
            u.HP = hp;
            u.UnitType = EUnitType.Mine;
            u.VisibelBloodBar(true);
            u.SetBloodBar(((float)hp) / ((float)maxHP));
            if (hp < 1)
            {
                u.ChangeAIBehavior(EAIBehavior.Die);
                u.PlayAnimation(Unit.ANI_DIE);
            }
        }
    }


    /// <summary>
    /// A server-forced teleport. For the local hero it also allows movement again. The position is
    /// in tenths and snapped to the ground, and units not yet instanced or parked store it in
    /// tempPosition instead.
    /// </summary>
    public void ForceSetPosition(int UID, int x, int y, int z)
    {
        Unit u = GetUnit(UID);
        if (u != null)
        {
            if (UID == MyMoveHero.UID)
            {
                MyMoveHero.BOpenSceneCanMove = true;
            }
            Vector3 p = new Vector3((float)x * 0.1f, (float)y * 0.1f, (float)z * 0.1f);
            float groundY = AstarPath.active.GetYValueByPosXZ(p);
            if (!u.isInstanceOk)
            {

                u.tempPosition = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
                return;
            }
            if (u.bAddInHide)
            {
                u.tempPosition = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
            }
            else
            {
                u.Position = new Vector3((float)x * 0.1f, groundY, (float)z * 0.1f);
            }
        }
    }

    /// <summary>
    /// Setting bBattle first makes Update hand over to BattleLogic at once, and every unit model is
    /// hidden. The battle is created after 0.5 seconds and started after 2, each by a timer that
    /// disposes itself, so it runs once.
    /// </summary>
    public void ChangePK()
    {
        bBattle = true;
        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            Singleton<BattleLogic>.Instance.InitNewBattle();
        }, true);
        for (int i = 0; i < UnitList.Count; i++)
        {
            if (UnitList[i].RootTrans != null)
                UnitList[i].RootTrans.gameObject.SetActive(false);
        }
        Singleton<TimerManager>.Instance.Schedule(2f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            Singleton<BattleLogic>.Instance.StartBattle();
        }, true);
        if (controlModel == EBattleOperationModel.EBattleOperationModel_Easyjoy)
        {
            HideEasyTouch();
        }
    }

    /// <summary>
    /// The battle ends at once. After 0.5 seconds the units are shown and the camera gets the same
    /// setup as in OnInit, aimed at the hero, and after 1 second loading closes. In joystick mode
    /// the joystick comes back.
    /// </summary>
    public void PKBack()
    {
        bBattle = false;
        Singleton<BattleLogic>.Instance.BattleEnd();
        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            for (int i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].RootTrans != null)
                    UnitList[i].RootTrans.gameObject.SetActive(true);
            }

            GlobalScripts.Instance.mGameCamera.targetDistance = 1.4f;
            GlobalScripts.Instance.mGameCamera.needDamping = true;
            GlobalScripts.Instance.mGameCamera.damping = 4f;

            if (terrainData.GameCamera != null)
            {
                if (teamID == (int)EGuildTeamNUMber.eTeamNumber_First)
                {
                    GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX;
                }
                else if (teamID == (int)EGuildTeamNUMber.eTeamNumber_Second)
                {
                    GlobalScripts.Instance.mGameCamera.xAngel = (float)terrainData.GameCamera.AngelX - 90;
                }
                GlobalScripts.Instance.mGameCamera.yAngel = (float)terrainData.GameCamera.AngelY;
            }
            GlobalScripts.Instance.mGameCamera.maxDistance = 20;
            GlobalScripts.Instance.mGameCamera.distance = 16;
            GlobalScripts.Instance.mGameCamera.SetFieldOfView(35);
            GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
            GlobalScripts.Instance.mGameCamera.UpDistance = 0.3f;
            GlobalScripts.Instance.mGameCamera.SetTarget(MyMoveHero.RootTrans, true);

        }, true);
        Singleton<TimerManager>.Instance.Schedule(1f, delegate (Timer timer)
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
    /// Once per updateInterval of real time, fps is frames divided by the elapsed real seconds, so
    /// 60 frames in 1.2 seconds gives 50. deltaTime follows timeScale but real time does not. So a
    /// single frame above 0.065 seconds while fps is at least 22 raises the counter, and one below
    /// 0.035 lowers it, with a floor of 0.
    /// </summary>
    private void CheckLogicSpeed()
    {
        frames++;
        //当前Unity已经渲染的时间  
        float t = Time.realtimeSinceStartup;
        //累计刷新时间  
        if (t > lastInterval + updateInterval)
        {
            //计算公式 帧率=帧数/秒数    
            fps = frames / (t - lastInterval);
            frames = 0;
            lastInterval = t;

            if (fps > 25)
            {
                // The counter is tested before this interval updates it. Example: at 60 real fps
                // with timeScale 5, deltaTime is about 0.083. That raises the counter every
                // second, and the sixth interval sees 5, which is above 4, and leaves the scene.
                if (CheckFrameIndex > 10 || (Time.timeScale > 1.5f && CheckFrameIndex > 4))
                {
                    Debug.LogError("变速 哈  哈  哈 ");
                    Singleton<GameToLuaInterface>.Instance.PopWord("！！！变速   警告！！！", 0);
                    Singleton<GameToLuaInterface>.Instance.GoToMain();
                }
            }
            if (Time.deltaTime > 0.065f && fps >= 22)
            {
                CheckFrameIndex++;
            }
            else if (Time.deltaTime < 0.035f)
            {
                CheckFrameIndex--;
                if (CheckFrameIndex < 0)
                {
                    CheckFrameIndex = 0;
                }
            }
        }
    }
    /// <summary>
    /// The hero is inside the battery when y is above 8.8 and z is below -8. The enter and leave
    /// calls fire only when that changes, not every frame.
    /// </summary>
    private void CheckInBattery()
    {
        if (MyMoveHero.Position.y > 8.8f && MyMoveHero.Position.z < -8f)
        {
            if (!isInBattery)
            {
                isInBattery = true;
                Singleton<GameToLuaInterface>.Instance.GuildEnterBattery();
            }
        }
        else
        {
            if (isInBattery)
            {
                isInBattery = false;
                Singleton<GameToLuaInterface>.Instance.GuildLeaveBattery();
            }
        }
    }
    /// <summary>
    /// Clearing bLoading is what lets Update start ticking units and reading input.
    /// </summary>
    void CloseLoading()
    {
        SceneConfig sconfig = Singleton<DataManager>.Instance.GetSceneConfigData(mapid);
        AudioTools.PlayMusic(sconfig.Soundbg, 1, true);
        bLoading = false;
        Singleton<GameToLuaInterface>.Instance.CloseLoading();
    }

    /// <summary>
    /// Returns 0 when there is no hero yet.
    /// </summary>
    public int GetMyHeroLifeState()
    {
        if (MyMoveHero != null)
            return (int)MyMoveHero.getLifeState();
        return 0;
    }

    /// <summary>
    /// The int is cast to the enum without a range check and saved under the same PlayerPrefs key
    /// that OnInit reads.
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
    /// It returns at the first child that is already active, so the joystick handlers are added
    /// only when the controls were hidden, which keeps them from being subscribed twice. The NGUI
    /// camera is registered once and the UI layer is set so touches on the UI are told apart from
    /// the scene.
    /// </summary>
    public void ShowEasyTouch()
    {
        var easyTouchObj = GameObject.Find("EasyTouchObj");
        if (easyTouchObj == null)
        {
            return;
        }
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
        UnityEngine.Camera nGUICamera = GameObject.Find("UIRoot_uipkg/Camera").GetComponent<UnityEngine.Camera>();
        if (nGUICamera != null)
        {
            EasyTouch.instance.enabledNGuiMode = true;
            if (!EasyTouch.instance.nGUICameras.Contains(nGUICamera))
            {
                EasyTouch.instance.nGUICameras.Add(nGUICamera);
            }
            EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("UI");
        }
        else
        {
            Debug.Log("ShowEasyTouch    uiCamera  not fond ");
        }
    }

    /// <summary>
    /// The mirror of ShowEasyTouch: it returns at the first child that is already inactive, so the
    /// handlers are removed only after a show.
    /// </summary>
    public void HideEasyTouch()
    {
        var easyTouchObj = GameObject.Find("EasyTouchObj");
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
    /// True between Handle and either HandleOk or breakAI. While set, releasing over a unit does
    /// not start ClickUnit.
    /// </summary>
    private bool isHandle = false;
    /// <summary>
    /// The hero can still move while operating, so any move goes through breakAI and cancels the
    /// operation. For IndependentGate, handleBatteryUid is set to the local hero's UID.
    /// </summary>
    public void Handle(int curMachineType)
    {
        if (curMachineType == (int)MachineType.IndependentGate)
        {
            handleBatteryUid = (int)MyMoveHero.UID;
        }
        MyMoveHero.setLifeState(ELifeState.Caiji);
        isHandle = true;
        MyMoveHero.BOpenSceneCanMove = true;
    }
    public void HandleOk()
    {
        MyMoveHero.setLifeState(ELifeState.Idle);
        MyMoveHero.BOpenSceneCanMove = true;
        isHandle = false;
    }
    /// <summary>
    /// Only while operating a machine: the hero goes Idle, its current position is sent with force
    /// so the 1-unit filter cannot drop it, and the handle panel is closed.
    /// </summary>
    void breakAI()
    {
        if (isHandle)
        {
            if(MyMoveHero != null)
            {
                MyMoveHero.setLifeState(ELifeState.Idle);
            }
            sendMove(MyMoveHero.Position,true);
            isHandle = false;
            LuaHelper.GetPanelManager().ClosePanel("GuildSceneHandleUI");
        }
    }
    /// <summary>
    /// Coordinates go out as tenths cut toward zero: (12.57, 3.0, -8.04) is sent as (125, 30, -80).
    /// lastSendPos changes only when a move is actually sent, and force skips the distance check.
    /// </summary>
    void sendMove(Vector3 des, bool force = false)
    {
        if (Vector3.Distance(lastSendPos, des) > 1 || force)
        {
            lastSendPos = des;
            Singleton<GameToLuaInterface>.Instance.GuildMapMove((int)(des.x * 10), (int)(des.y * 10), (int)(des.z * 10));
        }
    }
}
