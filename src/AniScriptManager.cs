/*
 * Plays skill effects in the animation editor: callers pass repel, attract, bullet-path,
 * model-alpha and link-chain objects to the Play methods, which add each instance once and start
 * it, and OnUpdate then drops finished entries and updates the rest every frame. It also holds the
 * editor's target list, the hit-reaction skill id and frame data, and a timer that resets the game
 * camera after shakes. Its path-finding helpers shorten a move so it stops at the last reachable
 * point or just before a barrier.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniScriptManager : Singleton<AniScriptManager>
{
    public Vector3 DefaultRolePosition = Vector3.zero;
    public float DefaultRoleAngle = 180f;

    #region EditMode

    #region SetTargets

    public List<Unit> m_EditorTargetList = new List<Unit>();

    /// <summary>
    /// A null list leaves the current targets as they are; otherwise the list is replaced by a copy
    /// of the given entries, so later changes to datas do not reach it.
    /// </summary>
    public void SetTargets(List<Unit> datas)
    {
        if (datas == null)
        {
            return;
        }
        m_EditorTargetList.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            m_EditorTargetList.Add(datas[i]);
        }
    }

    public void SetTargetCenterPos(Vector3 centerPos)
    { }

    #endregion SetTargets

    #region RepelTarget

    List<RepelData> m_RepelDataList = new List<RepelData>();

    #endregion RepelTarget

    #region AttractTarget

    List<AttractData> m_AttractDataList = new List<AttractData>();

    #endregion AttractTarget

    #region BulletPath

    List<BulletPath> m_BulletDataList = new List<BulletPath>();

    #endregion BulletPath

    #region ModelAlpha

    List<ModelAlphaData> m_ModelAlphaDataList = new List<ModelAlphaData>();

    #endregion ModelAlpha

    #region LinkChain

    List<LinkPath> m_LinkChainDataList = new List<LinkPath>();

    #endregion LinkChain

    #endregion EditMode

    public int m_TargetBeHitId = 0;

    [HideInInspector]
    public AnimationEditor.SkillFrameData m_data;

    [HideInInspector]
    public string m_LinkDamageGuid;

    [HideInInspector]
    public bool bRoleJumpState = false;

    /// <summary>
    /// These form the camera-reset timer: fBeginShakeTime is zero while idle and otherwise holds
    /// the start time from TimeControl, and fShakeDurTime holds the total seconds to wait.
    /// </summary>
    private float fShakeDurTime = 0f;
    private float fBeginShakeTime = 0f;

    /// <summary>
    /// Per-frame tick: pull and push effects first, then fades, bullet paths and link chains, then
    /// the pending camera reset.
    /// </summary>
    public void OnUpdate()
    {
        UpdateAttractData();
        UpdateRepelData();
        UpdateModelAlphaData();
        UpdateBulletData();
        UpdateLinkChainData();

        UpdateShakeCamera();
    }

    #region RepelTarget

    public void PlayRepelData(RepelData data)
    {
        if (data == null)
        {
            return;
        }
        // Adding the same instance again is ignored, so it is never played twice or updated twice
        // per frame.
        if (m_RepelDataList.Contains(data))
        {
            return;
        }
        m_RepelDataList.Add(data);
        m_RepelDataList[m_RepelDataList.Count - 1].Play();
    }

    private void UpdateRepelData()
    {
        // Finished entries are removed walking backwards so RemoveAt does not shift entries not
        // yet checked; the forward pass then updates only entries still running, so one that
        // finishes inside Update is dropped on the next frame.
        for (int i = m_RepelDataList.Count - 1; i > -1; i--)
        {
            if (m_RepelDataList[i].isFinished())
            {
                m_RepelDataList.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_RepelDataList.Count; i++)
        {
            m_RepelDataList[i].Update();
        }
    }

    #endregion RepelTarget

    #region AttractTarget

    public void PlayAttractData(AttractData data)
    {
        if (data == null)
        {
            return;
        }
        if (m_AttractDataList.Contains(data))
        {
            return;
        }
        m_AttractDataList.Add(data);
        m_AttractDataList[m_AttractDataList.Count - 1].Play();
    }

    private void UpdateAttractData()
    {
        for (int i = m_AttractDataList.Count - 1; i > -1; i--)
        {
            if (m_AttractDataList[i].isFinished())
            {
                m_AttractDataList.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_AttractDataList.Count; i++)
        {
            m_AttractDataList[i].Update();
        }
    }

    #endregion AttractTarget

    #region Animation

    public void PlayTargetBeHitFrame(Unit target)
    {
        // Plays the hit-reaction skill m_TargetBeHitId on target with whatever m_data holds at
        // call time.
        ModelAnimEffManager.Instance.UseSkill(target, m_TargetBeHitId, m_data, null, null, null);
    }

    #endregion Animation

    #region Common

    public bool IsPosReach(Vector3 pos)
    {
        // Without an active A* graph every position counts as unreachable.
        if (AstarPath.active == null)
        {
            return false;
        }
        return AstarPath.active.IsPosCanReach(pos);
    }

    public Vector3 GetNearReachPoint(Vector3 pos, bool isPlayer)
    {
        return pos;
    }

    /// <summary>
    /// Walks from the role toward pos in 0.1 steps, keeping the last sample the path graph reports
    /// reachable and stopping at the first that is not; e.g. role at the origin, pos 1 ahead and
    /// reachable up to 0.45 gives a best point at 0.4. A horizontal ray cast 0.3 above the ground
    /// under the role then pulls that point back to 0.1 short of any nearer Barrier hit, clamped at
    /// zero. With no graph the role's own position is returned.
    /// </summary>
    public Vector3 GetRealMoveTargetPos(Unit role, int curSkillId, Vector3 pos)
    {
        Vector3 dir = (pos - role.Position).normalized;
        float dis = Vector3.Distance(pos, role.Position);
        Vector3 bestPos = new Vector3(role.Position.x, role.Position.y, role.Position.z);
        float disToFindOut = 0;
        float disStep = 0;

        //检查寻路上的可抵达点
        for (float i = 0.1f; i <= dis; i += 0.1f)
        {
            Vector3 findPos = role.Position + dir * i;
            //寻路检查
            if (AstarPath.active != null && AstarPath.active.IsPosCanReach(findPos))
            {
                bestPos.x = findPos.x;
                bestPos.y = findPos.y;
                bestPos.z = findPos.z;
                disStep = i;
                continue;
            }
            else
            {
                break;
            }
        }

        disToFindOut = disStep;

        //取角色所在位置的地面高度
        RaycastHit hitInfo;
        Vector3 roleGroundPos = role.Position;
        float roleGroundY = 0;

        // The ray starts 3 above the role and reaches 10 down, so ground more than 7 below the
        // role is missed and roleGroundY stays 0.
        if (Physics.Raycast(new Vector3(roleGroundPos.x, roleGroundPos.y + 3f, roleGroundPos.z), Vector3.down, out hitInfo, 10, (1 << LayerMask.NameToLayer("Terrain"))))
        {
            roleGroundY = hitInfo.point.y;
        }

        RaycastHit xzHitInfo;
        Vector3 attackDir1 = (new Vector3(pos.x, roleGroundY + 0.3f, pos.z) - new Vector3(roleGroundPos.x, roleGroundY + 0.3f, roleGroundPos.z)).normalized;

        if (Physics.Raycast(new Vector3(roleGroundPos.x, roleGroundY + 0.3f, roleGroundPos.z), attackDir1, out xzHitInfo, dis + 1f, (1 << LayerMask.NameToLayer("Barrier"))))
        {
            // The barrier clamp changes only x and z; y stays from the last reachable sample, or
            // from the role when none was found.
            if (xzHitInfo.distance < disToFindOut)
            {
                float tmpDis = xzHitInfo.distance - 0.1f;
                tmpDis = tmpDis >= 0 ? tmpDis : 0;
                Vector3 tmpTarget = role.Position + dir * tmpDis;
                bestPos.x = tmpTarget.x;
                bestPos.z = tmpTarget.z;
                disToFindOut = tmpDis;
            }
        }

        return bestPos;
    }

    #endregion Common

    #region BulletPath

    public void PlayBulletPath(BulletPath data)
    {
        if (data == null)
        {
            return;
        }
        if (m_BulletDataList.Contains(data))
        {
            return;
        }
        m_BulletDataList.Add(data);
        m_BulletDataList[m_BulletDataList.Count - 1].Play();
    }

    private void UpdateBulletData()
    {
        for (int i = m_BulletDataList.Count - 1; i > -1; i--)
        {
            if (m_BulletDataList[i].isFinished())
            {
                m_BulletDataList.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_BulletDataList.Count; i++)
        {
            m_BulletDataList[i].Update();
        }
    }

    #endregion BulletPath

    #region ModelAlpha

    public void PlayModelAlpha(ModelAlphaData data)
    {
        if (data == null)
        {
            return;
        }
        if (m_ModelAlphaDataList.Contains(data))
        {
            return;
        }
        m_ModelAlphaDataList.Add(data);
        m_ModelAlphaDataList[m_ModelAlphaDataList.Count - 1].Play();
    }

    private void UpdateModelAlphaData()
    {
        for (int i = m_ModelAlphaDataList.Count - 1; i > -1; i--)
        {
            if (m_ModelAlphaDataList[i].isFinished())
            {
                m_ModelAlphaDataList.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_ModelAlphaDataList.Count; i++)
        {
            m_ModelAlphaDataList[i].Update();
        }
    }

    #endregion ModelAlpha

    #region LinkChain

    public void PlayLinkChain(LinkPath data)
    {
        if (data == null)
        {
            return;
        }
        if (m_LinkChainDataList.Contains(data))
        {
            return;
        }
        m_LinkChainDataList.Add(data);
        m_LinkChainDataList[m_LinkChainDataList.Count - 1].Play();
    }

    public void AddLinkTarget(bool editorMode, string id, bool isPos, List<Unit> targetList, Vector3 targetPos)
    {
        for (int i = 0; i < m_LinkChainDataList.Count; i++)
        {
            // Every chain whose m_Guid matches id gets the targets, so chains sharing a guid all
            // receive them.
            if (m_LinkChainDataList[i].m_Guid != id)
            {
                continue;
            }
            m_LinkChainDataList[i].AddTarget(editorMode, isPos, targetList, targetPos);
        }
    }

    private void UpdateLinkChainData()
    {
        for (int i = m_LinkChainDataList.Count - 1; i > -1; i--)
        {
            if (m_LinkChainDataList[i].isFinished())
            {
                m_LinkChainDataList.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_LinkChainDataList.Count; i++)
        {
            m_LinkChainDataList[i].Update();
        }
    }

    public void ResetCameraAfterTime(float durTime)
    {
        // A request while none is pending starts the timer now; a request during a pending one
        // extends the same deadline instead of restarting it, e.g. 0.5 and then 0.3 a moment later
        // reset the camera 0.8 after the first request.
        if (fShakeDurTime <= 0)
        {
            fShakeDurTime = durTime;
            fBeginShakeTime = TimeControl.Instance.GetTime();
        }
        else
        {
            fShakeDurTime += durTime;
        }
    }

    /// <summary>
    /// 摇晃结束后复位相机
    /// </summary>
    private void UpdateShakeCamera()
    {
        // A begin time of zero means no reset is pending.
        if (fBeginShakeTime == 0)
            return;

        float fNow = TimeControl.Instance.GetTime();
        float timerClip = fNow - fBeginShakeTime;

        // Clearing both fields lets the next request start a new timer instead of extending this
        // one.
        if (timerClip >= fShakeDurTime)
        {
            fShakeDurTime = 0;
            fBeginShakeTime = 0;
            GlobalScripts.Instance.mGameCamera.ResetCam();
        }
    }

    #endregion LinkChain
}
