/*
 * Follows m_LookTarget from a fixed diagonal: each LateUpdate places the camera m_fDistance back
 * along (0.707, 0, 0.707), eases its height toward the target's height plus m_fHeight, and looks
 * at the target. A left click on Terrain moves the target through TestMove.
 */
using UnityEngine;

/// <summary>
/// 45°斜视镜头
/// </summary>
public class TestCam : MonoBehaviour 
{
    /// <summary>
    /// 视野中的主角
    /// </summary>
    public Transform m_LookTarget;

    public float m_fDistance = 10.0f;
    public float m_fHeight = 5.0f;
    public float m_fHeightDamping = 2.0f;
    public float m_fRotDamping = 3.0f;

    TestMove m_Move;
    Vector3 LookAngle;

    // Use this for initialization
    void Start()
    {
        if (null != m_LookTarget)
        {
            m_Move = m_LookTarget.GetComponent<TestMove>();
        }

        LookAngle = new Vector3(0.707f, 0, 0.707f);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (null == m_LookTarget)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit _RaycastHit;
            LayerMask _Terrain = (((1) << LayerMask.NameToLayer("Terrain")));
            //判断是否发生了碰撞
            if (Physics.Raycast(ray, out _RaycastHit, 10000, _Terrain.value))
            {
                if (null != m_Move)
                {
                    m_Move.Move(_RaycastHit.point);
                }
            }
            
        }


        float wantedRotationAngle = m_LookTarget.eulerAngles.y;
        float wantedHeight = m_LookTarget.position.y + m_fHeight;

        float currRotationAngle = transform.eulerAngles.y;
        float currHeight = transform.position.y;

        currRotationAngle = Mathf.LerpAngle(currRotationAngle, wantedRotationAngle, m_fRotDamping * Time.deltaTime);
        // Lerp by damping times deltaTime covers a fixed share of the remaining gap each frame,
        // e.g. 2 × 0.016 is about 3% at 60 fps.
        currHeight = Mathf.Lerp(currHeight, wantedHeight, m_fHeightDamping * Time.deltaTime);

        transform.position = m_LookTarget.position;
        // LookAngle has a length of about 1, so m_fDistance 10 puts the camera about 7.07 toward
        // -X and 7.07 toward -Z of the target.
        transform.position -= LookAngle * m_fDistance;
        transform.position = new Vector3(transform.position.x, currHeight, transform.position.z);


        transform.LookAt(m_LookTarget);
	}
}
