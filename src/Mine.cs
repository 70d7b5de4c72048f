/*
 * Builds a resource-node unit from a named model. The constructor stores the model name.
 * LoadInstanceResrouces then queues the common base and that model before handing over to Unit's
 * loader. Instance must run after loading has finished: it fetches both assets by the same keys,
 * instantiates them and parents the model under the base, and it logs and returns early if any
 * asset or object is missing. Unlike Monster, it sets up no animations or skills, shows the name
 * but not the blood bar, and fixes the seek distance at 10.
 */
using UnityEngine;
using System;
using TerrainEditor;
/// <summary>
///  文件: Unit_Mine.cs
///  简述: 矿单位。
///  日期: 2014.3.27
/// </summary>
/// 

public class Mine : Unit
{
    public int MineID;          // 矿ID
    public int MineType = 1;    // 矿类型
  
    public Mine(long _UID , string model) : base( _UID, EUnitType.Mine)
    {
        m_model = model;
    }

    public override void LoadInstanceResrouces(ResourceLoadFinish callback, object param)
    {
        // 添加基础资源
        m_szInstanceResList.Clear();
        // The list is cleared first so that repeated loads do not stack duplicate entries. The
        // base is queued before the model.
        m_szInstanceResList.Add(GlobalVariable.UNIT_COMMON_BASE);

        // 添加Model
        m_szInstanceResList.Add(m_model);

        base.LoadInstanceResrouces(callback, param);
    }

    //实例化对象
    public override void Instance()
    {
        // get resources 
        UnityEngine.Object assetBase = Singleton<ResourceManager>.Instance.GetResource(GlobalVariable.UNIT_COMMON_BASE);
        UnityEngine.Object assetModel = Singleton<ResourceManager>.Instance.GetResource(m_model);

        if (null == assetBase || null == assetModel)
        {
            UnityEngine.Debug.LogError("Instance box failed! Asset is null!");
            return;
        }

        // make base object
        UnityEngine.GameObject objBase = UnityEngine.Object.Instantiate(assetBase) as UnityEngine.GameObject;
        UnityEngine.GameObject objHeroModel = UnityEngine.Object.Instantiate(assetModel) as UnityEngine.GameObject;

        if (null == objBase || null == objHeroModel)
        {
            UnityEngine.Debug.LogError("Instance box failed! HeroObj is null!");
            return;
        }
        // RootTrans and ModelTrans are assigned only after both objects have been instantiated, so
        // a failed instance leaves them unchanged.
        RootTrans = objBase.transform;
        ModelTrans = objHeroModel.transform;

        // 将Model作为Base的子对象
        ModelTrans.parent = RootTrans;
        // 设置子对象层级
        GlobalFunction.SetLayerRecurrence(ModelTrans.gameObject, RootTrans);

        // Visible IdentifyBar
        VisibelBloodBar(false);
        VisibleName(true);

        //基类实例化

        base.Instance();

        // This is set after base.Instance, so the fixed value of 10 replaces whatever the base
        // setup assigned.
        SeekEnemyDistance = 10.0f;

        // The None life state means the unit starts with no idle or move state applied.
        setLifeState(ELifeState.None);
    }
    private int m_iHeroGroupID;  //英雄组ID 在英雄列表中的ID
    private int m_iHeroGroupPos; //英雄组位置 英雄在队伍中的上阵位置
    private string m_model;      // 模型名称
}
