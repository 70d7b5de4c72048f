/*
 * Holds every Barrier made through AddBarrier and routes door-id requests to the first matching
 * entry. ClearAllBarrier removes all door objects and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

using TerrainEditor;


public class BarrierManager : Singleton<BarrierManager>
{
    /// <summary>
    /// Opening a door does not take it out of this list; entries leave only in ClearAllBarrier.
    /// </summary>
    List<Barrier> barrierList = new List<Barrier>();

    public void AddBarrier(TAffect_Door data)
    {
        Barrier door = new Barrier(data);
        barrierList.Add(door);
    }

    public void DestroyBarrier(int doorId)
    {
        for (int i = 0; i < barrierList.Count; i++)
        {
            // Door ids are not checked for uniqueness, so only the first match is acted on, and an
            // unknown id does nothing.
            if (barrierList[i].tdata.DoorId == doorId)
            {
                barrierList[i].Destroy();
                break;
            }
        }
    }
    public void DestroyQTEDoor(int doorId)
    {
        for (int i = 0; i < barrierList.Count; i++)
        {
            if (barrierList[i].tdata.DoorId == doorId)
            {
                barrierList[i].DestroyQTEDoor();
                break;
            }
        }
    }
    public void ClearAllBarrier()
    {
        for (int i = 0; i < barrierList.Count; i++)
        {
            barrierList[i].DestroyObj();
        }
        barrierList.Clear();
    }

}
