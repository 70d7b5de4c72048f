/*
 * Runs a one-shot thief skill: while the game is slowed, the player aims a touch at an enemy or
 * the ground, and on release a thief model flies from a camera-anchored point to that spot and
 * comes back. Start loads the aim markers and the thief model asynchronously. Update then drives
 * an integer State machine: 0–1 aiming, 2 flying out, 3 pausing, 4 returning, 5–6 showing and
 * dropping a captured unit, and 100 finished. playThief checks the cast with
 * ProfessionSkillManager and sets resultState: 1 captures a unit that passes every check, 2 steals
 * from a boss, elite, Terrorists or Thief unit, and 0 hits no unit. playEnd raises the reward
 * events, tears down objects through Destroy and tells the manager the skill has ended.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaFramework;

public class ProfessionSkill_Thief : MonoBehaviour
{
    string choiceNull = "st_004_xuanqu_effectpkg";
    string choiceLife = "st_004_xuanzhong_effectpkg";
    string thiefResource = "ty016_modelpkg";
    string boxResource = "ty015_modelpkg";

    Camera gameCamera;
    RaycastHit hit;
    GameObject choiceNullEffect;
    GameObject choiceLifeEffect;
    GameObject thiefObj;
    Unit targetUnit;
    /// <summary>
    /// Position from the previous aiming frame; with lastTouchCount it detects a two-finger to
    /// one-finger slide.
    /// </summary>
    Vector3 lastInputPosition = Vector3.zero;
    int lastTouchCount;
    int State;
    /// <summary>
    /// Speed of the thief's outward flight; during a capture it also pulls the unit to the screen
    /// anchor and grows each frame.
    /// </summary>
    float monsterScreenSpeed = 55;
    /// <summary>
    /// Return speed; it is overwritten on arrival with 70, 40 or 30, depending on resultState.
    /// </summary>
    float backSpeed = 10;
    float stayTime;
    float screenStayTime;
    Vector3 backPosition;
    Vector3 hitPoint;
    GameObject startObj;
    GameObject monsterScreenobj;
    GameObject monsterdownObj;
    /// <summary>
    /// Set only by playThief: 0 no target, 1 capture, 2 steal.
    /// </summary>
    int resultState;
   
    void Start()
    {
        gameCamera = GlobalScripts.Instance.mGameCamera.GetComponent<Camera>();

        // Loading is asynchronous, so each effect field stays null until its callback runs, and
        // Update waits for all three.
        Singleton<ResourceManager>.Instance.CreateResource(choiceNull, delegate(int resid, object param)
        {
            choiceNullEffect=UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(choiceNull)) as GameObject;
            BattleFuncion.InitializeTransform(choiceNullEffect.transform);
            choiceNullEffect.SetActive(false);
        });

        Singleton<ResourceManager>.Instance.CreateResource(choiceLife, delegate(int resid, object param)
        {
            choiceLifeEffect = UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(choiceLife)) as GameObject;
            BattleFuncion.InitializeTransform(choiceLifeEffect.transform);
            choiceLifeEffect.SetActive(false);
        });

        Singleton<ResourceManager>.Instance.CreateResource(thiefResource, delegate(int resid, object param)
        {
            thiefObj = UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(thiefResource)) as GameObject;
            BattleFuncion.InitializeTransform(thiefObj.transform);
            thiefObj.SetActive(false);
        });

        // The box has no callback; whether it loaded is checked only when a steal lands.
        Singleton<ResourceManager>.Instance.CreateResource(boxResource);

        // Slows the whole game to one fifth while aiming; both exits of playThief put timeScale
        // back to 1.
        Time.timeScale = 0.2f;
        LuaHelper.GetPanelManager().CreatePanel("ProfessionSkillCancle");
        Singleton<ProfessionSkillManager>.Instance.BShake = false;
    }

    static AssetLoadFinish assetLoadFinish;

    // Update is called once per frame
    void Update()
    {
        // Update does nothing until both aim markers and the thief model have finished loading,
        // so touches made before then are ignored.
        if (choiceNullEffect == null || choiceLifeEffect == null || thiefObj == null)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            if (State == 0 || State == 1)
            {
                // Bitmask for the single Life layer; for example, if Life were layer 9, the mask
                // would be 1 << 9 = 512.
                LayerMask monsterLayer = 1 << LayerMask.NameToLayer("Life");
                Vector3 screenPosition = Input.GetTouch(0).position;
                // With two fingers down, the second finger aims.
                if (Input.touchCount >= 2)
                {
                    screenPosition = Input.GetTouch(1).position;
                }
                //如果2个点按下，放一个手指已经释放
                if (lastTouchCount == 2 && Input.touchCount == 1)
                {
                    //distance > 3认为是滑动
                    if (Vector3.Distance(screenPosition, lastInputPosition) > 3)
                    {
                        // A slide of more than 3 pixels fires the skill at once, without waiting
                        // for the last finger to lift.
                        playThief();
                        return;
                    }
                }

                lastInputPosition = screenPosition;

                //技能也在这边检查正确性
                Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition);               

                // Stored after the slide test, so that test always compares against the previous
                // frame.
                lastTouchCount = Input.touchCount;
                

                Ray ray = gameCamera.ScreenPointToRay(screenPosition);

                // Units on the Life layer are tried first; any other collider counts only when the
                // Life ray misses.
                if (Physics.Raycast(ray, out hit, 100, monsterLayer))
                {
                    Unit thisUnit = Singleton<BattleLogic>.Instance.GetBattleUnit(hit.transform.gameObject.GetComponent<UnitMonoBehaviour>().OwnerUID);
                    // A Life hit that fails these checks leaves the markers and State unchanged,
                    // but hit now holds that unit, and playThief rechecks it.
                    if (null != thisUnit && !thisUnit.isDeath() && thisUnit.GetFactionType() == EFactionType.Faction_enemy && thisUnit.UnitType != EUnitType.LandMine)
                    {
                        choiceNullEffect.SetActive(false);
                        choiceLifeEffect.SetActive(true);
                        choiceLifeEffect.transform.position = hit.transform.position;
                        State = 1;
                    }
                }
                else if (Physics.Raycast(ray, out hit, 100))
                {
                    choiceNullEffect.SetActive(true);
                    choiceLifeEffect.SetActive(false);
                    choiceNullEffect.transform.position = hit.point;
                    State = 1;
                }
            }            
        }
        else
        {
            // Lifting every finger after a marker was placed fires the skill; with State 0 no
            // touch does nothing.
            if (State == 1)
            {
                playThief();
            }
        }

        // These state blocks are separate ifs, so a state set in one block runs the next block in
        // the same frame.
        if (State == 2)
        {
            Vector3 targetPositon;
            // While the target still has a root, the thief chases its moving body point; otherwise
            // it flies to the fixed hit point.
            if (targetUnit != null && targetUnit.RootTrans != null){
                targetPositon = targetUnit.VBodyPoint.position;
            }
            else{
                targetPositon = hitPoint;
            }

            thiefObj.transform.position = Vector3.MoveTowards(thiefObj.transform.position, targetPositon, monsterScreenSpeed * Time.deltaTime);
            // The thief faces along the line from the start anchor toward itself.
            thiefObj.transform.rotation = Quaternion.LookRotation(thiefObj.transform.position - startObj.transform.position);

            if (Vector3.Distance(thiefObj.transform.position, targetPositon) < 0.1f)
            {              
                State = 3;
                if (resultState == 1)
                {
                    backSpeed = 70;

                    if (targetUnit != null)
                    {
                        // Zeroing HP on contact stops the unit before the kill is completed in
                        // State 3.
                        targetUnit.HP = 0;
                        targetUnit.RoundIndex = 0;
                        targetUnit.setLifeState(ELifeState.None);
                    }

                    Animation ani = thiefObj.GetComponent<Animation>();
                    if (ani != null)
                    {
                        ani.Play("jingzhi");
                    }
                }
                else if (resultState == 2)
                {
                    backSpeed = 40;

                    // If the box asset is not loaded yet, the steal still goes ahead without the
                    // visual.
                    if (Singleton<ResourceManager>.Instance.GetResource(boxResource) != null)
                    {
                        GameObject ob = UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(boxResource)) as GameObject;
                        // The box becomes a child of the thief, so destroying thiefObj later
                        // removes it too.
                        Transform transObj = GlobalFunction.FindChild(thiefObj.transform, "baoxiangdian");
                        if (transObj == null)
                            ob.transform.parent = thiefObj.transform;
                        else
                            ob.transform.parent = transObj;

                        BattleFuncion.InitializeTransform(ob.transform);
                    }
                    else
                    {
                        Debug.LogError("ty015_modelpkg   resource null");
                    }

                    Animation ani = thiefObj.GetComponent<Animation>();
                    if (ani != null)
                    {
                        ani.Play("jingzhi");
                    }
                }
                else
                {
                    // Nothing was hit, so the thief plays a different animation and returns
                    // slowest.
                    backSpeed = 30;

                    Animation ani = thiefObj.GetComponent<Animation>();
                    if (ani != null)
                    {
                        ani.Play("tankai");
                    }
                }
            }
        }
        if (State == 3)
        {
            // timeScale is back to 1 here, so the 0.3 s pause is real time; at 60 fps it is about
            // 18 frames.
            stayTime += Time.deltaTime;
            if (stayTime > 0.3f)
            {
                State = 4;
                if (resultState == 1)
                {
                    if (targetUnit != null)
                    {
                        targetUnit.HP = 0;
                        // The kill event is raised only for a capture, before the unit's AI
                        // targeting is switched off.
                        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_thief_kill_enemy, targetUnit);

                        targetUnit.attackMeLevel = EHeroHeadTextLevel.Thief;
                        targetUnit.State_SeekTargetOff = true;

                        targetUnit.RoundIndex = 0;
                        targetUnit.setLifeState(ELifeState.None);
                        targetUnit.PlayAnimation(Unit.ANI_Gouzi_Die);
                    }
                }
            }
        }

        if (State == 4)
        {
            thiefObj.transform.position = Vector3.MoveTowards(thiefObj.transform.position, startObj.transform.position, backSpeed * Time.deltaTime);
            thiefObj.transform.rotation = Quaternion.LookRotation(thiefObj.transform.position - startObj.transform.position);

            // In a capture, the thief returns while the unit is dragged to the screen anchor;
            // State moves on when the unit arrives, not the thief.
            if (resultState == 1 && targetUnit != null && targetUnit.RootTrans != null)
            {
                // The speed rises by 0.2 per frame; for example, after 100 frames it goes from 55
                // to 75.
                monsterScreenSpeed = monsterScreenSpeed + 0.2f;
                targetUnit.RootTrans.position = Vector3.MoveTowards(targetUnit.RootTrans.position, monsterScreenobj.transform.position, monsterScreenSpeed * Time.deltaTime);
                targetUnit.RootTrans.LookAt(GlobalScripts.Instance.mGameCamera.gameObject.transform.position);

                if (Vector3.Distance(thiefObj.transform.position, startObj.transform.position) < 0.1f)
                {
                    // The thief is only hidden here, because the capture continues.
                    thiefObj.SetActive(false);
                }

                if (Vector3.Distance(targetUnit.RootTrans.position, monsterScreenobj.transform.position) < 0.1f)
                {
                    State = 5;

                    GlobalScripts.Instance.mGameCamera.ShakeCamera(0.1f, new Vector3(0, 0.4f, 0), false);


                    choiceNullEffect.SetActive(false);
                    choiceLifeEffect.SetActive(false);

                    AudioTools.PlaySound("zy_gz2a_soundpkg");

                    // The effect is parented to the camera so it stays on screen, and it removes
                    // itself after 2 seconds.
                    Singleton<ResourceManager>.Instance.CreateResource("ui023_suipin_effectpkg", delegate(int resid, object param) { 
                        GameObject ob = UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource("ui023_suipin_effectpkg")) as GameObject;
                        ob.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                        BattleFuncion.InitializeTransform(ob.transform);
                        ob.transform.localPosition = new Vector3(0, 0.05f, 2.96f);

                        UnityEngine.Object.Destroy(ob, 2);
                    });
                }
            }


            else if (Vector3.Distance(thiefObj.transform.position, startObj.transform.position) < 0.1f)
            {
                // A steal is applied only once the thief is back; a miss, or a capture whose unit
                // lost its root, just ends.
                if (resultState == 2)
                {
                    Singleton<BattleLogic>.Instance.ThiefSteal(targetUnit);
                }
                playEnd();
            }
        }
        if (State == 5)
        {
            // The unit can be removed during the hold, so the skill ends instead of touching a
            // missing transform.
            if (targetUnit == null || targetUnit.RootTrans == null)
            {
                playEnd();
                return;
            }

            // The anchors are rebuilt with the same offsets as in playThief if they are gone.
            if (null == monsterScreenobj)
            {
                monsterScreenobj = new GameObject();
                monsterScreenobj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                monsterScreenobj.transform.localPosition = new Vector3(0, -0.69f, 3.04f);

                monsterdownObj = new GameObject();
                monsterdownObj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                monsterdownObj.transform.localPosition = new Vector3(0, -2.54f, 3.04f);
            }

            
            // The unit is held near the screen anchor at 10 units/s, facing the camera.
            targetUnit.RootTrans.position = Vector3.MoveTowards(targetUnit.RootTrans.position, monsterScreenobj.transform.position, 10 * Time.deltaTime);
            targetUnit.RootTrans.transform.LookAt(GlobalScripts.Instance.mGameCamera.gameObject.transform.position);

            screenStayTime = screenStayTime + Time.deltaTime;
            // After one second of hold, the captured unit is applied as a steal and starts to
            // drop.
            if (screenStayTime > 1)
            {
                State = 6;
                Singleton<BattleLogic>.Instance.ThiefSteal(targetUnit);
            }
        }
        if (State == 6)
        {
            if (targetUnit == null || targetUnit.RootTrans == null || monsterdownObj == null)
            {
                playEnd();
                return;
            }

            // Moving goes through Position rather than RootTrans, at 5 units/s toward the lower
            // anchor.
            targetUnit.Position = Vector3.MoveTowards(targetUnit.RootTrans.position, monsterdownObj.transform.position, 5 * Time.deltaTime);

            // A looser 0.5 tolerance ends the drop; the unit is removed and reported dead before
            // the skill ends.
            if (Vector3.Distance(targetUnit.RootTrans.position, monsterdownObj.transform.position) < 0.5f)
            {
                Singleton<BattleLogic>.Instance.RemoveBattleUnit(targetUnit);
                
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_unit_die, targetUnit);
                playEnd();
            }
        }
    }


    /// <summary>
    /// Called directly by playThief and playEnd, not by the engine; it releases the three loaded
    /// assets and destroys every object this skill created.
    /// </summary>
    void Destroy()
    {
        Singleton<ResourceManager>.Instance.ReleaseResource(choiceNull);
        Singleton<ResourceManager>.Instance.ReleaseResource(choiceLife);
        Singleton<ResourceManager>.Instance.ReleaseResource(thiefResource);

        UnityEngine.Object.Destroy(choiceNullEffect);
        UnityEngine.Object.Destroy(choiceLifeEffect);
        UnityEngine.Object.Destroy(thiefObj);

        if (startObj != null)
        {
            UnityEngine.Object.Destroy(startObj);
        }
        if (monsterScreenobj != null)
        {
            UnityEngine.Object.Destroy(monsterScreenobj);
        }
        if (monsterdownObj != null)
        {
            UnityEngine.Object.Destroy(monsterdownObj);
        }
    }

    //玩家技能通过的情况下，播放小偷可以被使用
    void playThief()
    {
        // BShake is set before the check, so it is true on both the failure and the success path.
        Singleton<ProfessionSkillManager>.Instance.BShake = true;

        // On failure, the skill ends with no flight: State 100 stops every Update branch.
        if (!Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition))
        {
            LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
            Time.timeScale = 1;
            targetUnit = null;
            State = 100;
            Destroy();
            Singleton<ProfessionSkillManager>.Instance.PlayThiefSkilEnd();
            return;
        }

        LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
        Time.timeScale = 1;

        // Uses whatever the last aiming raycast stored in hit.
        Transform targetTrans = hit.transform;
        hitPoint = hit.point;

        State = 2;
        // Starts as a miss, and becomes 1 or 2 only if the unit checks below pass.
        resultState = 0;

        if (targetTrans != null && targetTrans.gameObject.GetComponent<UnitMonoBehaviour>() != null)
        {
            targetUnit = Singleton<BattleLogic>.Instance.GetBattleUnit(targetTrans.gameObject.GetComponent<UnitMonoBehaviour>().OwnerUID);
            // Any unit failing these checks counts as no target, so targetUnit is null and playEnd
            // raises no success event.
            if ((targetUnit != null) && !targetUnit.isDeath() && targetUnit.GetFactionType() != EFactionType.Faction_hero && targetUnit.UnitType != EUnitType.SaveUnit && targetUnit.UnitType != EUnitType.Bomb && !targetUnit.bNeedSave && targetUnit.UnitType != EUnitType.Box && targetUnit.UnitType != EUnitType.LandMine)
            {
                // Ordinary units are captured; bosses, elites, Terrorists and Thief units only
                // have something stolen.
                if (!targetUnit.isBoss && targetUnit.monsterType != EMonsterType.EMonster_Elite && targetUnit.UnitType != EUnitType.Terrorists && targetUnit.UnitType != EUnitType.Thief)
                {
                    resultState = 1;
                    // The captured unit's AI and blood bar are switched off so it can be moved by
                    // hand.
                    targetUnit.SetAiState(false);
                    targetUnit.VisibelBloodBar(false);

                    // Camera-relative anchors: the unit is pulled to the first and dropped toward
                    // the second, below it.
                    monsterScreenobj = new GameObject();
                    monsterScreenobj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                    monsterScreenobj.transform.localPosition = new Vector3(0, -0.69f, 3.04f);

                    monsterdownObj = new GameObject();
                    monsterdownObj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
                    monsterdownObj.transform.localPosition = new Vector3(0, -2.54f, 3.04f);
                }
                else
                {
                    resultState = 2;
                }
            }
            else
            {
                targetUnit = null;
            }
        }

        // The launch point follows the camera, so the thief starts and returns just in front of
        // the view.
        startObj = new GameObject();
        startObj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
        startObj.transform.localPosition = new Vector3(0, -0.3f, 0.46f);

        thiefObj.SetActive(true);
        thiefObj.transform.position = startObj.transform.position;
        Animation ani = thiefObj.GetComponent<Animation>();
        if (ani != null)
        {
            ani.enabled = true;
        }

        AudioTools.PlaySound("zy_gz1a_soundpkg");
    }

    /// <summary>
    /// The reward events fire only when a target survived playThief's checks; a miss only cleans
    /// up.
    /// </summary>
    public void playEnd()
    {
        if (null != targetUnit)
        {
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDropDec, 1);
            Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_skill_success, 1);
            // Each living hero can send at most one drop event, because break only leaves that
            // hero's buff loop.
            for (int i = 0; i < Singleton<BattleLogic>.Instance.MyHeroList.Count; i++)
            {
                Unit unit = Singleton<BattleLogic>.Instance.MyHeroList[i];
                if (!unit.isDeath())
                {
                    List<Buff> list = unit.buffManager.GetBuffbyType(EBuffType.EBuffType_ProfessionSkillNoDeplete);
                    for (int j = 0; j < list.Count; j++)
                    {
                        Buff buff = list[j];
                        // A buff counts when Value1 is 1 and a random roll falls under its Value2
                        // chance.
                        if (1 == buff.buffConfig.Value1 && BattleFuncion.GetRandomPCT() < buff.buffConfig.Value2 * GlobalVariable.PCT_CHANGE_100)
                        {
                            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDrop, 1);
                            break;
                        }
                    }
                }
            }
        }
       

        // Clearing targetUnit and setting State to 100 before Destroy keeps Update from running
        // further branches.
        targetUnit = null;
        State = 100;
        Destroy();
        Singleton<ProfessionSkillManager>.Instance.PlayThiefSkilEnd();

        LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
    }
}
