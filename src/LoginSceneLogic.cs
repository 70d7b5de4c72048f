/*
 * LogicSceneBase gives each scene a lifecycle: Active requests a scene from SceneManager and keeps
 * its id, OnLevelLoadEnd calls the virtual OnInit that sets isInit, and Deactive runs OnDestroy,
 * which releases that scene id. Load progress is passed on as an "UpdateProgress" event.
 * LoginSceneLogic builds the login backdrop in OnInit: it clones the map object, points the camera
 * at a role, shows the login screen after half a second, plays music and attaches a snow effect to
 * the camera. Its Update walks the role along z and moves the two maps ahead of it in turn.
 */
using UnityEngine;

/// <summary>
/// 场景逻辑基类
/// </summary>
public class LogicSceneBase
{
    public LogicSceneBase()
    {
    }

    public virtual void OnInit()
    {
        isInit = true;
    }

    public virtual void OnDestroy()
    {
        Singleton<SceneManager>.Instance.ReleaseScene(m_nSceneId);

        isInit = false;
    }

    public virtual void Active()
    {

    }

    public virtual void Deactive()
    {
        OnDestroy();

        isInit = false;
    }

    public virtual void Update()
    { }

    /// <summary>
    /// 加载场景
    /// </summary>
    protected void LoadScene(string name)
    {
        m_nSceneId                     = Singleton<SceneManager>.Instance.CreateScene(new SceneInfo(name, LoadSceneFinish, LoadSceneProgress));
    }

    protected virtual void OnLevelLoadProgress(float fProgress)
    {
        Singleton<EventManager>.Instance.TriggerEvent("UpdateProgress", fProgress);
    }

    /// <summary>
    /// 场景加载完成
    /// </summary>
    public void OnLevelLoadEnd(int level)
    {      
        OnInit();
    }


    /// <summary>
    /// 场景加载进度
    /// </summary>
    public virtual void LoadSceneProgress(float fProgress)
    {
        OnLevelLoadProgress(fProgress);     
    }


    public virtual void LoadSceneFinish()
    {
       
    }

    public bool isInit;

    /// <summary>
    /// -1 until LoadScene stores the id returned by SceneManager.CreateScene; OnDestroy releases
    /// whatever id is held.
    /// </summary>
    protected int m_nSceneId = -1;
    protected int m_nUIResId = -1;
}

/// <summary>
/// 登录场景逻辑
/// </summary>
public class LoginSceneLogic : LogicSceneBase
{
    private GameObject weather_effectobj;
    public GameObject map1;
    public GameObject map2;
    private Transform roleTrans;

    public LoginSceneLogic()
    {
    }

    public override void OnInit()
    {
        base.OnInit();

        map1 = GameObject.Find("GameObject");
        // The clone is placed at z -15.27, so the two map copies lie one after the other along the
        // role's path.
        map2 = Object.Instantiate<GameObject>(map1);
        map2.transform.position = new Vector3(map2.transform.position.x, 0f, -15.27f);

        // The callback disposes its own timer before showing the login screen, so it runs only
        // once.
        Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer timer) =>
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                Singleton<GameToLuaInterface>.Instance.ShowLogin();
            }, true);

        AudioTools.PlayMusic("denglu_soundpkg", 1f, true);

        GameObject role = GameObject.Find("xd0077");
        roleTrans = role.transform;

        GlobalScripts.Instance.mGameCamera.distance = 8.86f;
        GlobalScripts.Instance.mGameCamera.xAngel = 180f;
        GlobalScripts.Instance.mGameCamera.yAngel = -7.3f;
        GlobalScripts.Instance.mGameCamera.targetDistance = 0f;
        GlobalScripts.Instance.mGameCamera.UpDistance = 1.78f;
        GlobalScripts.Instance.mGameCamera.SetFieldOfView(30);
        GlobalScripts.Instance.mGameCamera.SetTarget(roleTrans, true);
        GlobalScripts.Instance.mGameCamera.SetBloomValue(new Color(0.5647059f, 0.85490197f, 1f), 0.73f, 1.2f, 1f);

        Camera camera = GlobalScripts.Instance.mGameCamera.GetCamera();
        camera.backgroundColor = new Color(0.09411765f, 0.101960786f, 0.10980392f, 0.019607844f);

        //天气特效
        Singleton<ResourceManager>.Instance.CreateResource("st_036_xiaxue_effectpkg", (int id, object oo) =>
            {
                weather_effectobj = Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource("st_036_xiaxue_effectpkg")) as GameObject;
                // The effect is parented to a child named weatherEffect under the camera when one
                // exists, otherwise to the camera itself.
                Transform parent = GlobalFunction.FindChild(GlobalScripts.Instance.mGameCamera.gameObject.transform, "weatherEffect");
                if (parent == null)
                    weather_effectobj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                else
                    weather_effectobj.transform.parent = parent;

                BattleFuncion.InitializeTransform(weather_effectobj.transform);
            }, null, null);

        LogicMainScene.isNeedLoadData = true;
        Singleton<ClientSession>.Instance.ClearPairMessage();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void Active()
    {
        base.Active();
        LoadScene("m009_01_mappkg");
    }

    public override void Deactive()
    {
        // base.Deactive releases the scene first; the snow effect is then destroyed and released
        // under the same name used to create it.
        base.Deactive();
        Object.Destroy(weather_effectobj);
        Singleton<ResourceManager>.Instance.ReleaseResource("st_036_xiaxue_effectpkg");
        AudioTools.StopMusic();
        GlobalScripts.Instance.mGameCamera.SetBloomValue(Color.white, 0.25f, 0.75f, 1f);
    }

    public override void Update()
    {
        base.Update();
        // GameManager updates the scene while its map is still loading; the role and maps are
        // found in OnInit.
        if (!isInit)
            return;

        // The role moves 0.8 units per second toward negative z. Example: with map1 at z 0, once
        // the role passes z -40 the difference drops below -40 and map1 jumps to 5 units beyond
        // the role, about 50 seconds in; map2 cycles the same way.
        roleTrans.position = roleTrans.position - Vector3.forward * Time.deltaTime * 0.8f;

        //地图循环
        if (roleTrans.position.z - map1.transform.position.z < -40f)
            map1.transform.position = new Vector3(map1.transform.position.x, map1.transform.position.y, roleTrans.position.z - 5f);

        if (roleTrans.position.z - map2.transform.position.z < -40f)
            map2.transform.position = new Vector3(map2.transform.position.x, map2.transform.position.y, roleTrans.position.z - 5f);
    }
}
