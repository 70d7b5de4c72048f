/*
 * Holds the live BattleTrigger objects of the current map and routes work to them. InitTrigger
 * builds the list from terrain data, Update ticks each trigger, and the other methods activate,
 * flag or remove triggers by ID or by a kill condition. Lookups by ID act on the first match only,
 * while kill conditions activate every matching trigger.
 */
using System.Collections.Generic;

public class TriggerManger : Singleton<TriggerManger>
{
	public List<BattleTrigger> TriggerList = new List<BattleTrigger>();

	public TriggerManger ()
	{

	}
	//初始化
	public void InitTrigger(TerrainEditor.TerrainEditorData terrainData)
	{
		TriggerList.Clear();
		// Each data entry yields one BattleTrigger unless a QTE filter below skips it; skipped
		// triggers cannot be found later by ID.
		for (int i = 0 ; i < terrainData.TriggerDataList.Count; i++)
		{
			TerrainEditor.TerrainTriggerData triggerdata = terrainData.TriggerDataList[i];
            // QTE triggers need a team member with the configured Profession, and QTE event
            // triggers need a member with profession 1.
            if (triggerdata.BQTE && !Singleton<BattleLogic>.Instance.MyTeamIsHaveProfession((int)triggerdata.Profession))
            {
                continue;
            }
            if (triggerdata.EventType == TerrainEditor.ETriggerAffectType.QTE && !Singleton<BattleLogic>.Instance.MyTeamIsHaveProfession(1))
            {
                continue;
            }

			TriggerList.Add(new BattleTrigger( triggerdata ) );
		}
	}
    /// <summary>
    /// 根据id获取数据
    /// </summary>
   public  TerrainEditor.TerrainTriggerData GetTriggerData(int id)
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            if (TriggerList[i].triggerData.TriggerId == id )
            {
                return TriggerList[i].triggerData;
            }
        }
        // Returns null when no trigger with this id is in the list, including triggers already
        // destroyed or skipped at init.
        return null;
    }
	//主循环
	public void Update()
	{
		for (int i = 0 ; i < TriggerList.Count; i++)
		{
            TriggerList[i].Update();
		}
	}

	//激活陷阱
	public void SetTriggerActive(int ID)
	{
		for (int i = 0 ; i < TriggerList.Count; i++)
		{
			if(TriggerList[i].ID == ID)
			{
                // TriggerActive runs again even on an already active trigger, so its visual
                // creation and immediate firing repeat.
                TriggerList[i].TriggerActive();
				break;
			}
		}
	}

    //设置角色是否在陷阱区域内
    public void SetTriggerTriggerInState(int id, bool state)
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            if (TriggerList[i].ID == id)
            {
                // Only the flag changes and no TriggerIn or TriggerOut runs, so the next Update
                // compares the distance against this state.
                TriggerList[i].isTriggerIn = state;
                break;
            }
        }
    }

    //击杀一组怪同时激活陷阱
    public void TriggerKillLastGroupMonsterGroup(int index)
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            // Matches the IMonsterID of the kill-group condition against index; triggers whose
            // condition has no data are skipped.
            if (TriggerList[i].triggerData.ActiveCondition == TerrainEditor.ETriggerActiveConditionType.KillGroupMonster 
                && TriggerList[i].triggerData.AKillGroupMonsterData != null 
                && TriggerList[i].triggerData.AKillGroupMonsterData.IMonsterID == index)
            {
                TriggerList[i].TriggerActive();
            }
        }
    }
    //杀死uid对应怪物同时激活陷阱
    public void TriggerKillUIDMonster(int UID)
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            if (TriggerList[i].triggerData.ActiveCondition == TerrainEditor.ETriggerActiveConditionType.KillMonster 
                && TriggerList[i].triggerData.AKillMonsterData != null 
                && TriggerList[i].triggerData.AKillMonsterData.IMonsterID == UID)
            {
                TriggerList[i].TriggerActive();
            }
        }
    }
	//摧毁陷阱
    public void DestroyTrigger(int ID)
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            if (TriggerList[i].ID == ID)
            {
                // Destroy runs before removal so the activation visual is released.
                TriggerList[i].Destroy();
                TriggerList.RemoveAt(i);
                break;
            }
        }
    }

    public void DestroyAll()
    {
        for (int i = 0; i < TriggerList.Count; i++)
        {
            TriggerList[i].Destroy();
        }
        TriggerList.Clear();
    }
} 
