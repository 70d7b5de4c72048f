/*
 * Draws temporary debug markers in the scene, and every drawing or single-marker removal method
 * returns at once unless isDebug is set. Position markers are clones of one template cube kept in
 * m_posObjList, so they can later be removed one by one by exact position or all together. Spheres
 * and rectangle planes are made per call and are not tracked; Unity destroys them two seconds
 * later. The component attaches itself lazily to the scene object named AppMain.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
/// <summary>
/// 调试工具类。
/// </summary>
public  class DebugManager: MonoBehaviour
{
    public bool isDebug = false;

    private static DebugManager Instance;

    /// <summary>
    /// 显示位置
    /// </summary>
    private GameObject m_posObj;

    /// <summary>
    /// 显示列表
    /// </summary>
    private List<GameObject> m_posObjList = new List<GameObject>();

    /// <summary>
    /// The first call needs an active object named AppMain in the scene, because the component is
    /// added to whatever GameObject.Find returns; later calls return the cached instance.
    /// </summary>
    public static DebugManager GetInstace()
    {
        if (Instance == null)
        {
            GameObject appMainObj = GameObject.Find("AppMain");
            Instance = appMainObj.AddComponent<DebugManager>();
        }
        return Instance;
    }

    public void ShowPostionList(List<Vector3>posList)
    {
        if (!isDebug)
        {
            return;
        }
        // Clearing first makes each call replace the previous marker set instead of adding to it.
        clearPostionList();
        if (m_posObj == null)
        {
            // The template cube is made once and reused, and every marker is a clone of it.
            m_posObj = GameObject.Instantiate(GameObject.CreatePrimitive(PrimitiveType.Cube));
        }
        for (int i = 0; i < posList.Count; i++)
        {
            Vector3 tmpPosItem = posList[i];
            GameObject obj = GameObject.Instantiate(m_posObj);
            obj.transform.localPosition = tmpPosItem;
            // Gives each marker a thin post shape, 0.1 by 0.8 by 0.1, so nearby positions stay
            // distinguishable.
            obj.transform.localScale = new Vector3(0.1f, 0.8f, 0.1f);
            m_posObjList.Add(obj);
        }
    }

    public void clearPostion(List<Vector3> posList)
    {
        if (!isDebug)
        {
            return;
        }
        for (int i = 0; i < posList.Count; i++)
        {
            Vector3 pos = posList[i];
            // Only the first marker at each position is removed, and the break also stops the scan
            // right after RemoveAt has shifted the later indices.
            for (int j = 0; j < m_posObjList.Count; j++)
            {
                GameObject obj = m_posObjList[j];
                // Unity's Vector3 equality is approximate, so positions that differ only by tiny
                // float error still match.
                if (obj != null && obj.transform.localPosition == pos)
                {
                    Destroy(obj);
                    m_posObjList.RemoveAt(j);
                    break;
                }
            }
        }
    }

    public void clearPostion(Vector3 pos)
    {
        if (!isDebug)
        {
            return;
        }
        for (int j = 0; j < m_posObjList.Count; j++)
        {
            GameObject obj = m_posObjList[j];
            if (obj != null && obj.transform.localPosition == pos)
            {
                Destroy(obj);
                m_posObjList.RemoveAt(j);
                break;
            }
        }
    }

    /// <summary>
    /// Has no isDebug check, so markers can be cleared even after debugging is switched off.
    /// </summary>
    public void clearPostionList()
    {
        for (int j = 0; j < m_posObjList.Count; j++)
        {
            GameObject obj = m_posObjList[j];
            if (obj != null)
            {
                Destroy(obj);
            }
        }
        m_posObjList.Clear();
    }

    public void ShowSphere(Vector3 pos,float scale)
    {
        if (!isDebug)
        {
            return;
        }
        Transform t = GameObject.CreatePrimitive(PrimitiveType.Sphere).transform;
        t.position = pos;
        // Treats scale as a radius: a scale of 1.5 gives a disc 3 units wide and 0.3 units tall.
        t.localScale = new Vector3(scale * 2, 0.3f, scale * 2);
        Destroy(t.gameObject, 2);
    }
    public void ShowSkillRangeRect(Vector3 pos,Quaternion rotation,float h,float w)
    {
        if (!isDebug)
        {
            return;
        }
        GameObject thumb = GameObject.CreatePrimitive(PrimitiveType.Plane);
        thumb.transform.localPosition = pos;
        thumb.transform.localRotation =rotation;
        // A Unity plane is 10 units across at scale 1, so multiplying by 0.1 turns w and h into
        // world units: w 4 and h 6 gives a 4 by 6 rectangle.
        thumb.transform.localScale = new Vector3(0.1f * w, 1, 0.1f * h);
        Destroy(thumb, 2f);
    }

    public void ShowSector(Vector3 startPos,Vector3 dirPos,float angel,float r)
    {
    }
}
