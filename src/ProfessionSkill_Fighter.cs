/*
 * Runs the Muscle profession skill within a single frame. Start announces it through two events.
 * The first Update collects every living hero-faction unit that is not a bomb, shows effects on
 * each and gives each three buffs lasting 10. It then ends the skill through
 * ProfessionSkillManager, which destroys this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfessionSkill_Fighter : MonoBehaviour 
{
    Camera gameCamera;
    /// <summary>
    /// 0 means not yet played, 2 while playing and 100 after playEnd; only 0 triggers playFighter,
    /// so the skill runs once.
    /// </summary>
    int State;
    List<Unit> fighterList = new List<Unit>();
	void Start () 
    {
        gameCamera = GlobalScripts.Instance.mGameCamera.GetComponent<Camera>();
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDropDec,(object)5);
        State = 0;
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_profession_skill_success, (object)8);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (State == 0)
        {
            playFighter();
        }
	}

    void playFighter() 
    {
        State = 2;

        GlobalScripts.Instance.mGameCamera.ShakeCamera(0.5f, new Vector3(0.2f, 0.8f, 0.2f), false);
        for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
        {
            if (Singleton<BattleLogic>.Instance.battleUnitList[i].GetFactionType() == EFactionType.Faction_hero && !Singleton<BattleLogic>.Instance.battleUnitList[i].isDeath() && Singleton<BattleLogic>.Instance.battleUnitList[i].UnitType != EUnitType.Bomb)
            {
                fighterList.Add(Singleton<BattleLogic>.Instance.battleUnitList[i]);
            }
        }

        AudioTools.PlaySound("ssxs_1a_soundpkg", 1f, 1f);
        for (int i = 0; i < fighterList.Count; i++)
        {
            BattleFuncion.ShowEffect("st_005_toubu_effectpkg", fighterList[i].VHeadPoint, true, 3.0f);
            BattleFuncion.ShowEffect("st_005_zishen_effectpkg", fighterList[i].VFootPoint, false, 3.0f);
        }

         int time = 10;
         BuffConfig cc = Singleton<DataManager>.Instance.GetBuffData(45002010);
         // The values for buff 45002010 are written into its config before any unit receives it.
         // The buffs added below therefore use the current values for profession index 5, with the
         // percentage multiplied by 100.
         cc.Attribute_pct[0] = Singleton<GameToLuaInterface>.Instance.GetProfessionSkillEnValue(5)* 100;
         cc.Attribute[1] =Singleton<GameToLuaInterface>.Instance.GetProfessionSkillValue(5);
        for (int i = 0; i < fighterList.Count; i++) 
        {
            Buff buff = fighterList[i].buffManager.AddBuff(45002001);
            buff.BuffTime = time;
            buff = fighterList[i].buffManager.AddBuff(45002010);
             buff.BuffTime = time;
             buff = fighterList[i].buffManager.AddBuff(45002011);
             buff.BuffTime = time;
        }
            playEnd();
    }

    void playEnd() 
    {
        State = 100;
        ProfessionSkillManager.Instance.PlayFighterSkilEnd();
    }
}
