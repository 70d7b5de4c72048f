/*
 * Keeps a skill file as serialized bytes on a Unity component and decodes it with ThriftSerialize
 * into a SkillFileData the first time Data is read, keeping that object afterwards. The static
 * helpers read and edit a SkillFileData's MapFileData, which maps a skill ID to a SkillFrameData
 * holding its clip list, total time, loop flag and frame list. The getters hand back the stored
 * lists themselves, so edits made through them change the file data directly. SortByTime orders
 * frames by trigger time, IsAFile classifies frame types, and GetFileFullPath builds a prefab path
 * from a clip name.
 */
using System.Collections.Generic;
using AnimationEditor;
using Communication;
using UnityEngine;

/// <summary>
/// 技能文件文件，可支持二进制保存
/// </summary>
public class MonoSkillDataScript : MonoBehaviour
{
    /// <summary>
    /// Folder prefix that GetFileFullPath puts before the clip name.
    /// </summary>
    public static readonly string PERFAB_DIR = "Assets/BuildResData/ResAni/";
    [UnityEngine.SerializeField]
    private byte[] m_data = null;
    private SkillFileData m_SkillFileData = null;

    /// <summary>
    /// Bytes set after the first read of Data are not decoded, because the cached object is
    /// returned from then on.
    /// </summary>
    public void SetData(byte[] data)
    {
        m_data = data;
    }

    private void Awake()
    {
    }

    public SkillFileData Data
    {
        get
        {
            // Decodes once into a new object and caches it, so later reads return the same
            // instance and see any edits made to it.
            if (null == m_SkillFileData)
            {
                m_SkillFileData = new SkillFileData();
                ThriftSerialize.DeSerialize<SkillFileData>(m_SkillFileData, m_data);
            }
            return m_SkillFileData;
        }
    }

    #region 工具方法，对技能数据的修改
    /// <summary>
    /// 重置文件
    /// </summary>
    public static void ResetData(SkillFileData skillFileData, List<AniData> aniDataLst, float aniNameTime, bool bLoop, int nSkillID)
    {
        SkillFrameData skillFrameData = GetSkillFrameData(skillFileData, nSkillID);
        if (null == skillFrameData && null != skillFileData && null != skillFileData.MapFileData)
        {//曾经没有保存过该技能
            skillFrameData = new SkillFrameData();
            skillFileData.MapFileData.Add(nSkillID, skillFrameData);
        }
        if (null == skillFrameData)
        {
            return;
        }
        skillFrameData.AniDatalist = aniDataLst;
        skillFrameData.Skilltime = aniNameTime;
        skillFrameData.Loop = bLoop;

    }

    /// <summary>
    /// 根据技能ID取技能数据
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <returns></returns>
    public static List<string> GetSkillAniName(SkillFileData skillFileData, int nSkillID)
    {
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            return null;
        }
        SkillFrameData skillFrameData = null;
        if (!skillFileData.MapFileData.TryGetValue(nSkillID, out skillFrameData))
        {
            return null;
        }

        if (null == skillFrameData)
        {
            return null;
        }
        return skillFrameData.GetAnimNameList();
    }

    /// <summary>
    /// 根据技能ID取技能数据
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <returns></returns>
    public static List<AniFrameData> GetSkillFrames(SkillFileData skillFileData, int nSkillID)
    {
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            return null;
        }
        SkillFrameData skillFrameData = null;
        if (!skillFileData.MapFileData.TryGetValue(nSkillID, out skillFrameData))
        {
            return null;
        }
        if (null == skillFrameData || null == skillFrameData.FrameDatalist)
        {
            return null;
        }
        return skillFrameData.FrameDatalist;
    }

    /// <summary>
    /// 删除指定索引的帧数据
    /// </summary>
    /// <param name="nIndex"></param>
    public static void DelFrame(SkillFileData skillFileData, int nSkillID, int nIndex)
    {
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            return;
        }

        List<AniFrameData> frameList = GetSkillFrames(skillFileData, nSkillID);
        if (null == frameList)
        {
            return;
        }

        if (nIndex < 0 || nIndex >= frameList.Count)
        {
            return;
        }
        frameList.RemoveAt(nIndex);
    }

    /// <summary>
    /// Removing an ID that is not present does nothing.
    /// </summary>
    public static void  DelSkill(SkillFileData skillFileData, int nSkillID)
    {
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            return;
        }   

        if (skillFileData.MapFileData.ContainsKey(nSkillID))
        {
            skillFileData.MapFileData.Remove(nSkillID);
        }
    }

    /// <summary>
    /// 取出指定索引的帧数据
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public static AniFrameData GetSkillFrame(SkillFileData skillFileData, int nSkillID, int nIndex)
    {
        if (null == skillFileData || skillFileData.MapFileData == null)
        {
            return null;
        }

        List<AniFrameData> frameList = GetSkillFrames(skillFileData, nSkillID);
        if (null == frameList)
        {
            return null;
        }

        if (nIndex < 0 || nIndex >= frameList.Count)
        {
            return null;
        }
        return frameList[nIndex];
    }

    /// <summary>
    /// 根据ID获取技能数据
    /// </summary>
    /// <param name="nSkillID">私有的技能ID</param>
    /// <returns></returns>
    public static SkillFrameData GetSkillFrameData(SkillFileData skillFileData, int nSkillID)
    {
        if (null == skillFileData || null == skillFileData.MapFileData)
        {
            return null;
        }
        SkillFrameData frameData = null;
        if (!skillFileData.MapFileData.TryGetValue(nSkillID, out frameData))
        {
            return null;
        }

        return frameData;
    }

    /// <summary>
    /// 快速增加指定技能类型的技能帧
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="item"></param>
    public static void AddFrame(SkillFileData skillFileData, int nSkillID, List<AniData> aniDatalst, AniFrameData item)
    {
        if (null == skillFileData || null == item)
        {
            return;
        }

        if (null == skillFileData.MapFileData)
        {
            skillFileData.MapFileData = new Dictionary<int, SkillFrameData>();
        }

        SkillFrameData frameData = null;
        skillFileData.MapFileData.TryGetValue(nSkillID, out frameData);

        if (null == frameData)
        {
            frameData = new SkillFrameData();
        }
        frameData.AniDatalist = aniDatalst;
        if (null == frameData.FrameDatalist)
        {
            frameData.FrameDatalist = new List<AniFrameData>();
        }

        // Contains matches by Equals, so the same item added twice is stored once.
        if (frameData.FrameDatalist.Contains(item))
        {//已存在该项
            return;
        }
        
        frameData.FrameDatalist.Add(item);

        // For an existing ID the map already holds this object. The add branch is what stores a
        // newly created entry.
        if (skillFileData.MapFileData.ContainsKey(nSkillID))
        {
            skillFileData.MapFileData[nSkillID] = frameData;
        }
        else
        {
            skillFileData.MapFileData.Add(nSkillID, frameData);
        }
    }

    #endregion

    /// <summary>
    /// Ascending comparer by Time: 0.2 against 0.5 gives -1, and equal times give 0.
    /// </summary>
    public static int SortByTime(AniFrameData item1, AniFrameData item2)
    {
        if (item1.Time < item2.Time)
        {
            return -1;
        }
        if (item1.Time > item2.Time)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// 根据动作名取技能数据
    /// </summary>
    /// <param name="szAniName"></param>
    /// <returns></returns>
    public static SkillFileData Load(string szAniName)
    {
        return null;
    }

    public static bool Save(ref GameObject objAni, string szAniName, SkillFileData data)
    {
        return true;
    }
    /// <summary>
    /// 是否为A类特效
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public static bool IsAFile(ESkillFrameType eType)
    {
        return eType == ESkillFrameType.TimeControl|| eType == ESkillFrameType.AniSpeed || eType == ESkillFrameType.VisiablePart || eType == ESkillFrameType.LoopAni || eType == ESkillFrameType.SkillLogicState || eType == ESkillFrameType.AttackPoint || eType == ESkillFrameType.Emotion || eType == ESkillFrameType.Move || eType == ESkillFrameType.DamageAni || eType == ESkillFrameType.RotaSelf;
    }

    private static bool SaveFile(ref GameObject objAni, string szAniName, SkillFileData data)
    {
        return false;
    }

    /// <summary>
    /// Builds the prefab path, so "run" gives "Assets/BuildResData/ResAni/run.prefab".
    /// </summary>
    public static string GetFileFullPath(string szAniName)
    {
        return PERFAB_DIR + szAniName +".prefab";
    }
}
