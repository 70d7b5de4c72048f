/*
 * Runs a bombard-then-summon profession skill. While touching, a selection marker follows the ray
 * hit, preferring terrain. Release, or a two-to-one finger change that moves, calls showRedEffect.
 * That either cancels through playEnd or starts a bombardment that ticks every 0.3 seconds in
 * Update. After the sixth tick playMachine summons a friendly Machine at the hit point, stuns
 * nearby enemies, and finally calls playEnd. State is 0 or 1 while aiming, 2 while bombarding, 10
 * while the summon is pending, and 100 once ended.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfessionSkill_Machine : MonoBehaviour
{
    private string choice = "st_031_xuanqu_effectpkg";
    private string redEffect = "st051_jxzy2_effectpkg";
    private string daodanstr = "st051_jxzy_effectpkg";
    private int lastTouchCount;
    private Camera gameCamera;
    private RaycastHit hit;
    private GameObject choiceEffect;
    private int damage;
    private Machine MachineUnit;
    /// <summary>
    /// 0 before any ray has hit, 1 when aimed, 2 during bombardment, 10 after playMachine starts,
    /// and 100 after the skill ends.
    /// </summary>
    private int State;
    /// <summary>
    /// Accumulates frame time during bombardment, and a tick fires each time it passes 0.3 seconds.
    /// </summary>
    private float tickTimer;
    /// <summary>
    /// Counts bombardment ticks, and its value picks the actions for each tick.
    /// </summary>
    private float index;
    private List<Unit> fighterList = new List<Unit>();
    private int level = 1;
    private Vector3 lastInputPosition = Vector3.zero;
    void Start()
    {
        gameCamera = GlobalScripts.Instance.mGameCamera.GetComponent<Camera>();
        Singleton<ResourceManager>.Instance.CreateResource(choice, delegate(int resid, object param)
        {
            choiceEffect = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(choice)) as GameObject;
            choiceEffect.name = "ProfessionSkill_Machine";
            BattleFuncion.InitializeTransform(choiceEffect.transform);

        }, null);
        // Preloaded with no callback. Both are instantiated later through GetResource.
        Singleton<ResourceManager>.Instance.CreateResource(redEffect, null);
        Singleton<ResourceManager>.Instance.CreateResource(daodanstr, null);
        level = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillEnValue(3);
        // A temporary Machine at the skill level, built only to read its Attack. playMachine
        // builds a fresh unit for the actual summon.
        MachineUnit = new Machine(Singleton<BattleLogic>.Instance.GetUniqueID(), 5010308);
        MachineUnit.Level = level;
        MachineUnit.initAttribute(null);
        damage = MachineUnit.Attack * 1;
        LuaFramework.LuaHelper.GetPanelManager().CreatePanel("ProfessionSkillCancle", null);

        Singleton<ProfessionSkillManager>.Instance.BShake = false;
    }
    void Update()
    {
        // choiceEffect is null until its load finishes, and again after playEnd destroys it, so
        // this guard also stops all work once the skill has ended.
        if (choiceEffect == null)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            if (State == 0 || State == 1)
            {
                int mask = 1 << LayerMask.NameToLayer("Terrain");
                Vector3 touchScreenPos = Input.GetTouch(0).position;
                if (Input.touchCount >= 2)
                {
                    touchScreenPos = Input.GetTouch(1).position;
                }
                // Ends aiming when the previous frame had two touches, this one has one, and the
                // touch moved over 3 pixels. For example, (200,50) to (200,55) gives a distance of
                // 5.
                if (lastTouchCount == 2 && Input.touchCount == 1 && Vector3.Distance(touchScreenPos, lastInputPosition) > 3)
                {
                    lastInputPosition = touchScreenPos;
                    showRedEffect();
                    return;
                }
                else
                {
                    lastInputPosition = touchScreenPos;
                    Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition); 
                }
                lastTouchCount = Input.touchCount;

                Ray ray = gameCamera.ScreenPointToRay(touchScreenPos);
                RaycastHit rayHit;

                // Terrain hits within 100 units take priority, and any other collider is the
                // fallback. With no hit, the marker and State stay as they are.
                if (Physics.Raycast(ray, out rayHit, 100, mask))
                {
                    hit = rayHit;
                    choiceEffect.transform.position = hit.point;
                    State = 1;
                }
                else if (Physics.Raycast(ray, out rayHit, 100))
                {
                    hit = rayHit;
                    choiceEffect.transform.position = hit.point;
                    State = 1;
                }
            }
        }
        else
        {
            // Lifting every finger only ends aiming if a ray has hit at least once.
            if (State == 1)
            {
                showRedEffect();
            }
        }

        // Trace: tick 1 drops a missile only, ticks 2 to 5 drop a missile and deal damage, and
        // tick 6 deals damage then calls playMachine. That setting of State to 10 stops further
        // ticks, giving five missiles and five damage rounds.
        if (State == 2)
        {
            tickTimer += Time.deltaTime;
            if (tickTimer > 0.3f)
            {
                // Subtracting instead of resetting keeps the leftover time, so a slow frame does
                // not push later ticks back.
                tickTimer -= 0.3f;
                index++;
                if (index < 6)
                {
                    GameObject daodanGO = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(daodanstr)) as GameObject;
                    // Each missile effect lands at the marker height, offset by a random
                    // GetRandom(-250,250)/100 in x and z, and is destroyed after 2 seconds.
                    daodanGO.transform.position = new Vector3(choiceEffect.transform.position.x + BattleFuncion.GetRandom(-250, 250) / 100f, choiceEffect.transform.position.y, choiceEffect.transform.position.z + BattleFuncion.GetRandom(-250, 250) / 100f);
                    GameObject.Destroy(daodanGO, 2);
                }
                if (index > 1)
                {
                    GlobalScripts.Instance.mGameCamera.ShakeCamera(0.2f, new Vector3(0.1f, 0.4f, 0.1f), false);
                    // Each damage round hits enemy-faction units within radius 4 of the marker for
                    // the fixed damage from Start.
                    List<Unit> fighterList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(choiceEffect.transform.position, 4, EFactionType.Faction_enemy);
                    for (int i = 0; i < fighterList.Count; i++)
                    {
                        fighterList[i].DecHP(damage, false, string.Empty, 0, null, false, EHeroHeadTextLevel.Machine);
                    }
                }
                if (index >= 6)
                {
                    playMachine();
                }
            }
        }
    }

    /// <summary>
    /// PlaySkillEnd is called before CheckSkillPlay is checked. If the check returns false, the
    /// skill ends through playEnd. If it passes, bombardment starts in State 2.
    /// </summary>
    private void showRedEffect()
    {
        Singleton<ProfessionSkillManager>.Instance.BShake = true;
        Singleton<ProfessionSkillManager>.Instance.PlaySkillEnd();
        if (!Singleton<ProfessionSkillManager>.Instance.CheckSkillPlay(lastInputPosition))
        {
            LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
            playEnd();
            State = 100;
            return;
        }
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDropDec, 3);
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
        State = 2;
        // The marker is only hidden, because its position still drives the missiles, the damage
        // rounds and the summon effect.
        choiceEffect.SetActive(false);
        GameObject redGO = GameObject.Instantiate(Singleton<ResourceManager>.Instance.GetResource(redEffect)) as GameObject;
        redGO.transform.position = choiceEffect.transform.position;

        GameObject.Destroy(redGO, 4);
        AudioTools.PlaySound("jxs_1a_soundpkg", 1, 1);
    }

    /// <summary>
    /// State 10 stops the bombardment ticks. After 1 second the timer loads a new Machine and,
    /// without waiting for that load, shakes the camera and stuns enemies within 3 of hit.point.
    /// </summary>
    private void playMachine()
    {
        State = 10;
        BattleFuncion.ShowEffect("st_031_zhaohuan_effectpkg", choiceEffect.transform.position, false, 5);
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_skill_success, 3);
        Singleton<TimerManager>.Instance.Schedule(1f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            MachineUnit = new Machine(Singleton<BattleLogic>.Instance.GetUniqueID(), 5010308);
            MachineUnit.LoadInstanceResrouces(delegate (System.Object LoadBack)
            {
                // If the battle ended before the load finished, the callback returns without
                // placing the unit.
                if (!Singleton<BattleLogic>.Instance.isInBattle)
                {
                    return;
                }
                MachineUnit.Instance();
                // The unit's height comes from the pathfinding grid at the hit point's x and z,
                // not from the raycast's y.
                Vector3 vec = new Vector3(hit.point.x, AstarPath.active.GetYValueByPosXZ(hit.point), hit.point.z);
                MachineUnit.Position = vec;
                MachineUnit.SetFactionType(EFactionType.Faction_hero);

                if (MachineUnit.GetFactionType() == EFactionType.Faction_hero)
                {
                    MachineUnit.SetBloodBarColor(EBloodBarType.Friend);
                }
                // In scenes with Type 8 and Sub_type 3, the summoned unit does not seek targets on
                // its own.
                if (Singleton<BattleLogic>.Instance.sceneConfig.Type == 8 && Singleton<BattleLogic>.Instance.sceneConfig.Sub_type == 3)
                {
                    MachineUnit.State_SeekTargetOff = true;
                }
                MachineUnit.isSummonUnit = true;
                MachineUnit.Level = level;
                MachineUnit.initAttribute(null);
                MachineUnit.SetAiState(true);
                MachineUnit.ChangeAIBehavior(EAIBehavior.Think);
                BattleFuncion.ShowEffect("st_001_zhaohuan_effectpkg", MachineUnit.VFootPoint, false, 2);
                Singleton<BattleLogic>.Instance.AddBattleUnit(MachineUnit);
                // The duration of the summoned unit's buff comes from GetProfessionSkillValue(3).
                Buff attackBuff = MachineUnit.buffManager.AddBuff(45002004, null);
                attackBuff.BuffTime = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillValue(3);
                playEnd(); 
            }, null);
            GlobalScripts.Instance.mGameCamera.ShakeCamera(0.5f, new Vector3(0.2f, 0.8f, 0.2f), false);
            List<Unit> fighterList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(hit.point, 3, EFactionType.Faction_enemy);
            for (int i = 0; i < fighterList.Count; i++)
            {
                fighterList[i].buffManager.AddBuff(45002003, null);
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_Machine_Dizzy, fighterList[i]);
            }

        }, true);
    }

    /// <summary>
    /// Also called directly from showRedEffect on cancel. It releases all three resources, destroys
    /// the marker, which stops Update at its guard, then notifies the manager and closes the cancel
    /// panel.
    /// </summary>
    public void playEnd()
    {
        State = 100;

        Singleton<ResourceManager>.Instance.ReleaseResource(choice);
        Singleton<ResourceManager>.Instance.ReleaseResource(redEffect);
        Singleton<ResourceManager>.Instance.ReleaseResource(daodanstr);
        GameObject.Destroy(choiceEffect);
        Singleton<ProfessionSkillManager>.Instance.PlayMachineSkillEnd(this);
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
        Singleton<ProfessionSkillManager>.Instance.PlaySkillEnd();
    }
}
