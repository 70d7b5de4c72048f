/*
 * Runs a throwing-star profession skill that starts immediately, sending success events in Start.
 * For up to 6 seconds of game time, each press-and-release of at least 30 pixels throws a star
 * toward the point under the release. Half a second later, enemies within 4 units of that point
 * take damage, with a chance to crit. The skill ends after 6 seconds or after maxnum throws.
 * playEnd releases both resources, tells the manager, and may resume a pending plot.
 */
using UnityEngine;

public class ProfessionSkill_Ninja : MonoBehaviour
{

    private string renzhebiao = "st056_renzhebiao_effectpkg";
    private string renzhebiao2 = "st056_renzhebiao2_effectpkg";
    private Camera gameCamera;
    /// <summary>
    /// Set only when the first star effect has loaded, and throws are ignored until then. The
    /// second effect is null-checked at use instead.
    /// </summary>
    private bool isResourceOK;
    private int damage;
    /// <summary>
    /// Percent chance to crit, compared against GetRandomPCT.
    /// </summary>
    private int crit = 20;
    private float starttime;
    private int num;
    private Vector3 mouseDownPos = Vector3.zero;
    private bool ispress;
    /// <summary>
    /// Throw limit, read from const config 93 in Start.
    /// </summary>
    private int maxnum = 100;
    /// <summary>
    /// Time.time of the last throw sound, used to play that sound at most once every 0.6 seconds.
    /// </summary>
    private float soundtime;
    // Use this for initialization
    void Start()
    {
        isResourceOK = false;
        Singleton<ResourceManager>.Instance.CreateResource(renzhebiao, delegate (int resid, object param)
        {
            isResourceOK = true; ;
        }, null);
        Singleton<ResourceManager>.Instance.CreateResource(renzhebiao2, delegate (int resid, object param)
        {

        }, null);
        gameCamera = GlobalScripts.Instance.mGameCamera.GetCamera();
        crit = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillValue(4);
        damage = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillEnValue(4);

        // A zero damage value replaces both damage and crit with 240 and 20, overriding the crit
        // that was just read.
        if (damage == 0)
        {
            crit = 20;
            damage = 240;
        }
        starttime = Time.time;
        num = 0;
        maxnum = Singleton<DataManager>.Instance.GetConstConfig(93).Value;
        AudioTools.PlaySound("rzb1a_soundpkg", 1, 1);

        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_skill_success, 4);
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDropDec, 4);
    }

    // Update is called once per frame
    void Update()
    {
        // While time is paused, input is ignored.
        if (Time.timeScale == 0)
        {
            return;
        }
        // Ends 6 seconds after Start, measured with Time.time.
        if (Time.time - starttime > 6)
        {
            playEnd();
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            ispress = true;
            mouseDownPos = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A release counts only after a press was seen and the star resource is ready.
            if (!isResourceOK || !ispress)
            {
                return;
            }
            // Short drags are ignored. For example, down at (100,100) and up at (120,110) is about
            // 22 pixels, under 30. ispress stays true, so a later longer release can still throw.
            if (Vector3.Distance(mouseDownPos, Input.mousePosition) < 30f)
            {
                return;
            }
            ispress = false;
            RaycastHit hit;
            int mask = 1 << LayerMask.NameToLayer("Terrain");
            Ray ray = gameCamera.ScreenPointToRay(Input.mousePosition);
            // Terrain is tried first, then any collider within 100 units. If neither hits, no star
            // is thrown.
            if (Physics.Raycast(ray, out hit, 100, mask))
            {
                Fire(hit.point);
            }
            else if (Physics.Raycast(ray, out hit, 100))
            {
                Fire(hit.point);
            }
        }
    }

    /// <summary>
    /// Each call counts one throw toward maxnum, even when no enemy is in range.
    /// </summary>
    private void Fire(Vector3 point)
    {
        GameObject rzbiao = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(renzhebiao)) as GameObject;
        // The prefab's local position is saved and restored after parenting, so the star keeps
        // that offset relative to the game camera.
        Vector3 vec = rzbiao.transform.localPosition;
        rzbiao.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
        rzbiao.transform.localPosition = vec;
        rzbiao.transform.LookAt(point);
        GameObject.Destroy(rzbiao, 2);

        if (Time.time - soundtime > 0.6f)
        {
            AudioTools.PlaySound("rzb2a_soundpkg", 1f, 1f);
            soundtime = Time.time;
        }
        CheckEnmemy(point);
        num++;
        if (num >= maxnum)
        {
            playEnd();
        }
    }

    private void CheckEnmemy(Vector3 point)
    {
        // Damage lands 0.5 seconds after the throw, using the point captured in the closure.
        Singleton<TimerManager>.Instance.Schedule(0.5f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            System.Collections.Generic.List<Unit> fighterList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(point, 4, EFactionType.Faction_enemy);
            for (int i = 0; i < fighterList.Count; i++)
            {
                Unit u = fighterList[i];
                int hitDamage = damage;
                if (BattleFuncion.GetRandomPCT() < crit)
                {
                    // A crit deals 1.5 times the damage, truncated. For example, 240 becomes 360.
                    hitDamage = (int)(damage * (1.5f));
                    u.DecHP(hitDamage, true, "st_hit09_effectpkg", 0, null, false, EHeroHeadTextLevel.Feibiao);
                    // The damage event is sent after DecHP on a crit, and before it otherwise.
                    Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_ninja_damage, hitDamage);
                }
                else
                {
                    Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_ninja_damage, hitDamage);
                    u.DecHP(hitDamage, false, "st_hit09_effectpkg", 0, null, false, EHeroHeadTextLevel.Feibiao);
                }
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_ninja_damage_unit, u);
            }
            GlobalScripts.Instance.mGameCamera.ShakeCamera(0.1f, new Vector3(0.7f, 0.4f, 0), false);
            // About a 10% chance after each hit round to show an extra camera-attached star with a
            // random tilt and spin, but only if its resource has loaded.
            if (BattleFuncion.GetRandom(0, 100) < 10)
            {
                UnityEngine.Object obj = Singleton<ResourceManager>.Instance.GetResource(renzhebiao2);
                if (obj != null)
                {
                    GameObject PointBullet = GameObject.Instantiate(obj) as GameObject;
                    Vector3 vec = PointBullet.transform.localPosition;
                    PointBullet.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                    PointBullet.transform.localPosition = vec;
                    AudioTools.PlaySound("rzb3a_soundpkg", 1, 1);
                    PointBullet.transform.localRotation = Quaternion.Euler(new Vector3(BattleFuncion.GetRandom(0, 20), 0, BattleFuncion.GetRandom(-180, 180)));
                    GameObject.Destroy(PointBullet, 2);
                }
            }

        }, true);
    }

    public void playEnd()
    {
        Singleton<ResourceManager>.Instance.ReleaseResource(renzhebiao);
        Singleton<ResourceManager>.Instance.ReleaseResource(renzhebiao2);
        Singleton<ProfessionSkillManager>.Instance.PlayNinJaSkillEnd();
        // A nonzero renzhePlotID is resumed only if a living enemy remains and the ID is positive.
        // It is then zeroed, so it plays once.
        if (Singleton<BattleLogic>.Instance.renzhePlotID != 0)
        {
            bool isHave = false;
            for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
            {
                if (!Singleton<BattleLogic>.Instance.battleUnitList[i].isDeath() && Singleton<BattleLogic>.Instance.battleUnitList[i].GetFactionType() == EFactionType.Faction_enemy)
                {
                    isHave = true;
                    break;
                }
            }
            if (isHave && Singleton<BattleLogic>.Instance.renzhePlotID > 0)
            {
                Singleton<BattleLogic>.Instance.nextPlotID = Singleton<BattleLogic>.Instance.renzhePlotID;
                Singleton<BattleLogic>.Instance.PlotBack();
                Singleton<BattleLogic>.Instance.renzhePlotID = 0;
            }
        }
    }
}
