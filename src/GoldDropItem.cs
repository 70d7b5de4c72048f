/*
 * Animates one dropped gold or item pickup. SetData tweens it along a short curved arc to a nearby
 * ground point, after which Update spins it in place. Once it has waited 2 seconds, it flies
 * toward the controlled hero, and PopItem credits the reward, unregisters it from GoldDropManager
 * and destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class GoldDropItem : MonoBehaviour
{
    /// <summary>
    /// Chooses what PopItem credits: true passes gnum to AddDropItem as an item id, false passes it
    /// to AddGoldNum as an amount.
    /// </summary>
    public bool bItem = false;
    int gnum;
    Vector3 endPos;
    bool isMoveOver=false;
    int speed=15;
    float angle;
    float stayTime = 0;
    public void SetData(int num,Vector3 stratPos) 
    {
        gnum = num;
        // The direction comes from rotating the object's world position by a random yaw and is
        // then used as a local offset. endPos lies 2 local units away, with its height replaced by
        // the pathfinding ground height at that spot.
        Vector3 Direction = (Quaternion.Euler(new Vector3(0, Random.Range(-180, 180), 0)) * this.transform.position).normalized;
        endPos = transform.TransformPoint(Direction * 2);
        float height = AstarPath.active.GetYValueByPosXZ(endPos);

        endPos.y = height;

       Vector3 pos1 = transform.TransformPoint(Direction * 1);
       // The arc passes a point 1 local unit out and 1 unit higher, takes 0.8 s after a 0.1 s
       // delay, and calls MoveOver when done.
       gameObject.transform.DOPath(new Vector3[] { transform.position, new Vector3(pos1.x, pos1.y+1, pos1.z), endPos }, 0.8f, PathType.CatmullRom, PathMode.Ignore).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(MoveOver);

    }
    public void MoveOver() 
    {
        isMoveOver = true;
    }

    void Update() 
    {
        if (isMoveOver) 
        {
            angle += 8;
            transform.rotation = Quaternion.Euler(new Vector3(0, angle, 0));
            stayTime += Time.deltaTime;
            if (stayTime > 2)
            {
                transform.position = Vector3.MoveTowards(transform.position, Singleton<BattleLogic>.Instance.m_currentControlHero.VBodyPoint.position, speed * Time.deltaTime);
                if (Vector3.Distance(transform.position, Singleton<BattleLogic>.Instance.m_currentControlHero.VBodyPoint.position) < 0.5)
                {
                    PopItem();
                }
            }
        }
    
    }

    public void PopItem() 
    {
        if (bItem)
        {
            Singleton<GameToLuaInterface>.Instance.AddDropItem(gnum);
        }
        else
        {
            Singleton<GameToLuaInterface>.Instance.AddGoldNum(gnum);
        }
        Singleton<GoldDropManager>.Instance.RemoveDropItem(this);
        Object.Destroy(gameObject);
    }

    public void Pop() 
    {
        // Jumps to the landed state and raises speed to 20. stayTime is neither reset nor
        // advanced, so the 2-second wait in Update still applies.
        isMoveOver = true;
        speed = 20;
    
    }

}
