/*
 * Loads a skill's resources in two stages. Load requests the animation asset by name, and
 * AniLoadFinish instantiates it to read the skill data carried by its MonoSkillDataScript.
 * LoadFrameData then requests every effect named in that data's frames. The editor path,
 * EditLoadData, skips the first stage and starts from a single frame list. Both paths fill the
 * shared m_FrameResList and the m_nCount/m_nTotal counters, and SkillDataFinish raises the
 * completion callbacks once every request has answered. ReleaseSkillRes frees the animation asset
 * and the names collected by the latest load.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能资源包加载单元
/// </summary>
public class SkillResUint
{
    /// <summary>
    /// Set only by the three-argument constructor, so an instance made with the parameterless
    /// constructor raises no battle callback.
    /// </summary>
    AssetLoadFinish m_allFinish = null;
    //播放资源全部load完成时间
    ResourceLoadFinish m_EditCallback = null;

    //资源加载完成后的参数
    object m_param = null;
    //动作单元表
    List<string> m_FrameResList = new List<string>();
    //特效加载数量
    int m_nCount = 0;
    //特效资源数量
    int m_nTotal = 0;
    //动作名称
    string m_szAniName;

    /// <summary>
    /// 构造函数（技能预览）
    /// </summary>
    public SkillResUint()
    { }
    /// <summary>
    /// 构造函数
    /// </summary>
    public SkillResUint(string strName, AssetLoadFinish callback, object param)
    {
        m_allFinish = callback;
        m_param = param;
        m_szAniName = strName;
    }
    /// <summary>
    /// 加载
    /// </summary>
    public void Load()
    {
        //动作加载
        Singleton<ResourceManager>.Instance.CreateResource(m_szAniName, AniLoadFinish, m_szAniName, null);
    }
    /// <summary>
    /// 技能文件二进制解析
    /// </summary>
    private void AniLoadFinish(int resid, object param)
    {
        // The param is the animation name that Load passed to CreateResource, used here again to
        // fetch the loaded asset.
        string mParam = param as string;
        UnityEngine.Object item = Singleton<ResourceManager>.Instance.GetResource(mParam);
        if (null == item)
            return;
        // The asset is instantiated so its MonoSkillDataScript component can be read; an asset
        // that is not a GameObject gives null and nothing further happens.
        GameObject element = UnityEngine.Object.Instantiate(item) as GameObject;
        if (null != element)
        {
            MonoSkillDataScript scriptData = element.GetComponent<MonoSkillDataScript>();
            AnimationEditor.SkillFileData skillFileData = scriptData.Data;
            // Frame data is taken from the instantiated copy before that copy is destroyed.
            Object.DestroyImmediate(element);
            LoadFrameData(skillFileData);
        }
    }
    #region 战斗资源
    /// <summary>
    /// 回调
    /// </summary>
    private void Callback()
    {
        // Reports completion with -1 as the resource id and the param given to the constructor.
        if (null != m_allFinish)
            m_allFinish(-1, m_param);
    }
    #endregion

    #region 编辑器资源
    /// <summary>
    /// 加载策划编辑技能
    /// </summary>
    /// <param name="skillFileData"></param>
    /// <param name="callback"></param>
    public void EditLoadData(AnimationEditor.SkillFrameData skillFileData, ResourceLoadFinish callback)
    {
        m_EditCallback = callback;
        // A null frame data or frame list fires only the editor callback, not Callback.
        if (null == skillFileData || null == skillFileData.FrameDatalist)
        {
            EditCallback();
            return;
        }
        // Cleared first so that ReleaseSkillRes later frees only the names collected by the most
        // recent load.
        m_FrameResList.Clear();
        foreach (AnimationEditor.AniFrameData item in skillFileData.FrameDatalist)
        {
            if (null == item)
                continue;
            List<string> asstname = GetAssetName(item);
            if (null == asstname)
                continue;
            for (int i = 0; i < asstname.Count; i++)
            {
                if (string.IsNullOrEmpty(asstname[i]))
                    continue;
                // Duplicates are kept, so a name used in two frames is requested twice and later
                // released twice.
                m_FrameResList.Add(asstname[i]);
            }
        }
        if (null != m_FrameResList && m_FrameResList.Count > 0)
        {
            m_nCount = 0;
            // m_nTotal is set before any request goes out, so a completion reported while
            // CreateResource is still running is counted against the right total.
            m_nTotal = m_FrameResList.Count;
            foreach (string item in m_FrameResList)
            {
                Singleton<ResourceManager>.Instance.CreateResource(item, SkillDataFinish, null, null);
            }
        }
        else
        {
            // With nothing to load, both callbacks fire at once; each is skipped if its delegate
            // is null.
            Callback();
            EditCallback();
        }
    }
    /// <summary>
    /// 编辑获取技能资源数据
    /// </summary>
    /// <param name="skillFileData"></param>
    /// <returns></returns>
    public List<string> getSkillResData(AnimationEditor.SkillFrameData skillFileData)
    {

        // Collects the same names as EditLoadData but requests nothing and leaves the shared list
        // and counters untouched.
        List<string> listRes = new List<string>();
        foreach (AnimationEditor.AniFrameData item in skillFileData.FrameDatalist)
        {
            if (null == item)
                continue;
            List<string> asstname = GetAssetName(item);
            if (null == asstname)
                continue;
            for (int i = 0; i < asstname.Count; i++)
            {
                if (string.IsNullOrEmpty(asstname[i]))
                    continue;
                listRes.Add(asstname[i]);
            }
        }

        return listRes;
    }
    /// <summary>
    /// 编辑回调
    /// </summary>
    private void EditCallback()
    {
        // The editor callback always receives null as its argument.
        if (null != m_EditCallback)
            m_EditCallback(null);
    }
    #endregion

    #region
    /// <summary>
    /// 加载动作帧内保存的数据资源（特效、音效、表现力）
    /// </summary>
    /// <param name="skillFileData"></param>
    private void LoadFrameData(AnimationEditor.SkillFileData skillFileData)
    {
        // In this branch only Callback fires; the editor callback is not raised.
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            Callback();
            return;
        }
        m_FrameResList.Clear();
        // Every frame set in MapFileData.Values contributes, so one animation load covers the
        // resources of all of them.
        foreach (AnimationEditor.SkillFrameData itemx in skillFileData.MapFileData.Values)
        {
            if (null == itemx || null == itemx.FrameDatalist)
                continue;
            foreach (AnimationEditor.AniFrameData item in itemx.FrameDatalist)
            {
                if (null == item)
                    continue;
                List<string> asstname = GetAssetName(item);
                // GetAssetName returns null only for null data, which the check above already
                // skips.
                for (int i = 0; i < asstname.Count; i++)
                {
                    if (string.IsNullOrEmpty(asstname[i]))
                        continue;
                    m_FrameResList.Add(asstname[i]);
                }
            }
        }
        if (null != m_FrameResList && m_FrameResList.Count > 0)
        {
            m_nCount = 0;
            m_nTotal = m_FrameResList.Count;
            foreach (string item in m_FrameResList)
            {
                Singleton<ResourceManager>.Instance.CreateResource(item, SkillDataFinish, null, null);
            }
        }
        else
            Callback();
    }
    /// <summary>
    /// 加载完毕
    /// </summary>
    private void SkillDataFinish(int resid, object param)
    {
        // Counts every response without examining resid or param. With three names, for example,
        // the third response makes m_nCount 3, which reaches m_nTotal 3, and both callbacks fire.
        m_nCount++;
        if (m_nCount >= m_nTotal)
        {
            Callback();
            EditCallback();
        }
    }
    /// <summary>
    /// 释放技能资源
    /// </summary>
    public void ReleaseSkillRes()
    {
        // Frees the animation asset requested in Load, then each frame resource once per list
        // entry, matching the one CreateResource call made per entry.
        Singleton<ResourceManager>.Instance.ReleaseResource(m_szAniName);
        m_szAniName = string.Empty;
        foreach (string item in m_FrameResList)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(item);
        }
        m_FrameResList.Clear();
    }
    #endregion

    #region 帮助方法
    /// <summary>
    /// 获取单元格资源名称数组
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private List<string> GetAssetName(AnimationEditor.AniFrameData data)
    {
        if (null == data)
            return null;
        // Only PlayParticle, RandomEffect, DamageEff and Bullet add names; every other type returns
        // an empty list.
        ESkillFrameType type = (ESkillFrameType)data.Type;
        // A new list is built on every non-null call, so callers may keep or change it freely.
        List<string> listName = new List<string>();
        switch (type)
        {
            case  ESkillFrameType.PlayParticle:
            {
                //播放特效单元
                if (data.__isset.playParticleFrame && !string.IsNullOrEmpty(data.PlayParticleFrame.EffectName))
                {
                    listName.Add(data.PlayParticleFrame.EffectName);
                }
                break;
            }
            case ESkillFrameType.RandomEffect:
                {
                    //随机特效单元
                    if (data.__isset.playParticleGroupFrame)
                    {
                        foreach (AnimationEditor.PlayParticleFrameConfig item in data.PlayParticleGroupFrame.PlayParticleGroup)
                        {
                            if (null == item)
                                continue;
                            // Unlike the single-effect cases, empty names are added here; every
                            // caller filters them out before loading.
                            listName.Add(item.EffectName);
                        }
                    }
                    break;
                }
            case ESkillFrameType.MoveCamera: //镜头移动单元
                break;
            case  ESkillFrameType.PlaySound: //播放声音单元
                break;
            case  ESkillFrameType.ScreenMasking: //屏蔽
                break;
            case  ESkillFrameType.TimeControl: //时间流逝单元
                break;
            case  ESkillFrameType.AniSpeed: //动作减速单元
                break;
            case  ESkillFrameType.VisiablePart: //增加减少显示部件单元
                break;
            case  ESkillFrameType.TraceAttack: //追踪攻击单元
                // The trace-attack frame is checked but adds no name to the list.
                if (data.__isset.traceAttackFrame)
                {
                    //buff的数据需要战斗逻辑来加载
                }
                break;
            case ESkillFrameType.LoopAni: //按能量值点范围循环某个动作
                break;
            case ESkillFrameType.SkillLogicState:
                break;
            case ESkillFrameType.AttackPoint:
                break;
            case ESkillFrameType.Emotion:
                    break;
            case ESkillFrameType.DamageEff:
                {
                    //受击特效单元
                    if (data.__isset.damageEffectFrame && !string.IsNullOrEmpty(data.DamageEffectFrame.EffectName))
                    {
                        listName.Add(data.DamageEffectFrame.EffectName);
                    }
                    break;
                }
            case ESkillFrameType.DamageAni: //受击动画单元
                    break;
            case ESkillFrameType.Bullet:
                {
                    //子弹飞行特效
                    if (data.__isset.bulletFrame && !string.IsNullOrEmpty(data.BulletFrame.FlyEffect.EffectName))
                    {
                        listName.Add(data.BulletFrame.FlyEffect.EffectName);
                    }
                    break;
                }
        }
        return listName;
    }
    #endregion
}
