/*
 * Starts and stops the player's profession skills, each implemented as a component attached to the
 * camera's GunPosition object. PlaySkill records the profession and adds the matching component.
 * The matching End method removes it and, for every profession but Machine, tells BattleLogic the
 * skill ended; Fighter calls its End method itself. StopSkill uses the recorded profession to ask
 * a running thief, ninja or machine component to finish. It then clears the record, closes the
 * cancel panel and re-enables shaking.
 */
using UnityEngine;

public class ProfessionSkillManager : Singleton<ProfessionSkillManager>
{
    /// <summary>
    /// Looked up with GameObject.Find on every call; the object must exist whenever a skill method
    /// runs.
    /// </summary>
    string objRoot = "CameraRoot/MainCamera/GunPosition";
    
    //是否抖动屏幕
    public bool BShake = true;
    /// <summary>
    /// Last profession started by PlaySkill; StopSkill reads it and sets it back to EPro_None.
    /// </summary>
    EProfession proType;
    //-----------------战士-------------   
    public void PlayGunSkill()
    {
        GameObject obj = GameObject.Find(objRoot);
        // A second gun request while one is attached is ignored rather than restarted; the thief
        // skill behaves the same way.
        if (obj.GetComponent<ProfessionSkill_Gun>() != null)        
        {
            return;
        }
        obj.AddComponent<ProfessionSkill_Gun>();
    }

    public void PlayGunSkillEnd() 
    {       
        GameObject obj = GameObject.Find(objRoot);
        Object.Destroy(obj.GetComponent<ProfessionSkill_Gun>());
        PlaySkillEnd();
    }

//---------------盗贼--------------------
    public void PlayThiefSkil() 
    {
        GameObject obj = GameObject.Find(objRoot);
        if (obj.GetComponent<ProfessionSkill_Thief>() != null)
        {
            return;        
        }
        obj.AddComponent<ProfessionSkill_Thief>();
    }

    public void PlayThiefSkilEnd() 
    {
        GameObject obj = GameObject.Find(objRoot);
        Object.Destroy(obj.GetComponent<ProfessionSkill_Thief>());
        PlaySkillEnd();
    }


    /// <summary>
    /// 肌肉
    /// </summary>
    public void PlayFighterSkil()
    {
        GameObject obj = GameObject.Find(objRoot);
        if (obj.GetComponent<ProfessionSkill_Fighter>() != null)
        {
           // Unlike gun and thief, a running fighter or ninja skill is replaced. Destroy is
           // deferred to the end of the frame, so the old and new components coexist briefly and
           // the new one starts fresh.
           Object.Destroy(obj.GetComponent<ProfessionSkill_Fighter>());
        }
        obj.AddComponent<ProfessionSkill_Fighter>();
    }

    public void PlayFighterSkilEnd()
    {
        GameObject obj = GameObject.Find(objRoot);
        Object.Destroy(obj.GetComponent<ProfessionSkill_Fighter>());
        PlaySkillEnd();
    }

    /// <summary>
    /// 忍者
    /// </summary>
    public void PlayNinJaSkill() 
    {
        GameObject obj = GameObject.Find(objRoot);
        if (obj.GetComponent<ProfessionSkill_Ninja>() != null)
        {
            ProfessionSkill_Ninja ninjia = obj.GetComponent<ProfessionSkill_Ninja>();
            Object.Destroy(ninjia);
        }
        obj.AddComponent<ProfessionSkill_Ninja>();
    }

    public void PlayNinJaSkillEnd() 
    {
        GameObject obj = GameObject.Find(objRoot);
        Object.Destroy(obj.GetComponent<ProfessionSkill_Ninja>());
        PlaySkillEnd();
    }

    /// <summary>
    /// 机械
    /// </summary>
    public void PlayMachineSkill()
    {
        GameObject obj = GameObject.Find(objRoot);
        // There is no presence check, so repeated calls add several machine components.
        // PlayMachineSkillEnd destroys only the instance it is given and does not call
        // PlaySkillEnd.
        obj.AddComponent<ProfessionSkill_Machine>();
    }

    public void PlayMachineSkillEnd(ProfessionSkill_Machine machine)
    {
        Object.Destroy(machine);
    }
//--------------------------------------

    public void PlaySkill(EProfession type) 
    {
        proType = type;
        switch (type) 
        {
            case EProfession.EPro_Gunner:
                PlayGunSkill();
                break;
            case EProfession.EPro_Thief:
                PlayThiefSkil();
                break;
            case EProfession.EPro_Muscle:
                PlayFighterSkil();
                break;
            case EProfession.EPro_Ninja:
                PlayNinJaSkill();
                break;
            case EProfession.EPro_Machine:
                 PlayMachineSkill();
                break;
        }
    }

    /// <summary>
    /// 终止技能
    /// </summary>
    public void StopSkill()
    {
        GameObject obj = GameObject.Find(objRoot);
        // Gunner and Muscle have nothing to cancel here; the other three get playEnd on their
        // component if one is attached.
        switch (proType)
        {
            case EProfession.EPro_Gunner:
                break;
            case EProfession.EPro_Thief:
                if (obj.GetComponent<ProfessionSkill_Thief>() != null)
                {
                    ProfessionSkill_Thief thief = obj.GetComponent<ProfessionSkill_Thief>();
                    thief.playEnd();
                }
                break;
            case EProfession.EPro_Muscle:
                break;
            case EProfession.EPro_Ninja:
                if (obj.GetComponent<ProfessionSkill_Ninja>() != null)
                {
                    ProfessionSkill_Ninja ninjia = obj.GetComponent<ProfessionSkill_Ninja>();
                    ninjia.playEnd();
                }
                break;
            case EProfession.EPro_Machine:
                if (obj.GetComponent<ProfessionSkill_Machine>() != null)
                {
                    ProfessionSkill_Machine machine = obj.GetComponent<ProfessionSkill_Machine>();
                    machine.playEnd();
                }
                break;
        }
        proType = EProfession.EPro_None;
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("ProfessionSkillCancle");
        BShake = true;
    }

    public void PlaySkillEnd()
    {
        Singleton<BattleLogic>.Instance.PlayFactionSKillEnd();
    }

    public bool CheckSkillPlay(Vector3 pos) 
    {
        // With no cancel widget, every position is allowed; otherwise the widget decides and
        // returns false when pos is over it.
        if (ProfessionSkill_Cancle.skillCancle != null) 
        {           
            return ProfessionSkill_Cancle.skillCancle.CheckPos(pos);           
        }
        return true;
    }


}
