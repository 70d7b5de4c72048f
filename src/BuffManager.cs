/*
 * Keeps the buffs on one unit, or on a map position when there is no unit, ticks them, and decides
 * whether a new buff is blocked, merged into an existing one, or added. AddBuff checks bUse and
 * the ID, the config, immunity buffs, the carrier's skill and boss state, then refreshes or resets
 * matching buffs before creating one. Removal either drops a buff from buffList or calls its
 * RemoveBuffLogic, depending on the overload. The effect helpers attach and detach named effects
 * on a carrier anchor chosen by EBufferPointType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BuffManager 
{
	Unit carrier;
	public List<Buff> buffList = new List<Buff>();
	
	/// <summary>
	/// When false, the position overload of AddBuff returns null, so no buff can be added through
	/// either overload.
	/// </summary>
	public bool bUse = true;
	
	public BuffManager(Unit unit)
	{
		carrier = unit;
	}
	
	public void Update(float time)
	{
		for(int i = 0; i < buffList.Count; i++)
		{
			buffList[i].Update(time);
		}
	}
	
	public Buff AddBuff(int buffID, Unit addunit = null)
	{
		if (buffID == 0)
		{
			return null;
		}
		return AddBuff(buffID, Vector3.zero, addunit);
	}
	
	//获得buffList中Buff_type是type的List<Buff>
	public List<Buff> GetBuffbyType(EBuffType type)
	{
		List<Buff> returnList = new List<Buff>();
		for(int i = 0; i < buffList.Count; i++)
		{
			if(buffList[i].BuffType == type)
				returnList.Add(buffList[i]);
		}
		return returnList;
	}

    public bool BHaveBuffByID(int id)
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            if (buffList[i].BuffID == id)
                return true;
        }
        return false;
    }
	
	public Buff AddBuff(int buffID, Vector3 position, Unit addunit = null)
	{
		if(!bUse)
			return null;
		if (buffID == 0)
		{
			return null;
		}
		BuffConfig buffConfig = DataManager.Instance.GetBuffData(buffID);
		
		if(buffConfig == null)
		{
			Debug.LogError("@@@  renvadex 添加buff失败  数据空  id=" + buffID);
			return null;
		}
		
		// An immunity buff with Value1 of 0 rejects every buff whose Buff_type is 2 to 10; any
		// other Value1 rejects only that exact type, e.g. Value1 5 blocks type 5 and nothing else.
		List<Buff> imute_list = GetBuffbyType(EBuffType.EBuffType_ImmuneBuff);
		
		for(int i = 0; i < imute_list.Count; i++)
		{
			Buff imuneBuff = imute_list[i];
			
			if (imuneBuff.buffConfig.Value1 == 0)
			{
				if (buffConfig.Buff_type >= 2 && buffConfig.Buff_type <= 10)
				{
					return null;
				}
			}
			
			if (imuneBuff.buffConfig.Value1 == buffConfig.Buff_type)
			{
				return null;
			}
		}
		
		//新加逻辑  2014-9-23  如果角色使用技能中，不允许上以下5个buff 
		EBuffType buff_type = (EBuffType)buffConfig.Buff_type;
		// The refresh and reset rules below run only for buffs on a unit, so position buffs are
		// always added as new entries.
		if (carrier != null)
		{
			if ( (carrier.currentSkill != null && !carrier.currentSkill.IsBreak) || carrier.IsImmuneAbnormal  || carrier.isBoss)
			{
				//如果正则使用技能 并且此技能不允许打断 不能给该角色加以下buff  或者免疫异常状态 或者是boss
				if (buff_type == EBuffType.EBuffType_Dizzy 
				    || buff_type == EBuffType.EBuffType_Frozen
				    || buff_type == EBuffType.EBuffType_Standstill 
				    || buff_type == EBuffType.EBuffType_Silent 
				    || buff_type == EBuffType.EBuffType_Charm)
				{
					return null;
				}
			}
			
			//刷新持续时间 然后如果刷新buff
            if (buff_type == EBuffType.EBuffType_Dizzy
				|| buff_type == EBuffType.EBuffType_Frozen
				|| buff_type == EBuffType.EBuffType_Standstill 
				|| buff_type == EBuffType.EBuffType_Silent 
				|| buff_type == EBuffType.EBuffType_Charm
                || buff_type == EBuffType.EBuffType_ChangeRed
                || buff_type == EBuffType.EBuffType_ModelScaleChange)
			{
				// These seven types refresh an existing buff of the same type only when its
				// remaining time is shorter than the new duration: BuffTime 3 with 2 elapsed
				// leaves 1, so a new duration of 2 resets it to 2 with 0 elapsed. With as long or
				// longer left, the loop falls through and a second buff may be added.
				for(int i = 0; i < buffList.Count; i++)
				{
					if (buffList[i].buffConfig.Buff_type == buffConfig.Buff_type)
					{
						if (buffList[i].BuffTime - buffList[i].currentBuffTime < buffConfig.Time * GlobalVariable.TIME_CHANGE)
						{
							buffList[i].BuffTime = buffConfig.Time * GlobalVariable.TIME_CHANGE;
							buffList[i].currentBuffTime = 0f;
							return buffList[i];
						}
					}
				}
			}
			
			// With nonzero Priority a buff with the same config Id is reset through ReInit and
			// returned instead of duplicated; Priority 0 lets the same ID stack.
			if (buffConfig.Priority != 0)
			{
				for(int i = 0; i < buffList.Count; i++)
				{
					//重置
					if(buffList[i].buffConfig.Id == buffConfig.Id)
					{
						buffList[i].ReInit();
						return buffList[i];
					}
				}
			} 
		}

		//创建buff
		Buff buff = new Buff(carrier, buffID);
		if (carrier == null)
		{
			buff.mapPosition = position;
		}
		buff.addUnit = addunit;
		int type = buff.buffConfig.Buffer_target_type;
	
		// Self and friendly target types take the adder's faction; the others take the opposite,
		// where an enemy adder gives hero and any other faction gives enemy. Without an adder
		// factionType is not set here.
		if ( addunit != null)
		{
			if(type == (int)EBufferTargetType.EBTT_Self || type == (int)EBufferTargetType.EBTT_SingleFriend ||  type == (int)EBufferTargetType.EBTT_FriendPos)
			{
				buff.factionType = addunit.GetFactionType();
			}
			else
			{
				if (addunit.GetFactionType() == EFactionType.Faction_enemy)
				{
					buff.factionType = EFactionType.Faction_hero;
				}
				else
					buff.factionType = EFactionType.Faction_enemy;
			}
		}
		
		buffList.Add(buff);
		return buff;
	}

	/// <summary>
	/// Only drops the buff from the list, without calling RemoveBuffLogic.
	/// </summary>
	public void RemoveBuff(Buff buff)
	{
		buffList.Remove(buff);
	}
	
	/// <summary>
	/// Calls RemoveBuffLogic on the first buff with this ID and does not remove it from buffList
	/// itself.
	/// </summary>
	public void RemoveBuff(int buffID)
	{
		for(int i = 0; i < buffList.Count; i++)
		{
			if(buffList[i].BuffID == buffID)
			{
				buffList[i].RemoveBuffLogic();
				return ;
			}
		}
	}
	
	public void RemoveCDBuff()
	{
		for(int i = 0; i < buffList.Count; i++)
		{
			// Buffs whose BuffTime is -1 are kept; i-- stops the element shifted into slot i from
			// being skipped.
			if(buffList[i].BuffTime != -1f)
			{
				buffList.RemoveAt(i);
				i--;
			}
		}
	}
	
	public void RemoveAllBuff()
	{
		for(int i = 0; i < buffList.Count; i++)
		{
			buffList[i].RemoveBuffLogic();
		}
		buffList.Clear();
	}
	
	public void AddBuffEffect(string name, EBufferPointType point)
	{
		if( string.IsNullOrEmpty(name) )
		{
			return;
		}
		Transform trans = GetEffectParent(point);
		if(trans != null)
		{	
			BattleFuncion.ShowEffect(name, trans, false, -1);
		}
	}
		
		
	public void RemoveBuffEffect(string name, EBufferPointType point)
	{
		if( string.IsNullOrEmpty(name) )
		{
			return;
		}
		Transform trans = GetEffectParent(point);
		if(trans != null)
		{	
			// Only the first child with a matching name is hidden and moved to the scene root, so
			// each AddBuffEffect call needs its own removal.
			for(int i = 0; i < trans.childCount; i++)
			{
				if(trans.GetChild(i).gameObject.name.Equals(name))
				{
					trans.GetChild(i).gameObject.SetActive(false);
					trans.GetChild(i).parent = null;
					break;
				}
			}
		}
	}
		
	public void RemoveAllEffect()
	{
	}
	
	/// <summary>
	/// Returns null without a carrier or for an unhandled point type, and both effect helpers then
	/// do nothing.
	/// </summary>
	private Transform GetEffectParent(EBufferPointType type)
	{
		Transform parent = null;
		if(carrier != null)
		{
			switch(type)
			{
				case EBufferPointType.EBPT_Body:
					parent = carrier.VBodyPoint;
					break;
				case EBufferPointType.EBPT_Foot:
					parent = carrier.VFootPoint;
					break;
				case EBufferPointType.EBPT_Head:
					parent = carrier.VHeadPoint;
					break;
				case EBufferPointType.EBPT_RightHand:
					parent = carrier.RightWeaponPoint;
					break;
				case EBufferPointType.EBRT_LeftHand:
					parent = carrier.LeftWeaponPoint;
					break;
				case EBufferPointType.EBPT_Head_Bone:
					parent = carrier.HeadPoint;
					break;
			}
		}
		return parent;
	}
}
