/*
 * Runs the main map scene: Active starts loading the map package and a stepped progress bar, and
 * OnInit hides the side views, builds a camera look target and starts data loading on first entry.
 * Once loading ends, Update routes input either to the single shown hero or to the map's drag and
 * tap handling. Public methods toggle between the map, hero show views and world map by activating
 * scene objects and reconfiguring the shared game camera. Timer callbacks dispose their own
 * handler first, so each delayed camera or view change is one-shot.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;

/// <summary>
/// Logic HomeTown Scene.
/// </summary>
public class LogicMainScene : LogicSceneBase
{
    /// <summary>
    /// Static, so data is loaded only on the first entry; DataLoadFinish clears it for later
    /// entries.
    /// </summary>
    public static bool isNeedLoadData = true;

    private bool isLoading;
    /// <summary>
    /// Static, so GlobalFunction.InitSetting runs only on the first OnInit across all instances.
    /// </summary>
    private static bool bInitSetting = true;

    private float progress;
    /// <summary>
    /// Ceiling for the stepped progress bar; loading finishes only after it reaches 1.0, which
    /// happens when data is loaded or none is needed.
    /// </summary>
    private float maxprogress = 1.0f;
    /// <summary>
    /// Heroes placed on the map, at most one per profession (see AddMainShowHero); Update ticks
    /// them when no single hero is shown.
    /// </summary>
    private List<Hero> mainShowHeroList = new List<Hero>();
    private GameObject mainMapobj;
    private GameObject getHeroShowMapobj;
    private GameObject playerInfoObj;
    private GameObject gongyongobj;
    /// <summary>
    /// When set with a live RootTrans, Update ticks only this hero and uses ShowheroCheckClick
    /// instead of the map input.
    /// </summary>
    private Hero currentShowHero;
    private Vector3 mainLastTouchpos=Vector3.zero;

    /// <summary>
    /// Runtime-created transform the camera follows on the map; it starts at the Camera_point pose
    /// and is reset there on release.
    /// </summary>
    Transform cameralookobj;
    Transform cameraInitObj;
    string lastHitName = string.Empty;
    bool isGotoCity = false;
    GameObject worldMapObj;
    GameObject juesejiemian;
    float showMainTime;
    bool isShowMainUI = false;
    float MoustDownTime = 0;
    float clickTime;
    float startx;
	bool isCanGotocity = false;
    float starty;
    /// <summary>
    /// Frames the mouse has been held since the last press; a tap held more than 10 frames is not
    /// treated as a click.
    /// </summary>
    int moveindex;
    bool isGetHeroShow = false;
    bool isfirstShowHero=false;

    public LogicMainScene()
    {
    }

    /// <summary>
    /// On logic init.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        GlobalScripts.Instance.mGameCamera.bLockTarget = false;


        // load all data and set maxprogress
        if (isNeedLoadData)
        {
            // Data loads asynchronously; until DataLoadFinish raises maxprogress to 1.0, the bar
            // stops at 0.6.
            Singleton<DataManager>.Instance.LoadAllData(new ResourceLoadFinish(DataLoadFinish));
            maxprogress = 0.6f;
        }
        else
        {
            maxprogress = 1.0f;
        }
        
        isCanGotocity = false;
        isGotoCity = false;

        //关闭暂时不用的画面
        isShowMainUI = false;
        // Only the main map object is shown here; the other views found below are hidden until
        // GetHeroShow, HeroMainSceneShow or OpenWorldMap turn them on.
        mainMapobj = GameObject.Find("m004_01");
        mainMapobj.SetActive(true);

        getHeroShowMapobj = GameObject.Find("chouka");
        if (getHeroShowMapobj != null)
        {
            getHeroShowMapobj.SetActive(false);
        }
        
        playerInfoObj = GameObject.Find("shashou");
        if (playerInfoObj != null)
        {
            playerInfoObj.SetActive(false);
        } 

        gongyongobj = GameObject.Find("gongyong");
        if (gongyongobj != null)
        {
            gongyongobj.SetActive(false);
        }

        worldMapObj = GameObject.Find("WorldMapUI_uipkg");
        if (worldMapObj != null)
        {
            worldMapObj.SetActive(false);
        }

        juesejiemian = GameObject.Find("juesejiemian");
        if (juesejiemian != null)
        {
            juesejiemian.SetActive(false);
        }

        // Releases any heroes left from a previous entry before the list is rebuilt through
        // AddMainShowHero.
        for (int i = 0; i < mainShowHeroList.Count; i++)
        {
            mainShowHeroList[i].ReleaseResource(true);
        }

        mainShowHeroList.Clear();
        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.HideFrontCamera();

        LogicCityScene.lastPosition=Vector3.zero;
        isInHeroList = false;

        cameraInitObj = GameObject.Find("point/Camera_point").transform;

        // The look target is a fresh object copying the camera point's position and rotation, so
        // moving it never shifts the scene's own point.
        GameObject cameralook=new GameObject();
        cameralookobj = cameralook.transform;
        cameralookobj.position = cameraInitObj.position;
        cameralookobj.rotation = cameraInitObj.rotation;

        Camera camera = GlobalScripts.Instance.mGameCamera.GetCamera();
        camera.backgroundColor = new Color(0, 0, 0, 1);

        Singleton<ResourceManager>.Instance.CreateResource ("ui019_dianji_effectpkg");


        isGetHeroShow = false;
        if (bInitSetting)
        {
            bInitSetting = false;
            GlobalFunction.InitSetting();
        }

        // Tells the Lua side the main scene is set up, after the objects above are found so its
        // calls can reach them.
        Singleton<GameToLuaInterface>.Instance.ChangeMainOK();
    }

    /// <summary>
    /// Completion callback for LoadAllData; raising maxprogress to 1.0 lets Update finish the
    /// progress bar and close loading.
    /// </summary>
    private void DataLoadFinish(object param)
    {
        isNeedLoadData = false;
        maxprogress = 1.0f;
    }

    /// <summary>
    /// Resets the game camera to the map framing and makes cameralookobj its target. It also clears
    /// isfirstShowHero, so the next hero show uses its first-show camera path.
    /// </summary>
    void ShowMain()
    {
        // ShowMain sets maxDistance to 9, the value WorldMapShowBack clamps against.
        GlobalScripts.Instance.mGameCamera.distance = 8.6f;
        GlobalScripts.Instance.mGameCamera.maxDistance = 9f;
        GlobalScripts.Instance.mGameCamera.minDistance = 8f;
        GlobalScripts.Instance.mGameCamera.yAngel = 25f;
        GlobalScripts.Instance.mGameCamera.xAngel =0;
        GlobalScripts.Instance.mGameCamera.targetDistance = 0;
        GlobalScripts.Instance.mGameCamera.needDamping = false;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(50);
        GlobalScripts.Instance.mGameCamera.damping = 5;
        GlobalScripts.Instance.mGameCamera.UpDistance = 0;
        isfirstShowHero = false;

        isCanGotocity = false;
        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookobj, true);

        GameObject weatherEffect = GameObject.Find("CameraRoot/MainCamera/weatherEffect");
        // Clears weather effect children under the main camera, if the object exists.
        if (weatherEffect!=null)
        {
            GlobalFunction.ClearChild(weatherEffect.transform);
        }
    }

    /// <summary>
    /// On active scene.
    /// </summary>
    public override void Active()
    {
        base.Active();

        // The bar is capped at 0.5 here; OnInit raises it to 0.6 or 1.0 depending on whether data
        // still has to load.
        LoadScene ("m004_01_mappkg");

        isLoading = true;
        progress = 0.0f;
        maxprogress = 0.5f;
    }

    /// <summary>
    /// On deactive the scene.
    /// </summary>
    public override void Deactive()
    {
        base.Deactive();
        ClearMainHero();
        AudioTools.StopMusic();

    }

    /// <summary>
    /// Updat this instance.
    /// </summary>
    public override void Update()
    {
        base.Update();
		// While heading to the city, progress, hero ticking and all input handling stop.
		if (isGotoCity)
		{
			return;
		}

        if (isLoading)
        {
            // the progress bar is updated
            if (progress < maxprogress)
            {
                // Advances 0.1 per frame up to the cap. With a cap of 1.0 that is about ten frames
                // from zero; with a cap of 0.5 it stalls near 0.5.
                progress += 0.1f;
            }
            Singleton<LuaEventManager>.Instance.SendEvent (GlobalVariable.Event_LoadingProgressbar, progress);

            // Exact comparison with 1.0f holds only when DataLoadFinish or OnInit assigned 1.0f;
            // showMainTime then starts the 2-second GotoCity lockout.
            if (maxprogress==1.0f && progress >= 1.0f)
            {
                isLoading = false;
                // notice the UI logic, it will destroy the UI
                Singleton<GameToLuaInterface>.Instance.CloseLoading();
                AudioTools.PlayMusic("cangshensuo_soundpkg", 1.0f, true);
                showMainTime = Time.time;
            }

            // Runs once, because isShowMainUI is set first, as soon as OnInit has raised the cap
            // to 0.6 or above.
            if (maxprogress>=0.6f && !isShowMainUI)
            {
                isShowMainUI = true;
                ShowMain();
                // After 0.2 s the camera is lifted 25 units with damping on, and after 1 s damping
                // goes off again unless the world map has been opened meanwhile.
                Singleton<TimerManager>.Instance.Schedule(0.2f, delegate(Timer timer)
                    { 
                        Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                        Vector3 temploc = GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition;
                        GlobalScripts.Instance.mGameCamera.needDamping = true;
                        GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition = new Vector3(temploc.x, temploc.y + 25f,temploc.z);
                    });


                Singleton<TimerManager>.Instance.Schedule (1f,delegate(Timer timer)
                    {
                        Singleton<TimerManager>.Instance.Dispose (timer.onTimerTick);
                        if (!worldMapObj.activeSelf)
                        {
                            GlobalScripts.Instance.mGameCamera.needDamping = false;
                        }
                    });
            }
        }
        else
        {
            // A shown hero takes precedence; otherwise every map hero is ticked with Unity's frame
            // delta and map input is checked.
            if (currentShowHero != null &&currentShowHero.RootTrans!=null)
            {
                currentShowHero.UpdateUnitState(TimeControl.Instance.GetDeltaTime());
                ShowheroCheckClick();
            }
            else
            {
                for (int i = 0; i < mainShowHeroList.Count; i++)
                {
                    mainShowHeroList[i].UpdateUnitState(Time.deltaTime);
                }
                CheckClick();
            }
        }
    }

    void ShowheroCheckClick()
    {
        // Input is ignored over UI and while the GetHeroShow sequence is running; HeroShowBack
        // clears that flag.
        if (UICamera.isUISelected || isGetHeroShow)
        {
            return;
        }


        if (Input.touchCount > 0)
        {
            Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
            if (currentShowHero !=null && currentShowHero.RootTrans != null)
            {
                // Horizontal finger drag spins the hero around Y at three degrees per pixel,
                // opposite to the drag direction.
                currentShowHero.RootTrans.Rotate(new Vector3(0, -deltaPosition.x * 3, 0));
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            MoustDownTime = Time.time;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // A press held 0.5 s or longer is not a click; shorter releases raycast up to 100
            // units against the Life layer.
            if (Time.time - MoustDownTime >= 0.5f)
            {
                return;
            }
            LayerMask mask = 1 << LayerMask.NameToLayer("Life");
            Ray ray = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenPointToRay(Input.mousePosition);

            RaycastHit hitinfo;
            if (Physics.Raycast(ray, out hitinfo, 100, mask.value))
            {
                SetHeroPlayShowAni();
            }
        }

    }

	void CheckClick()
	{
		if (UICamera.isUISelected || isGotoCity)
		{
			return;
		}

        // Skips input while the camera sits far below the map (local y under -100).
        if (GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition.y < -100)
        {
            return;
        }
		if (Input.GetMouseButtonDown(0))
		{
            startx = Input.mousePosition.x;
            starty = Input.mousePosition.y;
            // A new press re-arms the swipe-to-city gesture; a horizontal drift over 100 pixels
            // disarms it for the rest of the press.
            isCanGotocity = true;
		}

        if (Input.touchCount > 0)
        {
            Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
            GlobalScripts.Instance.mGameCamera.xAngel += deltaPosition.x;
        }

        if (Input.GetMouseButton(0))
        {
            if (Mathf.Abs(startx - Input.mousePosition.x)>100 && isCanGotocity)
            {
                isCanGotocity=false;
            }
            

            if (isCanGotocity)
            {
                // Screen y grows upward, so this is a downward drag of more than 260 pixels from
                // the press point, e.g. from y 900 to y 600.
                if (starty - Input.mousePosition.y > 260f)
                {
                    GotoCity();
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            Vector3 temploc = cameralookobj.transform.position;
            // On release, a look target above height 2 also sends the player to the city;
            // otherwise the target snaps back to its initial pose.
            if (temploc.y>2)
            {
                GotoCity();
            }
            else
            {
                cameralookobj.position = cameraInitObj.position;
            }
        }

        // Tap detection: the press records the hit Trigger object and time, held frames are
        // counted, and the release must hit the same object within 0.5 s and 10 frames.
        if (Input.GetMouseButtonDown(0))
        {

            LayerMask mask = 1 << LayerMask.NameToLayer("Trigger");
            Ray ray = GlobalScripts.Instance.mGameCamera.gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hitinfo;
            if (Physics.Raycast(ray, out hitinfo, 100, mask.value))
            {
                clickTime = Time.time;
                lastHitName = hitinfo.transform.gameObject.name;
            }
            else
            {
                clickTime = 0;
            }
            moveindex = 0;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (moveindex > 10)
            {
                return;
            }

            if (Time.time - clickTime < 0.5f)
            {
                LayerMask mask = 1 << LayerMask.NameToLayer("Trigger");
                Ray ray = GlobalScripts.Instance.mGameCamera.gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                RaycastHit hitinfo;
                if (Physics.Raycast(ray, out hitinfo, 100, mask.value) && hitinfo.transform.gameObject.name.Equals(lastHitName))
                {
                    if (lastHitName.Contains("m4_jx_profession"))
                    {
                        // The text after the prefix is read as the profession id, e.g.
                        // "m4_jx_profession_3" gives 3; a non-numeric suffix makes Convert.ToInt32
                        // throw.
                        string modelname = lastHitName.Replace("m4_jx_profession_", string.Empty);
                        lastHitName = string.Empty;
                        Singleton<GameToLuaInterface>.Instance.OpenProfessionUI(System.Convert.ToInt32(modelname));
                    }
                    else
                    {
                        lastHitName = string.Empty;
                        // Any other trigger swings the camera toward the world map point and opens
                        // the world map 0.4 s later.
                        CameraToWorldMap();
                        Singleton<TimerManager>.Instance.Schedule(0.4f ,delegate(Timer timer)
                            { 
                                Singleton<TimerManager>.Instance.Dispose (timer.onTimerTick);
                                OpenWorldMap();
                            });
                    }
                }
            }
            // Cleared on every release that passes the frame check, so a later release without a
            // fresh press cannot trigger.
            clickTime = 0;
        }
        else if (Input.GetMouseButton(0))
        {
            moveindex ++;
        }

    }

    /// <summary>
    /// Activates the world map, attaches WorldMapMono and LuaBehaviour, and passes the object to
    /// MainUI.OpenStagePlayer in Lua. WorldMapShowBack later removes these components.
    /// </summary>
    public void OpenWorldMap()
    {
        if (worldMapObj != null)
        {
            worldMapObj.SetActive(true);
            worldMapObj.AddComponent<WorldMapMono>();
            worldMapObj.AddComponent<LuaBehaviour>();
            LuaFramework.Util.CallMethod("MainUI", "OpenStagePlayer", worldMapObj);
        }
    }

    /// <summary>
    /// Same as OpenWorldMap but calls MainUI.OpenStageAuto.
    /// </summary>
    public void OpenWorldMapAuto()
    {
        if (worldMapObj != null)
        {
            worldMapObj.SetActive(true);
            worldMapObj.AddComponent<WorldMapMono>();
            worldMapObj.AddComponent<LuaBehaviour>();
            LuaFramework.Util.CallMethod("MainUI", "OpenStageAuto", worldMapObj);
        }
    }
	
	void GotoCity()
	{
		// Refused while already going, within 2 seconds of the loading bar closing, or when the
		// Lua side reports the city is unavailable.
		if (isGotoCity)
		{
			return;
		}

        if (Time.time - showMainTime < 2)
        {
            return;
        }

        if (!Singleton<GameToLuaInterface>.Instance.IsCanGotoCity())
        {
            return;
        }
        // Map heroes are released before the Lua side is told to switch; isGotoCity then freezes
        // this scene's Update.
        ClearMainHero();
		isGotoCity = true;
		GlobalScripts.Instance.mGameCamera.needDamping = true;
		GlobalScripts.Instance.mGameCamera.UpDistance = 3;
		// notice the UI logic
		Singleton<GameToLuaInterface>.Instance.GoToCity();
	}

    void ClearMainHero()
    {
        for (int i = 0; i < mainShowHeroList.Count; i++)
        {
            mainShowHeroList[i].ReleaseResource(true);
        }
        mainShowHeroList.Clear();
    }

    /// <summary>
    /// Starts the get-hero presentation: builds the hero under the chouka_player_point point, swaps
    /// the map for the get-hero view, and forces the win idle pose after 3.4 s. Input stays blocked
    /// until HeroShowBack.
    /// </summary>
    public void GetHeroShow(int heroID)
    {
        isGetHeroShow = true;
        if (currentShowHero != null)
        {
            currentShowHero.ReleaseResource(true);
            currentShowHero = null;
        }
        currentShowHero=new Hero(100001,heroID);

        GameObject obj = GameObject.Find("point/chouka_player_point");

        HeroConfig DefData = Singleton<DataManager>.Instance.GetHeroData(heroID);

        // Show_weapon index 1 feeds the first SetWeapon argument and index 0 the second; a missing
        // item config leaves that effect name empty.
        ItemConfig itemconfig = Singleton<DataManager>.Instance.GetItemConfig(DefData.Show_weapon[1]);
        ItemConfig itemconfig1 = Singleton<DataManager>.Instance.GetItemConfig(DefData.Show_weapon[0]);

        string weaponAeffect = string.Empty;
        string weaponBeffect = string.Empty;
        if (itemconfig != null)
        {
            weaponAeffect = itemconfig.Str_value1;
        }

        if (itemconfig1!=null)
        {
            weaponBeffect = itemconfig1.Str_value1;
        }

        currentShowHero.SetWeapon(weaponAeffect, weaponBeffect);
        currentShowHero.GetHeroShowUI(obj.transform,true);

        getHeroShowMapobj.SetActive(true);
        mainMapobj.SetActive(false);
        playerInfoObj.SetActive(false);
        gongyongobj.SetActive(true);
        juesejiemian.SetActive(true);

        Singleton<TimerManager>.Instance.Schedule(3.4f, delegate(Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                if (currentShowHero != null)
                {
                    currentShowHero.PlayAnimation(Unit.ANI_WIN_IDLE);
                    currentShowHero.setLifeState(ELifeState.Win);
                }
            });
    }

    private bool isInHeroList;
    private int lastShowHeroid;
    private string lastweaponID;
    private string lastweaponID2;
    private bool bListUI;

    /// <summary>
    /// Shows a hero in the shashou view. The hero is rebuilt only when the hero id or either weapon
    /// id differs from the last call; otherwise the existing instance is reused. listUI selects
    /// list or single framing and is stored for SetHeroPlayShowAni.
    /// </summary>
    public void HeroMainSceneShow(int heroID, string weaponID, string weaponID2, bool listUI)
    {
        bListUI = listUI;

        if (currentShowHero != null && lastShowHeroid == heroID && weaponID == lastweaponID && lastweaponID2 == weaponID2)
        {
            //有了。直接用
        }
        else
        {
            if (currentShowHero != null)
            {
                currentShowHero.ReleaseResource(true);
                currentShowHero = null;
            }
          
            lastShowHeroid = heroID;
            lastweaponID = weaponID;
            lastweaponID2 = weaponID2;
            GameObject obj = GameObject.Find("point/shashou_player_point");
            // Old children under the point are cleared before the new hero model is parented
            // there.
            GlobalFunction.ClearChild(obj.transform);
            currentShowHero = new Hero(100001, heroID);
            currentShowHero.SetWeapon(weaponID,weaponID2);
            currentShowHero.HeroShowUI(obj.transform);
        }
            
            getHeroShowMapobj.SetActive(false);
            playerInfoObj.SetActive(true);
            gongyongobj.SetActive(true);
            if (juesejiemian != null)
            {
                juesejiemian.SetActive(true);
            }
            GlobalScripts.Instance.mGameCamera.needDamping = true;
            GlobalScripts.Instance.mGameCamera.SetFieldOfView(40);
                if (listUI)
                {
                    GameObject cameralookpos=GameObject.Find("shashou/shashou_playerlist_point");
                    GlobalScripts.Instance.mGameCamera.minDistance = 1;
                    GlobalScripts.Instance.mGameCamera.distance = 3.5f;
                    GlobalScripts.Instance.mGameCamera.xAngel = 195f;
                    GlobalScripts.Instance.mGameCamera.yAngel = 10f;
                    GlobalScripts.Instance.mGameCamera.targetDistance = 0;
                    GlobalScripts.Instance.mGameCamera.UpDistance = 0;
                    // isfirstShowHero is false on the first show after ShowMain or HeroShowBack,
                    // so only that show passes true to SetTarget. Later shows pass false.
                    if (!isfirstShowHero)
                    {
                        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos.transform,true);
                    }
                    else
                    {
                        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos.transform, false);
                    }
                    isInHeroList = true;
                }
                else
                {
                    GameObject cameralookpos=GameObject.Find("shashou/shashou_player_point");
                
                    isInHeroList = false;
                    // On a first show, distance 5 is applied before SetTarget, and afterwards
                    // distance is set to 4 regardless, so the target is taken at 5 and the camera
                    // then settles at 4.
                    if (!isfirstShowHero)
                    {
                        GlobalScripts.Instance.mGameCamera.minDistance = 1;
                        GlobalScripts.Instance.mGameCamera.distance = 5;
                        GlobalScripts.Instance.mGameCamera.xAngel = 186;
                        GlobalScripts.Instance.mGameCamera.yAngel = 1f;
                        GlobalScripts.Instance.mGameCamera.targetDistance = 0;
                        GlobalScripts.Instance.mGameCamera.UpDistance = 0;
                        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos.transform,true);
                    }
                    else{
                        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos.transform, false);

                    }
                    GlobalScripts.Instance.mGameCamera.minDistance = 1;
                    GlobalScripts.Instance.mGameCamera.distance = 4;
                    GlobalScripts.Instance.mGameCamera.xAngel = 186;
                    GlobalScripts.Instance.mGameCamera.yAngel = 1f;
                    GlobalScripts.Instance.mGameCamera.targetDistance = 0;
                }
                GlobalScripts.Instance.mGameCamera.SetBloomState(true);
                // Marks that a hero has been shown, so the next call passes false to SetTarget;
                // ShowMain and HeroShowBack reset this.
                isfirstShowHero = true;
    }

    public void SetHeroPlayShowAni()
	{

        if (currentShowHero != null)
        {
            // Opens the hero detail page only when the last HeroMainSceneShow used the list
            // layout; otherwise plays the win idle once, skipping it if the hero is already in the
            // Win state.
            if (isInHeroList && bListUI)
            {
                //进入角色详细页面
                Singleton<GameToLuaInterface>.Instance.GotoCurrentHeroInfo();
        		
            }
            else
            {
                if (currentShowHero.getLifeState()!=ELifeState.Win)
                {
                    currentShowHero.PlayAnimation(Unit.ANI_WIN_IDLE);
                    currentShowHero.setLifeState(ELifeState.Win);
                }
            }
        }
    }

    // invoke when hero attack effect back
    public void HeroShowBack()
    {
        // Undoes GetHeroShow and HeroMainSceneShow: releases the shown hero so Update returns to
        // map input, hides the side views, and restores map framing through ShowMain.
        isGetHeroShow = false;
        if (currentShowHero != null)
        {
            currentShowHero.ReleaseResource(true);
            currentShowHero = null;
        }

        getHeroShowMapobj.SetActive(false);
        if (playerInfoObj != null)
        {
            playerInfoObj.SetActive(false);
        }
        if (juesejiemian != null)
        {
            juesejiemian.SetActive(false);
        }
        isfirstShowHero = false;
        gongyongobj.SetActive(false);
        mainMapobj.SetActive(true);
        GlobalScripts.Instance.mGameCamera.gameObject.SetActive(true);
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(50);
        ShowMain();
        
    }

    /// <summary>
    /// Puts the camera at a fixed local start position with damping 2 switched on, then turns
    /// damping off after 3 s.
    /// </summary>
    public void SetStartGameCamera()
    {
        GlobalScripts.Instance.mGameCamera.needDamping = true;
        GlobalScripts.Instance.mGameCamera.damping = 2;
        GlobalScripts.Instance.mGameCamera.gameObject.transform.localPosition = new Vector3(0f, 5.07f, -10.87f);
        Singleton<TimerManager>.Instance.Schedule(3f, delegate(Timer timer)
            { 
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                GlobalScripts.Instance.mGameCamera.needDamping = false;
            });  
    }

    public void WorldMapShowBack()
    {
        // Ignored unless this scene is the GameManager's current scene.
        if (Singleton<GameManager>.Instance.CurScene != this)
        {
            return;
        }

        // Pulls the camera back by 10 but never past maxDistance; e.g. 3 plus 10 gives 13, clamped
        // to 9 after ShowMain.
        GlobalScripts.Instance.mGameCamera.distance += 10;
        if (GlobalScripts.Instance.mGameCamera.distance > GlobalScripts.Instance.mGameCamera.maxDistance)
        {
            GlobalScripts.Instance.mGameCamera.distance = GlobalScripts.Instance.mGameCamera.maxDistance;
        }

        if (worldMapObj != null)
        {
            // Lua's WorldMapUI.OnDestroy runs before the components added by OpenWorldMap are
            // destroyed, so OpenWorldMap can add them again.
            Util.CallMethod ("WorldMapUI", "OnDestroy", worldMapObj);
            Object.Destroy(worldMapObj.GetComponent("WorldMapMono"));
            Object.Destroy (worldMapObj.GetComponent ("LuaBehaviour"));
        }

        // After 0.3 s the camera is reset to map framing, snapped to the world map point at
        // distance 3, then retargeted to the look object at distance 9 with damping 5, and the
        // world map object is hidden.
        Singleton<TimerManager>.Instance.Schedule(0.3f, delegate(Timer timer)
            { 
                Singleton<TimerManager>.Instance.Dispose (timer.onTimerTick);
                ShowMain();
                Transform cameralookpos = GameObject.Find("point/worldMap_point").transform;
                GlobalScripts.Instance.mGameCamera.distance = 3f;
                GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos,true);
                GlobalScripts.Instance.mGameCamera.distance = 9f;
                GlobalScripts.Instance.mGameCamera.damping = 5;
                GlobalScripts.Instance.mGameCamera.needDamping = true;
                GlobalScripts.Instance.mGameCamera.SetTarget(cameralookobj, false);
                worldMapObj.SetActive(false);
            });

        // After 0.8 s, ShowMain runs again, which turns damping off, and map music restarts.
        Singleton<TimerManager>.Instance.Schedule(0.8f, delegate(Timer timer)
            { 
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                ShowMain();
                AudioTools.PlayMusic("cangshensuo_soundpkg", 1, true);
            });  
    }

    /// <summary>
    /// Targets the world map point with false for SetTarget's second argument, and sets distance 3
    /// with stronger damping 8.
    /// </summary>
    public void CameraToWorldMap()
    {
        Transform cameralookpos = GameObject.Find("point/worldMap_point").transform;
        GlobalScripts.Instance.mGameCamera.SetTarget(cameralookpos, false);
        GlobalScripts.Instance.mGameCamera.distance = 3f;
        GlobalScripts.Instance.mGameCamera.damping = 8;
        GlobalScripts.Instance.mGameCamera.needDamping = true;
    }

    /// <summary>
    /// Releases the map heroes and drops the scene object references found in OnInit.
    /// </summary>
    public override void OnDestroy ()
    {
        base.OnDestroy ();
        for (int i = 0; i < mainShowHeroList.Count; i++)
        {
            mainShowHeroList[i].ReleaseResource(true);
        }
        mainShowHeroList.Clear ();

        mainMapobj = null; 
        getHeroShowMapobj = null;
        playerInfoObj = null;
        gongyongobj = null;
        cameralookobj = null;
        cameraInitObj = null;
        worldMapObj = null;
        juesejiemian = null;
    }

    /// <summary>
    /// Adds one map hero per profession: it returns early if any listed hero lacks config or shares
    /// the new hero's profession.
    /// </summary>
    public void AddMainShowHero(int id, string weaponid, string weaponid2)
    {
        HeroConfig DefData = Singleton<DataManager>.Instance.GetHeroData(id);

        for (int i = 0; i < mainShowHeroList.Count; i++)
        {
            HeroConfig mainHeroData = Singleton<DataManager>.Instance.GetHeroData(mainShowHeroList[i].ResID);
            if(mainHeroData == null)
            {
                return;
            }

            if (mainHeroData.Profession == DefData.Profession)
            {
                return;
            }
        }

        // Each of the five professions maps to its own point child; another value leaves the path
        // as the bare prefix.
        string parentName = "point/";
        switch ((EProfession)DefData.Profession)
        {
            case EProfession.EPro_Thief:
                parentName += "xd_point";
                break;
            case EProfession.EPro_Gunner:
                parentName += "qs_point";
                break;
            case EProfession.EPro_Machine:
                parentName += "jx_point";
                break;
            case EProfession.EPro_Ninja:
                parentName += "rz_point";
                break;
            case EProfession.EPro_Muscle:
                parentName += "ds_point";
                break;
        }
        GameObject parentObj = GameObject.Find(parentName);
        if (parentObj == null)
        {
            return;
        }
        
        Hero hero = new Hero(11111, id);
        hero.SetWeapon (weaponid, weaponid2);
        // Resources load asynchronously, so the hero is placed, has its blood bar hidden and is
        // turned to face the look target only in the callback. It is added to the list right away,
        // before loading ends.
        hero.LoadInstanceResrouces (delegate(object LoadBack){
            hero.Instance ();
            
            hero.RootTrans.position = parentObj.transform.position;
            hero.VisibelBloodBar(false);
            hero.setLifeState(ELifeState.HeroShow);
            hero.RootTrans.LookAt(cameralookobj.position);
        }, null);

        mainShowHeroList.Add(hero);
    }
}
