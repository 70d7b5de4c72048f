/*
 * Creates one scene door from level data and later opens or removes it. The constructor requests
 * the resource. Its load callback instantiates and places the door, sets its layer, fits a box
 * collider and schedules a pathfinding rescan. Destroy and DestroyQTEDoor keep the object, play an
 * animation and remove the collider, while DestroyObj removes the whole object. Each change to the
 * collider goes through AstarScan, which rebuilds the A* graph after a 0.5 second delay.
 */
using System;
using UnityEngine;
using AnimationEditor;
using TerrainEditor;

/// <summary>
/// One door built from TAffect_Door data. doorObj stays null until the resource loads, and until then
/// the open and remove calls do nothing.
/// </summary>
public class Barrier
{
    public TAffect_Door tdata;
    private GameObject doorObj;
    static TimerTickCallback tickCallback;
    public Barrier(TAffect_Door data)
    {
        tdata = data;
        ResourceManager.Instance.CreateResource(data.SResName, (
                int resId, object param) =>
            {
                // If the loaded resource is not a GameObject, nothing is created and doorObj stays
                // null.
                GameObject res = ResourceManager.Instance.GetResource(data.SResName) as GameObject;
                if (res != null)
                {
                    doorObj = GameObject.Instantiate(res) as GameObject;
                    doorObj.transform.position = data.Pos.GetVector3();
                    // Rot holds Euler angles in degrees.
                    doorObj.transform.rotation = Quaternion.Euler(data.Rot.GetVector3());
                    doorObj.transform.localScale = data.Scale.GetVector3();
                    // For example, DoorId 3 with SResName "gate" gives the name "Barrier_3_gate".
                    doorObj.name = "Barrier_" + tdata.DoorId + "_" + data.SResName;


                    Animation ani = doorObj.GetComponent<Animation>();

                    if (ani != null && ani.GetClip("close") != null)
                    {

                    }

                    GlobalFunction.SetLayerRecurrence(doorObj, 1);
                    // An existing collider on the prefab is reused, but its size and center are
                    // always overwritten from the door data.
                    BoxCollider boxCollider = doorObj.GetComponent<BoxCollider>();
                    if (boxCollider == null)
                    {
                        boxCollider = doorObj.AddComponent<BoxCollider>();
                    }
                    boxCollider.size = tdata.ScaleBox.GetVector3();
                    boxCollider.center = tdata.PosBox.GetVector3();
                    // Runs after the collider is sized, so the rescan builds the graph with the
                    // door blocking.
                    AstarScan();
                }
            }, null);
    }
    public void DestroyQTEDoor()
    {
        if (doorObj == null)
        {
            return;
        }
        Animation ani = doorObj.GetComponent<Animation>();
        if (ani != null)
        {
            // The clip is played without checking that it exists, and the door object stays in the
            // scene.
            ani.Play("Take 001");
        }
        BoxCollider boxCollider = doorObj.GetComponent<BoxCollider>();
        // Component destruction is deferred to the end of the frame, which is well before the
        // delayed rescan reads the scene.
        UnityEngine.Object.Destroy(boxCollider);
        AstarScan();
    }
    public void Destroy()
    {
        if (doorObj == null)
        {
            return;
        }
        Animation ani = doorObj.GetComponent<Animation>();
        if (ani != null)
        {
            // Prefers "open" and falls back to "Take 001"; with neither clip, no animation plays
            // but the collider is still removed.
            if (ani.GetClip("open") != null)
            {
                ani.Play("open");
            }
            else if (ani.GetClip("Take 001") != null)
            {
                ani.Play("Take 001");
            }
            BoxCollider boxCollider = doorObj.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                // Disabling takes effect at once, whereas the Destroy below waits until the end of
                // the frame.
                boxCollider.enabled = false;        
            }
            UnityEngine.Object.Destroy(boxCollider);
        }
        else
        {
            // A door with no Animation component is removed entirely instead.
            DestroyObj();
        }


        AstarScan();
    }
    public void DestroyObj()
    {
        if (doorObj != null)
        {
            // Hidden at once, because Destroy only removes the object at the end of the frame.
            doorObj.SetActive(false);
            UnityEngine.Object.Destroy(doorObj);
        }
        // The name is recorded even when doorObj was never created.
        Singleton<BattleLogic>.Instance.battleResourceName.Add(tdata.SResName);
    }
    public void AstarScan()
    {
        // Each call schedules its own timer, so two door changes close together cause two scans.
        Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer timer) =>
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);// 取消定时器
            AstarPath.active.Scan();
            // Runs after Scan so that it works on the freshly built graph.
            AstarPath.active.ReSetMapNode();
        }, true);
    }
}
