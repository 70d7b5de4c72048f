/*
 * A follow camera on a fixed diagonal like TestCam, but with eased distance and height: each
 * LateUpdate blends the current distance toward m_fDistance and the height toward the target's
 * height plus m_fHeight, places the camera that far back along (0.707, 0, 0.707), and looks at a
 * point raised by m_fOffsetHeight and shifted by the XZ offsets. Start records the starting
 * distances, heights and dampings. A left click on Terrain moves the target through TestMove.
 */
using UnityEngine;

/// <summary>
/// 45°斜视镜头
/// </summary>
public class TestNewCam : MonoBehaviour
{
    /// <summary>
    /// 视野中的主角
    /// </summary>
    public Transform m_LookTarget;
    //镜头距离玩家的距离
    public float m_fDistance = 15.0f;
    //镜头距离玩家的进度
    public float m_fHeight = 9.0f;

    public float m_fXDamping = 2.0f;

    //镜头距离阻尼值
    public float m_fDistanceDamping = 2.0f;
    //镜头高度阻尼值
    public float m_fHeightDamping = 2.0f;
    //镜头看向目标高度阻尼值
    public float m_fOffsetHeightDamping = 2.0f;
    //镜头是否可用
    public bool m_bActive = true;

    //镜头跟随最大时间
    float m_TraceDistanceMax = 0.8f;
    //跟随间隔
    float m_Accelerate = 0.02f;
    float m_StopSpeedMin = 0.04f;
    //摄像机跟随的位置
    Vector3 m_TargetLastPos = new Vector3(0, 0, 0);

    //战斗高度从脚本算
    float fFootOffsetY = 1.5f;
    //角色镜头上下偏移值
    public float m_fOffsetHeight = 0;
    public float m_fOffsetX = 0;
    public float m_fOffsetZ = 0;

    //是否随人物高度变化而变化
    bool m_CameraHightGoWithRole = false;

    Vector3 m_LastTracePos;
    float m_TraceDistance;
    float m_RunSpeed;
    float m_StopSpeed;
    public bool m_TraceInit;

    float m_fInitDistance;
    float m_fInitHeight;
    float m_fInitOffsetHeigh;

    float m_fInitDistanceDamping;
    float m_fInitHeightDamping;
    float m_fInitOffsetHeightDamping;

    Vector3 m_vLastLookAtPos = new Vector3(0, 0, 0);
    /// <summary>
    /// Because this starts at 0, the camera begins horizontally on top of the target and eases out
    /// to m_fDistance over the first frames.
    /// </summary>
    float m_fCurrDistance = 0;
    float m_fCurrHeightOffset = 0;

    Vector3 LookAngle;
    TestMove m_Move;

    bool bShakeCamera = false;
    public void Start()
    {
        m_fInitDistance = m_fDistance;
        m_fInitHeight = m_fHeight;

        m_fInitHeightDamping = m_fHeightDamping;
        m_fInitDistanceDamping = m_fDistanceDamping;

        m_fInitOffsetHeigh = m_fOffsetHeight;
        m_fInitOffsetHeightDamping = m_fOffsetHeightDamping;
        if (null != m_LookTarget)
        {
            m_Move = m_LookTarget.GetComponent<TestMove>();
        }

        LookAngle = new Vector3(0.707f, 0, 0.707f);
    }

    GameStateType m_LastGameStae = GameStateType.none;
    // Update is called once per frame
    public void LateUpdate()
    {
        // Losing the target resets the recorded game state to none.
        if(m_LookTarget == null)
            m_LastGameStae = GameStateType.none;
        if (null != m_LookTarget)
        {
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

            float wantedHeight = m_LookTarget.position.y + m_fHeight;

            float heigthOffset = m_LookTarget.position.y + m_fOffsetHeight;

            float currHeight = transform.position.y;

            // Height closes m_fHeightDamping times deltaTime of the gap each frame; with the
            // default 2 at 60 fps that is about 3%.
            currHeight = Mathf.Lerp(currHeight, wantedHeight, m_fHeightDamping * Time.deltaTime);

            // Distance eases the same way, so changing m_fDistance at runtime gives a smooth dolly
            // instead of a jump.
            m_fCurrDistance = Mathf.Lerp(m_fCurrDistance, m_fDistance, m_fDistanceDamping * Time.deltaTime);

            // The XZ offset is subtracted here and added back below, so the camera position
            // ignores it. Only the look-at point at lookAtPoint stays shifted by the offset.
            transform.position = m_LookTarget.position - new Vector3(m_fOffsetX, 0, m_fOffsetZ);
            transform.position -= LookAngle * m_fCurrDistance;
            transform.position = new Vector3(transform.position.x + m_fOffsetX, currHeight, transform.position.z + m_fOffsetZ);

            // The look point sits m_fOffsetHeight above the target's pivot and is shifted by the
            // XZ offsets, which tilts the view while the camera position stays where it is.
            Vector3 lookAtPoint = new Vector3(m_LookTarget.position.x - m_fOffsetX, heigthOffset, m_LookTarget.position.z - m_fOffsetZ);

            transform.LookAt(lookAtPoint);

        }
   
    }
}
