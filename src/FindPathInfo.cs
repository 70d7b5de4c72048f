/*
 * Keeps a movement path as a queue of points, where the last point added becomes the target; the
 * two setInfo overloads append points and set the control flag, and resert empties the queue.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 寻路信息
/// </summary>
public class FindPathInfo
{
    public Queue<Vector3> m_vMovePath = new Queue<Vector3>();
    public Vector3 m_isSyscPos = Vector3.zero;
    public Vector3 m_targetPos = Vector3.zero;
    public bool m_isPlayerControl = false;

    /// <summary>
    /// Leaves m_targetPos and m_isSyscPos as they were.
    /// </summary>
    public void resert()
    {
        m_vMovePath.Clear();
        m_isPlayerControl = false;
    }

    public void setInfo(FindPathInfo pathInfo)
    {
        m_isPlayerControl = pathInfo.m_isPlayerControl;
        foreach (Vector3 pos in pathInfo.m_vMovePath)
        {
            m_vMovePath.Enqueue(pos);
            m_targetPos = pos;
        }
    }

    public void setInfo(List<Vector3> pathnode,bool isPlayerControl)
    {
        m_isPlayerControl = isPlayerControl;
        // Appends without clearing. For points A and B the target ends as B, and an empty list
        // leaves it unchanged.
        foreach (Vector3 pos in pathnode)
        {
            m_vMovePath.Enqueue(pos);
            m_targetPos = pos;
        }
    }
}
