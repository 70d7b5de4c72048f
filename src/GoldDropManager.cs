/*
 * Spawns gold and experience-item drops and tracks the live ones. Both create methods ask
 * ResourceManager for a prefab; in the callback they instantiate it at pos, attach a GoldDropItem
 * and register it. Each item unregisters itself through RemoveDropItem when collected. ClearAll
 * destroys the remaining items, and PopAll sends them all toward the hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldDropManager : Singleton<GoldDropManager>
{
    List<GoldDropItem> dropItemList = new List<GoldDropItem>();
    public static float DropDistance = 1.5f;
    public void CreateDropItem(int num, Vector3 pos)
    {
        if (num <= 0)
        {
            return;
        }
        string dropGold = "st058_gold_effectpkg";

        // The item enters dropItemList only when this callback runs, so ClearAll or PopAll called
        // before then will not see it. Amounts of zero or less never reach here.
        Singleton<ResourceManager>.Instance.CreateResource(dropGold, (int id, object param) =>
        {
            GameObject go = Singleton<ResourceManager>.Instance.GetResource(dropGold) as GameObject;
            GameObject item = GameObject.Instantiate(go);
            item.transform.position = pos;
            GoldDropItem dropItem = item.AddComponent<GoldDropItem>();
            dropItem.SetData(num,pos);
            dropItemList.Add(dropItem);
        });
    }

    public void CreateDropItemExp(int itemid, Vector3 pos)
    {
        if (itemid <= 0)
        {
            return;
        }
        string dropres = string.Empty;
        // Only these four ids have a prefab; any other positive id logs an error and spawns
        // nothing. The id itself goes to SetData and is later credited as an item.
        if (itemid == 931101)
        {
            dropres = "st062_jinyan1_effectpkg";
        }
        else if (itemid == 931102)
        {
            dropres= "st063_jinyan1_effectpkg";
        }
        else if (itemid == 931103)
        {
            dropres = "st064_jinyan1_effectpkg";
        }
        else if (itemid == 931104)
        {
            dropres = "st061_jinyan1_effectpkg";
        }
        else 
        {
            Debug.LogError("CreateDropItemExp  id error== "+itemid);
            return;
        }

        Singleton<ResourceManager>.Instance.CreateResource(dropres, (int id, object param) =>
        {
            GameObject go = Singleton<ResourceManager>.Instance.GetResource(dropres) as GameObject;
            
            GameObject item = GameObject.Instantiate(go);
            item.transform.position = pos;
            GoldDropItem dropItem = item.AddComponent<GoldDropItem>();
            dropItem.bItem = true;
            dropItem.SetData(itemid, pos);
            dropItemList.Add(dropItem);
        });
    }

    /// <summary>
    /// Time of the last pickup effect. RemoveDropItem shows at most one effect per half second, so
    /// pickups at 3.0 s and 3.2 s play it only for the first.
    /// </summary>
    float removetime;
    public void RemoveDropItem(GoldDropItem item) 
    {
        if (dropItemList.Contains(item))
        {
            dropItemList.Remove(item);
        }
       
		if (Time.time - removetime > 0.5f) 
		{
			removetime = Time.time;
			BattleFuncion.ShowEffect("st058_gold2_effectpkg", Singleton<BattleLogic>.Instance.m_currentControlHero.VBodyPoint.position, true, 2f);
		}
    }

    public void ClearAll()
    {
        for (int i = 0; i < dropItemList.Count; i++) 
        {
            // Destroy is deferred, so the list is not altered while looping. These items never
            // reach PopItem and so never call RemoveDropItem, hence the explicit Clear.
            UnityEngine.Object.Destroy(dropItemList[i].gameObject);
        }
        dropItemList.Clear();
    }

    public void PopAll()
    {
        for (int i = 0; i < dropItemList.Count;i++ )
        {
            dropItemList[i].Pop();
        }
    }

}
