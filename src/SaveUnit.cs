/*
 * When HP reaches zero, frees the unit named by saveUnitUID: it turns that unit into a
 * hero-faction follower of the controlled hero, then switches itself to Die; while alive it does
 * nothing, since base.updateThink is never called.
 */
using UnityEngine;
using System.Security.Cryptography;

public class SaveUnit : Monster
{
    public SaveUnit( long _UID,int iMonstetid) : base( _UID,iMonstetid)
    {
        UnitType = EUnitType.SaveUnit;
    }
    public override void updateThink(float fCurrtime)
    {
        if (HP <= 0) //被救出去了
        {
            // The freed unit gets its blood bar shown in friend colour, target seeking turned back
            // on and its AI set to Think.
            Unit tempTarget = Singleton<BattleLogic>.Instance.GetBattleUnit(saveUnitUID);
            {
                tempTarget.bNeedSave = false;
                tempTarget.VisibelBloodBar(true);
                tempTarget.SetFactionType(EFactionType.Faction_hero);
                tempTarget.SetAiState( true);
                tempTarget.ChangeAIBehavior(EAIBehavior.Think);
                tempTarget.followTarget = Singleton<BattleLogic>.Instance.m_currentControlHero;
                tempTarget.SetBloodBarColor(EBloodBarType.Friend);
                tempTarget.State_SeekTargetOff = false;
                // Heroes with a UID above 999 are shown in the hero head UI; any other freed unit
                // gets a seek distance of 200 instead.
                if (tempTarget.UID > 999 && tempTarget is Hero)
                {
                    Singleton<GameToLuaInterface>.Instance.ShowHeroHead((int)tempTarget.UID);//显示被救出去队友头像
                    Singleton<GameToLuaInterface>.Instance.SetHeroState((int)tempTarget.UID, 0);
                }
                else 
                {
                    tempTarget.ChangeAIBehavior( EAIBehavior.Think);
                    tempTarget.SeekEnemyDistance = 200;
                }
                // The event carries the freed unit as its parameter.
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_saveunit, tempTarget);
            }
            ChangeAIBehavior(EAIBehavior.Die);
        }
    }
}
