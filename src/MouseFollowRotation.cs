/*
 * Orbits the camera around m_LookTarget: LateUpdate places it distance units away along the
 * rotation built from yAngel and xAngel, the mouse wheel changes distance within the limits, and a
 * left click on Terrain moves the target through TestMove. In edit mode, holding the right button
 * also turns the camera from mouse movement; SetCameraLookObj turns edit mode off.
 */
using UnityEngine;

public class MouseFollowRotation : MonoBehaviour
{
    public Transform m_LookTarget;//视野中的主角
    TestMove m_Move;//控制人物移动
    public float yMinLimit = -60f;//上下最大移动的角度
    public float yMaxLimit = 60f;
    public float distance = 5f;//到主角的距离
    public float minDistance = 2f;//离主角最小最大距离
    public float maxDistance = 30f;
    public float xAngel = 0f;
    private float mX = 0f;
    private float mY = 0f;
    public bool needDamping = true;//是否需要镜头推进拉远的效果
    private float damping = 5.0f;
    Quaternion mRotation;//旋转角度
    public float yAngel = 45f;//垂直方向的视野角度，默认45度
    public bool EditMode = true;

    private bool m_EditDistance = true;
    public float SpeedX = 240;
    public float SpeedY = 120;
    public bool isNeedDamping = true;
    public float Damping = 10;
    void Start()
    {
        Vector3 anglesNow = transform.eulerAngles;
        xAngel = anglesNow.y;
        // mX and mY are not seeded here, so the first right-drag rotation starts from pitch and
        // yaw zero.
        yAngel = anglesNow.x;
        if (null != m_LookTarget)
        {
            m_Move = m_LookTarget.GetComponent<TestMove>();
        }
    }
    void CheckClick()
    {
        if (Input.GetMouseButton(1))
        {
            // Mouse deltas are scaled by speed times 0.02, e.g. Mouse X 1 with SpeedX 240 adds 4.8
            // degrees to both mX and xAngel. With a look target, the orbit code below blends from
            // this rotation, or replaces it outright when needDamping is off.
            mX += Input.GetAxis("Mouse X") * SpeedX * 0.02f;
            mY -= Input.GetAxis("Mouse Y") * SpeedY * 0.02f;
            xAngel += Input.GetAxis("Mouse X") * SpeedX * 0.02f;
            yAngel -= Input.GetAxis("Mouse Y") * SpeedY * 0.02f;

            mRotation = Quaternion.Euler(mY, mX, 0);
            if (isNeedDamping)
                transform.rotation = Quaternion.Lerp(transform.rotation, mRotation, Time.deltaTime * Damping);
            else
                transform.rotation = mRotation;
        }
    }
    void LateUpdate()
    {
        if (EditMode)
        {
            CheckClick();
        }

        if (m_LookTarget)
        {
            //单击左键，主角自行移动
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
            //镜头推远
            if (Input.GetAxis("Mouse ScrollWheel") < 0 && m_EditDistance)
            {
                // Each wheel event moves the camera one unit, whatever the wheel magnitude.
                distance = distance + 1;
                if (distance > maxDistance)
                {
                    distance = maxDistance;
                }
            }
            //拉进
            if (Input.GetAxis("Mouse ScrollWheel") > 0 && m_EditDistance)
            {
                distance = distance - 1;
                if (distance < minDistance)
                {
                    distance = minDistance;
                }
            }
            distance = Mathf.Clamp(distance, minDistance, maxDistance);
            yAngel = ClampAngle(yAngel, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(yAngel, xAngel, 0);
            // Rotating (0,0,-distance) by pitch and yaw puts the camera behind and above the
            // target; e.g. yAngel 45, xAngel 0, distance 5 gives about 3.54 up and 3.54 toward -Z.
            Vector3 disVector = new Vector3(0.0f, 0.0f, -distance);
            Vector3 position = rotation * disVector + m_LookTarget.position;
            if (needDamping)
            {
                // damping is fixed at 5, so each frame covers 5 times deltaTime of the remaining
                // gap, about 8% at 60 frames per second.
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
                transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * damping);
            }
            else
            {
                transform.rotation = rotation;
                transform.position = position;
            }
        }
    }
    /// <summary>
    /// 设置俯视角度的最大最小值，垂直方向
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        // A single 360 step brings angles just beyond ±360 back before clamping to the limits.
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }

    public void SetCameraLookObj(Transform obj)
    {
        m_LookTarget = obj;
        // obj must be non-null; a TestMove is added when missing so left clicks can move it.
        m_Move = m_LookTarget.gameObject.GetComponent<TestMove>();
        if (m_Move == null)
        {
            m_Move = m_LookTarget.gameObject.AddComponent<TestMove>();
        }
        EditMode = false;
    }

    public void SetCameraEditMode(bool mode)
    {
        EditMode = mode;
    }

    public void SetEditDistanceState(bool state)
    {
        m_EditDistance = state;
    }
}
