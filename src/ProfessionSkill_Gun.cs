/*
 * Runs an aim-and-shoot profession skill. Start loads a crosshair, a gun model and a muzzle effect
 * asynchronously, slows time to 0.4 and opens a cancel panel. Once the model and crosshair exist,
 * Update turns the gun and moves the crosshair toward whatever the touch ray hits. It fires when
 * every finger lifts, or when a two-finger hold drops to one finger that has moved. FireBullet
 * either cancels or spawns a bullet at the hit target, then schedules effects and cleanup.
 * gunState moves from 0 (not aimed) to 1 (aimed) to 2 (fired), and only 0 and 1 accept input.
 */
using UnityEngine;

public class ProfessionSkill_Gun : MonoBehaviour
{
    private string gunModelRes = "GUN_modelpkg";
    private string gunStarRes = "gun_star_uipkg";
    private string fireEffectRes = "Sniper_1a2_effectpkg";

    private Transform GunStarTransform;
    private Camera gameCamera;
    private Camera uiCamera;
    private UITexture starTexture;

    public Transform firepoint;
    public GameObject fireEffect;
    private GameObject gunModelobj;
    /// <summary>
    /// 0 before any ray has hit, 1 once one has, 2 after firing. Lifting every finger fires only
    /// from 1.
    /// </summary>
    private int gunState;
    private Vector3 touchPosition = Vector3.zero;
    /// <summary>
    /// Last successful raycast, kept across frames so FireBullet shoots at the point aimed at
    /// before the fingers lifted, not at current input.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Screen point handed to CheckSkillPlay, both while aiming and again in FireBullet. It is also
    /// compared with the current touch to detect movement after the second finger lifts.
    /// </summary>
    private Vector3 lastInputPosition = Vector3.zero;
    /// <summary>
    /// Touch count from the previous aiming frame. Together with the current count it detects a
    /// change from two fingers to one.
    /// </summary>
    private int lastTouchCount;
    void Start()
    {
        // Loading is asynchronous, so GunStarTransform and starTexture stay null until this
        // callback runs. Update waits for both gunModelobj and GunStarTransform, so it never
        // writes to the crosshair before that.
        Singleton<ResourceManager>.Instance.CreateResource(gunStarRes, delegate(int resid, object param)
         {
             GameObject gunStarObj = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(gunStarRes)) as GameObject;
             GunStarTransform = gunStarObj.transform;

             GunStarTransform.parent = GlobalScripts.Instance.mUIEffectRoot.transform;

             GunStarTransform.localScale = Vector3.one;

             starTexture = GunStarTransform.GetChild(0).gameObject.GetComponent<UITexture>();
         }, null);

        gameCamera = GlobalScripts.Instance.mGameCamera.GetComponent<Camera>();
        GameObject uiRootCamera = GameObject.Find("UIRoot_uipkg/Camera");
        uiCamera = uiRootCamera.GetComponent<Camera>();

        Singleton<ResourceManager>.Instance.CreateResource(gunModelRes, delegate(int resid, object param)
        {
            gunModelobj = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(gunModelRes)) as GameObject;
            gunModelobj.transform.parent = transform;
            firepoint = GlobalFunction.FindChild(gunModelobj.transform, "tag01");
            BattleFuncion.InitializeTransform(gunModelobj.transform);
            gunModelobj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            Singleton<ResourceManager>.Instance.CreateResource(fireEffectRes, delegate(int resid1, object param1)
            {
                fireEffect = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(fireEffectRes)) as GameObject;
                fireEffect.transform.parent = GlobalFunction.FindChild(gunModelobj.transform, "tag02");
                BattleFuncion.InitializeTransform(fireEffect.transform);
                fireEffect.SetActive(false);
            }, null);
        }, null);
        gunState = 0;
        // Every path through FireBullet sets this back to 1. The cancel path does so without
        // firing.
        Time.timeScale = 0.4f;

        // FireBullet closes this panel on both the cancel path and the fire path.
        LuaFramework.LuaHelper.GetPanelManager().CreatePanel("ProfessionSkillCancle", null);
        Singleton<ProfessionSkillManager>.Instance.BShake = false;
    }


    void Update()
    {
        // Both objects come from asynchronous loads, and every step below writes to them.
        if(gunModelobj == null || GunStarTransform == null)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            if (gunState == 0 || gunState == 1)
            {
                // The first raycast only considers colliders on the "Life" layer.
                int mask = 1 << LayerMask.NameToLayer("Life");
                Vector3 touchScreenPos = Input.GetTouch(0).position;
                // With two or more fingers down, the second touch drives the aim instead of the
                // first.
                if (Input.touchCount >= 2)
                {
                    touchScreenPos = Input.GetTouch(1).position;
                }
                // Fires early when the previous frame had two touches, this one has one, and that
                // touch is over 3 pixels from the last aim point. For example, last (100,100) and
                // now (104,100) gives a distance of 4, so it fires. Firing returns before
                // lastTouchCount is updated.
                if (gunState == 1 && lastTouchCount == 2 && Input.touchCount == 1 && Vector3.Distance(touchScreenPos, lastInputPosition) > 3)
                {
                    FireBullet();
                    return;
                }
                else
                {
                    lastInputPosition = touchScreenPos;
                    Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition);
                }

                // Updated only on the aiming path, so the two-to-one check compares consecutive
                // aiming frames.
                lastTouchCount = Input.touchCount;

                Ray ray = gameCamera.ScreenPointToRay(touchScreenPos);
      
                RaycastHit rayHit;
                // Life-layer hits within 100 units take priority and turn the crosshair opaque
                // red. Otherwise a second ray against any layer shows a faint white crosshair. If
                // neither ray hits, hit, gunState and the crosshair keep their previous values.
                if (Physics.Raycast(ray, out rayHit, 100, mask))
                {
                    hit = rayHit;
                    Vector3 dirDes = hit.point - transform.position;
                    // Aims from this component's position to the hit point. The roll is then
                    // replaced by a fixed -30 degrees, and only the pitch and yaw are kept.
                    Quaternion lookRot = Quaternion.LookRotation(dirDes, Vector3.one);

   
                    gunModelobj.transform.rotation = Quaternion.Euler(new Vector3(lookRot.eulerAngles.x, lookRot.eulerAngles.y, -30));

                    // Projects the world hit point into viewport space, then back out through the
                    // UI camera, so the crosshair overlays the target on the UI layer.
                    touchPosition = gameCamera.WorldToViewportPoint(hit.point);
                    GunStarTransform.position = uiCamera.ViewportToWorldPoint(touchPosition);

                    gunState = 1;
                    starTexture.color = Color.red;
                    starTexture.alpha = 1;
                }
                else if (Physics.Raycast(ray, out rayHit, 100))
                {
                    hit = rayHit;
                    Vector3 dirDes = hit.point - transform.position;
                    Quaternion lookRot = Quaternion.LookRotation(dirDes, Vector3.one);

   
                    gunModelobj.transform.rotation = Quaternion.Euler(new Vector3( lookRot.eulerAngles.x, lookRot.eulerAngles.y, -30));
                    touchPosition = gameCamera.WorldToViewportPoint(hit.point);
                    GunStarTransform.position = uiCamera.ViewportToWorldPoint(touchPosition);
                    gunState = 1;
                    starTexture.color = Color.white;
                    starTexture.alpha = 0.2f;
                }
            }
        }
        else
        {
            // Releasing every finger fires only after a ray has hit. In state 0 there is no target
            // yet.
            if (gunState == 1)
            {
                FireBullet();
            }
        }
    }

    /// <summary>
    /// Called at most once per aim, since both paths end aiming. gunState 2 blocks further input,
    /// and the cancel path destroys the crosshair, which stops Update at its guard.
    /// </summary>
    private void FireBullet()
    {
        Singleton<ProfessionSkillManager>.Instance.BShake = true;
        // When CheckSkillPlay returns false for the last aim point, the skill ends without
        // shooting. The panel closes, time resets, the model and effect are destroyed, resources
        // are released, the manager is told the skill ended, and the crosshair is removed.
        if (!Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition))
        {
            LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
            Time.timeScale = 1;
            Destroy();
            Singleton<ProfessionSkillManager>.Instance.PlayGunSkillEnd();
            Destroy(GunStarTransform.gameObject);
            return;
        }
        if(GunStarTransform != null)
        {
            Destroy(GunStarTransform.gameObject);
        }

        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
        Time.timeScale = 1;
        Transform hitTransform = hit.transform;
        if (hitTransform != null)
        {
            // The target counts as a monster only if it carries UnitMonoBehaviour, its unit is
            // found in BattleLogic, is alive, and is not in the hero faction.
            bool isHitMonster = false;
            if (hit.transform.gameObject.GetComponent<UnitMonoBehaviour>() != null)
            {
                Unit hitUnit = Singleton<BattleLogic>.Instance.GetBattleUnit(hit.transform.gameObject.GetComponent<UnitMonoBehaviour>().OwnerUID);
                if (hitUnit != null && !hitUnit.isDeath() && hitUnit.GetFactionType() != EFactionType.Faction_hero)
                {
                    isHitMonster = true;
                }
            }
            // For anything else the bullet flies to an empty placeholder object at the hit point.
            // The placeholder is destroyed 10 seconds later.
            if (!isHitMonster)
            {
                GameObject targetObj = new GameObject();
                targetObj.transform.position = hit.point;
                hitTransform = targetObj.transform;
                GameObject.Destroy(targetObj, 10);

            }
            else
            {
                // A positive gunPlotID is handed to nextPlotID and replayed through PlotBack. It
                // is then zeroed, so it runs only once.
                if (Singleton<BattleLogic>.Instance.gunPlotID > 0)
                {
                    Singleton<BattleLogic>.Instance.nextPlotID = Singleton<BattleLogic>.Instance.gunPlotID;
                    Singleton<BattleLogic>.Instance.PlotBack();
                    Singleton<BattleLogic>.Instance.gunPlotID = 0;
                    Singleton<GameToLuaInterface>.Instance.ShowHeroHead();
                }
                // Both success notifications carry 2, the same value passed to
                // GetProfessionSkillEnValue below.
                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDropDec, 2);

                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_skill_success, 2);
            }
            Bullet bullet = Singleton<BulletManager>.Instance.CreateBulletID(firepoint.position, hitTransform, 30002);
            bullet.Demage = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillEnValue(2);

            // A zero value from GetProfessionSkillEnValue falls back to 5000 damage.
            if (bullet.Demage == 0)
            {
                bullet.Demage = 5000;
            }
            gunState = 2;
            if (fireEffect != null)
            {
                fireEffect.SetActive(true);
            }
            Animation gunAnim = GlobalFunction.FindChild(gunModelobj.transform, "qs_gun").gameObject.GetComponent<Animation>();
            gunAnim.Play("Take 001");
            GlobalScripts.Instance.mGameCamera.ShakeCamera(0.2f, new Vector3(0, 0, 0.5f), false);

            // Both timers dispose their own tick, so each runs once: the radial blur at 0.2
            // seconds, and teardown plus PlayGunSkillEnd at 0.7 seconds.
            Singleton<TimerManager>.Instance.Schedule(0.2f, delegate (Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                GlobalScripts.Instance.mGameCamera.ShowRadialBlur(0.3f, 2.8f);
            }, true);
            Singleton<TimerManager>.Instance.Schedule(0.7f, delegate (Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                Destroy();
                Singleton<ProfessionSkillManager>.Instance.PlayGunSkillEnd();

            }, true);

            AudioTools.PlaySound("zy_jj1a_soundpkg", 1, 1);
        }
    }

    /// <summary>
    /// Destroys the effect and gun model and releases all three loaded resources. The crosshair is
    /// destroyed separately in FireBullet, and this component itself is not removed here.
    /// </summary>
    private void Destroy()
    {
        GameObject.Destroy(fireEffect);
        GameObject.Destroy(gunModelobj);
        Singleton<ResourceManager>.Instance.ReleaseResource(gunModelRes);
        Singleton<ResourceManager>.Instance.ReleaseResource(gunStarRes);
        Singleton<ResourceManager>.Instance.ReleaseResource(fireEffectRes);
    }
}
