using UnityEngine;

/// <summary>
/// 测试 移动
/// </summary>
public class TestMove : MonoBehaviour
{
    Vector3 m_vMoveDes;
    // Use this for initialization
    void Start()
    {
        m_vMoveDes = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Jumps straight to the point. A point within 0.1 of the current position is still stored but
    /// causes no move.
    /// </summary>
    public void Move(Vector3 vMoveDes)
    {
        m_vMoveDes = vMoveDes;
        if (Vector3.Distance(transform.position, m_vMoveDes) < 0.1f)
        {
            return;
        }
        transform.position = m_vMoveDes;
    }
}
