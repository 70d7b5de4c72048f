/*
 * Defines a wandering or patrolling NPC unit. The constructor resolves the hero and model config,
 * then picks right and left weapon names from the hero's Weapon_id pair; the NPC config looked up
 * by UID overrides each side when it names an item with a non-empty Str_value1. Instance builds
 * the scene objects the same way Monster does and sets the name and icon from the NPC config. It
 * then starts patrolling if SetPath supplied points, and random wandering if SetRandomRun was
 * called, so both must run before Instance. Movement then continues through StartMove callbacks
 * and TimerManager delays until isReleaseResource is set.
 */
using System.Collections.Generic;
using UnityEngine;
using TerrainEditor;
/// <summary>
///  文件: Unit_NPC.cs
///  简述: NPC单位类 继承Unit
///  日期: 2015.6.16
/// </summary>
/// 
public class NPC : Unit
{
    private int m_iHeroGroupID;        //英雄组ID 在英雄列表中的ID
    private int m_iHeroGroupPos;       //英雄组位置 英雄在队伍中的上阵位置
    private bool israndomRun;
    private List<PointInfo> pointList ;
    /// <summary>
    /// Starts at 0, so the first patrol target is index 1.
    /// </summary>
    private int pointIndex; //当前目标点的索引
    /// <summary>
    /// Adding direction to pointIndex moves along the list, and it flips at either end.
    /// </summary>
    private int direction = 1;//方向1为正向移动，-1为负向
    /// NPC的构造函数
    public NPC(long _UID, int iMonstetid) : base(_UID, EUnitType.Npc)
    {
        ResID = iMonstetid;

        //读取配置
        m_HeroConfig = Singleton<DataManager>.Instance.GetHeroData(ResID);
        if (null == m_HeroConfig)
        {
            Debug.LogError("NPCid错误表中没有  id=" + ResID);
        }

        m_modelRes = Singleton<DataManager>.Instance.GetModelBaseData(m_HeroConfig.Modelbase_id);
        if (null == m_modelRes)
        {
            Debug.LogError("NPC模型表错误  表ID=" + ResID + " 模型id=" + m_HeroConfig.Modelbase_id);

        }

        //获取脚本文件中的武器配置
        string sLeft = string.Empty;
        string sRight = string.Empty;
        ItemConfig item = Singleton<DataManager>.Instance.GetItemConfig(m_HeroConfig.Weapon_id[0]);
        if (null != item && !string.IsNullOrEmpty(item.Str_value1))
        {
            sRight = item.Str_value1;
        }
        item = Singleton<DataManager>.Instance.GetItemConfig(m_HeroConfig.Weapon_id[1]);
        if (null != item && !string.IsNullOrEmpty(item.Str_value1))
        {
            sLeft = item.Str_value1;
        }

        //获取NPC配置中的武器配置替换
        NpcConfig npc = Singleton<DataManager>.Instance.GetNpcConfig((int)UID);
        if (null != npc)
        {
            item = Singleton<DataManager>.Instance.GetItemConfig(npc.Rightweapon_id);            
            if (null != item && !string.IsNullOrEmpty(item.Str_value1))
            {
                sRight = item.Str_value1;
            }
            item = Singleton<DataManager>.Instance.GetItemConfig(npc.Leftweapon_id);
            if (null != item && !string.IsNullOrEmpty(item.Str_value1))
            {
                sLeft = item.Str_value1;
            }
        }
        // Each side stays empty when neither source provides a weapon name.
        Weapon_normal_left = sLeft;
        Weapon_normal_right = sRight;
    }

    public override void LoadInstanceResrouces(ResourceLoadFinish callback, object param)
    {
        // 添加基础资源
        m_szInstanceResList.Clear();
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);

        // 添加Model
        m_szInstanceResList.Add(m_modelRes.Model);

        // 添加Animation
        m_szInstanceResList.Add(m_modelRes.Animation);
        base.LoadInstanceResrouces(callback, param);
    }

    //实例化对象
    public override void Instance()
    {
        // get resources 
        UnityEngine.Object assetBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        UnityEngine.Object assetModel = Singleton<ResourceManager>.Instance.GetResource(m_modelRes.Model);

        if (null == assetBase || null == assetModel)
        {
            UnityEngine.Debug.LogError("Instance monstre failed! Asset is null!");
            return;
        }

        // make base object
        UnityEngine.GameObject objBase = UnityEngine.Object.Instantiate(assetBase) as UnityEngine.GameObject;
        UnityEngine.GameObject objHeroModel = UnityEngine.Object.Instantiate(assetModel) as UnityEngine.GameObject;

        if (null == objBase || null == objHeroModel)
        {
            UnityEngine.Debug.LogError("Instance monstre failed! HeroObj is null!");
            return;
        }
        RootTrans = objBase.transform;
        ModelTrans = objHeroModel.transform;

        // 将Model作为Base的子对象
        ModelTrans.parent = RootTrans;

        // 设置子对象层级
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);

        // read info and animation
        InitBindPointInfo();

        InitAnimation(m_modelRes.Animation, ANI_IDLE);
        InitAnimation(m_modelRes.Animation, ANI_Battle_OUT_Show);
        InitAnimation(m_modelRes.Animation, ANI_RUN);
        InitAnimation(m_modelRes.Animation, ANI_DIE);
        InitAnimation(m_modelRes.Animation, "atk1");
        InitAnimation(m_modelRes.Animation, "atk2");

        //实例化武器        
        base.Instance();

        // 设置NPC静止状态
        setLifeState(ELifeState.HeroShow);

        // The HeroShow state is set after base.Instance, and the blood bar stays hidden.
        VisibelBloodBar(false);
		
		if (m_HeroConfig.Weapon_type[0] != 0)
        {
            InstanceWeapon();
        }

        NpcConfig cfg = Singleton<DataManager>.Instance.GetNpcConfig((int)UID);
        // Only NPCs with a positive Func_id show a red name at size 25 and a head icon.
        if( null != cfg && cfg.Func_id > 0 )
        {
            SetName(cfg.Name);
            SetNameColor(new Color(1f, 0.13f, 0.13f));

            // 设置头上图标
            VisibleGuidIcon(true, cfg.Icon);
            VisibleName(true);
            SetNameSize(25);
        }
        else
        {
            VisibleName(false);
        }

        // Move speed comes straight from Att_value[10], converted with METRE_CHANGE, and is set
        // before any movement starts.
        BaseMoveSpeed = m_HeroConfig.Att_value[10] * GlobalVariable.METRE_CHANGE;
        //巡逻
        if ( null!= pointList)
        {
            // Patrol and random wandering are independent checks, so both can start when both were
            // configured.
            pratrolPathLogic();
        }
        if (israndomRun)
        {
            randomRun();
        }
    }

    //设置随机移动 NPC开始执行随机移动
    public void SetRandomRun()
    {
        israndomRun = true;
    }

    //设置NPC移动路径
    public override void SetPath(List<PointInfo> plist)
    {
        pointList = plist;
    }

    /// <summary>
    /// 巡逻逻辑
    /// </summary>
    private void pratrolPathLogic()
    {
        if (isReleaseResource)
        {
            return;
        }
        if (null != pointList)
        {
            // The index bounces between the ends and repeats each end once. With 3 points, the
            // targets run 1, 2, 2, 1, 0, 0, 1.
            pointIndex = pointIndex + direction;
            //当走到队列末尾或者队列开始，掉转方向
            if (pointIndex >= pointList.Count)
            {
                direction = -1;
                pointIndex = pointIndex + direction;
            }
            if(pointIndex < 0){
                direction = 1;
                pointIndex = pointIndex + direction;
            }
           
            // If StartMove refuses the move, the callback is called directly so the patrol loop
            // continues.
            if (!StartMove(pointList[pointIndex].Pos.GetVector3(), NPCStopmoveBack))
            {
                NPCStopmoveBack();
            }
            setLifeState(ELifeState.Move);
        }
    }

    private void NPCStopmoveBack()
    {
        if (isReleaseResource)
        {
            return;
        }
        setLifeState(ELifeState.Move);
        // Waits 0.2 s, disposes the timer, then moves on to the next point.
        Singleton<TimerManager>.Instance.Schedule(0.2f, (Timer timer) =>
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            pratrolPathLogic();
            return;
        }
        );
    }

    /// <summary>
    /// 随机移动逻辑
    /// </summary>
    private void randomRun()
    {
        if (isReleaseResource)
        {
            return;
        }

        //计算随机方向 
        Rotation = Quaternion.Euler(new Vector3(0, BattleFuncion.GetRandom(-180, 180), 0));
        //随机移动一个距离
        Vector3 posTarget = RootTrans.TransformPoint(Vector3.forward*4);
        // A refused move still schedules the next attempt through randomRunBack.
        if (!StartMove(posTarget , randomRunBack))
        {
            randomRunBack();
        }
    }

    //移动结束后等待再次随机移动
    private void randomRunBack()
    {
        if (isReleaseResource)
        {
            return ;
        }
        setLifeState(ELifeState.HeroShow);
        // Holds in HeroShow for 1 s, disposes the timer, then picks a new random direction.
        Singleton<TimerManager>.Instance.Schedule(1f, (Timer timer) =>
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            randomRun();
            return;
        }
        );
    }
}    
