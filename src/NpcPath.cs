/*
 * Moves a monster along a list of terrain points handed in through SetPath, using pointIndex and
 * direction as the shared route state. On each updateThink call, dead units switch to Die and
 * frozen, standstill, dizzy or charmed units switch to Abnormal. Otherwise the unit picks its next
 * point and moves. The NpcPath type walks the list once, waiting at gated points. The patrol type
 * walks back and forth, scans a sector in UpdateAIMove and, once isFindEnemy is set, hands control
 * to the base monster AI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

public class NpcPath : Monster
{
    private List<TerrainEditor.PointInfo> pointList;
    /// <summary>
    /// Index of the point currently being walked to; normal paths only increase it, while the
    /// patrol route steps it by direction.
    /// </summary>
    int pointIndex;
    /// <summary>
    /// Call counter for UpdateAIMove, used only to throttle the sector scan.
    /// </summary>
    int index;
    /// <summary>
    /// Sector width in degrees and, below, its radius, both passed to GetFactionUnitInInSector when
    /// looking for heroes.
    /// </summary>
    public int angle=60;
    float distance=4;
    int direction=1; //方向1往前走.-1往后走    (巡逻怪使用)
    public NpcPath( long _UID,int iMonstetid) : base( _UID,iMonstetid)
    {
        pointIndex=0;
        Idle_timemax = 1;
        UnitType = EUnitType.NpcPath;
    }
    public override void Instance()
    {
        base.Instance();
        if(UnitType==EUnitType.patrolMonster)
            buffManager.AddBuffEffect("st_037_xunluo1_effectpkg", EBufferPointType.EBPT_Foot);
        if(UnitType==EUnitType.NpcPath)
        {
            VisibleName(true);
            SetName(m_HeroConfig.Name);
            if(pointList==null) //不会崩溃  如果为null  走react行为
            {
                SetAiState( false);
            }   
        }
    }
    public override void SetPath(List<TerrainEditor.PointInfo> plist)
    {
        pointList=plist;
    }
    protected override void UpdateAIMove() //巡逻怪
    {
        if (UnitType == EUnitType.patrolMonster &&  isFindEnemy==false)  //巡逻怪
        {
            ++index;
            // The counter is bumped before the test, so calls 3, 6, 9 and so on scan while the
            // others skip.
            if(index%3==0) //每3帧执行一次.
            {
                Vector3 dir = RootTrans.forward;
                List<Unit> unitList = Singleton<BattleLogic>.Instance.GetFactionUnitInInSector(EFactionType.Faction_hero, Position, dir, angle, distance);
                if (unitList.Count > 0)
                {
                    // Setting isFindEnemy stops the patrol route and lets updateThink fall through
                    // to the base combat AI from now on.
                    isFindEnemy = true;
                    buffManager.RemoveBuffEffect("st_037_xunluo1_effectpkg", EBufferPointType.EBPT_Foot);
                    StopMove();
                    ChangeAIBehavior(EAIBehavior.Think);

                    Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_patrol_find_monster, null);
                    return;
                }   
            }
            // At 301 the counter wraps to 0, which keeps the scan on every third call afterwards.
            if(index>300) //用于复位. 怪刚开始目标怪  要有个复位错作.
                index=0;
        }
    }
    void normalPathLogic() //真正管运动
    {
        if (UnitType != EUnitType.NpcPath) //管NpcPath_zenghuo
        	return;

        if(pointList!=null)
        {
            if(pointIndex>=pointList.Count)
            {
                ChangeAIBehavior( EAIBehavior.Null);
                Debug.LogError(" NpcPath updateThink   ");
                return;
            }
            // Arrival is within 0.5 units, and only one point is advanced per call.
            if(Vector3.Distance(Position,pointList[pointIndex].Pos.GetVector3())<0.5f)
            {
                pointIndex++;
                // Passing the last point ends the walk; in a move-monster scene a non-hero unit
                // reaching the end makes the battle fail.
                if(pointIndex>=pointList.Count)
                {
                    ChangeAIBehavior(EAIBehavior.Null);
                    if(GetFactionType()==EFactionType.Faction_hero)
                    {
                    }
                    else if(Singleton<BattleLogic>.Instance.sceneSubType == ESceneSubTypeWorld.ESceneST_MoveMonster)
                    {
                        Singleton<BattleLogic>.Instance.ChangeFail(); //epc boss 移动关 失败
                    }
                    return;
                }
            }
            // A gated point holds the unit in Idle while any live unit with RoundIndex above 0
            // satisfies RoundIndex+1 <= MonsterGroupID. For gate 3, a unit in round 2 blocks (3 <=
            // 3) and one in round 3 does not (4 > 3).
            if(pointList[pointIndex].MonsterGroupID>=1) //寻敌停止.
            {
                for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; ++i)
                {
                    Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[i];
                    if (!unit.isDeath() && unit.RoundIndex > 0)
                    {
                        if(unit.RoundIndex+1<=pointList[pointIndex].MonsterGroupID)
                        {
                            ChangeAIBehavior(EAIBehavior.Idle);
                            return ;
                        }
                    }
                }   
            }
            ChangeAIBehavior( EAIBehavior.Move);
               
            AIMoveTo(pointList[pointIndex].Pos.GetVector3());
        }
    }
    void pratrolPathLogic() //巡逻怪如何走到每个点
    {
        if(pointList!=null)
        {
            // Reaching the end turns the route around onto the same end point, which is already
            // within reach, so the next call steps inward. With three points the targets run
            // 0,1,2,2,1,0,0,1.
            if(Vector3.Distance(Position,pointList[pointIndex].Pos.GetVector3())<0.5f)
            {
                pointIndex+=direction;
                if(pointIndex>=pointList.Count)//正常达到最大值.
                {
                    direction=-1;
                    pointIndex+=direction;
                }
                if(pointIndex<0)
                {
                    direction=1;
                    pointIndex+=direction;
                }
            }
            ChangeAIBehavior( EAIBehavior.Move);
               
            AIMoveTo(pointList[pointIndex].Pos.GetVector3());
        }
    }
    public override void updateThink(float fCurrtime) //正常NPC走路用
    {
        // Death is checked before crowd control, so a dead unit never reports Abnormal.
        if (HP <= 0) //被救出去了
        {
            ChangeAIBehavior(EAIBehavior.Die);
            if (GetFactionType() == EFactionType.Faction_hero)//走到终点了
            {
                Singleton<BattleLogic>.Instance.ChangeFail();
            }
            return;
        }
        if (State_Frozen || State_Standstill || State_Dizzy || State_Charm)
        {
            ChangeAIBehavior(EAIBehavior.Abnormal);  //异常转状态
            return;
        }
        // normalPathLogic returns at once for any type other than NpcPath, so only one of the two
        // route methods does work for a given unit.
        normalPathLogic();
        if(UnitType == EUnitType.patrolMonster && isFindEnemy==false)
            pratrolPathLogic(); //巡逻怪找敌之前走的是巡逻路线
        //战斗行为
        if (isFindEnemy == true)
            base.updateThink(fCurrtime);
    }
}
