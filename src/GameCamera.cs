/*
 * Orbit-follow camera: each LateUpdate, GetOrbit turns the look target, xAngel, yAngel and
 * distance into a goal pose. The camera then moves there directly or by a damped Lerp, and a
 * running shake adds a random offset on top. SetTarget and ResetCam call the same GetOrbit to snap
 * into place, so every placement uses one formula. ShowFrontCamera and HideFrontCamera move the
 * SpecialEffect layer between the main camera and a lazily created child camera. The bloom and
 * radial blur setters only store values, and LateUpdate clears the radial blur strength once its
 * end time passes.
 */
using UnityEngine;

/// <summary>
/// 游戏主相机：在 LateUpdate 中绕注视点环绕跟随（xAngel 水平角，yAngel 俯仰角，distance 距离），
/// 可带阻尼；注视点是目标位置抬高 UpDistance、沿目标朝向前移 targetDistance。
/// 另管理震屏、前置特效相机，以及泛光和径向模糊的参数状态。
/// </summary>
public class GameCamera : MonoBehaviour
{
    public Transform m_LookTarget;          //注视目标
    public float xAngel = 0f;               //水平角度
    public float yAngel = 30f;              //俯仰角度
    public float distance = 10f;            //到注视点的距离
    public float minDistance = 2f;          //缩放时的最小最大距离，由调用方限制
    public float maxDistance = 30f;
    public float targetDistance = 0f;       //注视点沿目标朝向的前移
    public float UpDistance = 0f;           //注视点的抬高
    public bool needDamping = true;         //是否平滑跟随
    public float damping = 5f;
    /// <summary>
    /// While set, GetOrbit overwrites xAngel with the target's yaw every frame, so a horizontal
    /// angle set from outside lasts only until the next update.
    /// </summary>
    public bool bLockTarget = false;        //水平角跟随目标朝向
    /// <summary>
    /// When false, LateUpdate stops after the radial blur check, so neither following nor shaking
    /// touches the transform.
    /// </summary>
    public bool m_bActive = true;           //关闭时由技能帧直接控制相机
    public bool m_bMoveFrame = false;       //相机移动帧的锁

    private Camera m_Camera;
    /// <summary>
    /// Created on the first ShowFrontCamera call and kept afterwards as a child of this camera;
    /// null until then.
    /// </summary>
    private GameObject m_FrontCamera;

    //震屏
    private bool m_bShaking = false;
    private bool m_bShakeLoop = false;
    private float m_fShakeTime = 0f;
    private float m_fShakeBeginTime = 0f;
    private Vector3 m_vShakeRange = Vector3.zero;

    //泛光
    private bool m_bBloom = false;
    private Color m_BloomColor = Color.white;
    private float m_fBloomThreshold = 0.25f;
    private float m_fBloomIntensity = 0.75f;
    private float m_fBloomBlurSize = 1f;

    //径向模糊
    private float m_fRadialBlurStrength = 0f;
    /// <summary>
    /// Zero means no blur is timed to end.
    /// </summary>
    private float m_fRadialBlurEndTime = 0f;

    void Awake()
    {
        m_Camera = GetComponent<Camera>();
    }

    void LateUpdate()
    {
        // This runs before the active test so a timed blur still ends while the camera is driven
        // elsewhere; ShowRadialBlur(0.5f, s) at Time.time 10 sets the end to 10.5, and the first
        // frame at or after 10.5 zeroes the strength.
        if (m_fRadialBlurEndTime > 0f && Time.time >= m_fRadialBlurEndTime)
        {
            m_fRadialBlurStrength = 0f;
            m_fRadialBlurEndTime = 0f;
        }

        if (!m_bActive || m_LookTarget == null)
        {
            return;
        }

        Vector3 position;
        Quaternion rotation;
        GetOrbit(out position, out rotation);

        // With damping the camera closes damping*deltaTime of the gap each frame, e.g. about 17%
        // at 30 fps with damping 5.
        if (needDamping)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
            transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * damping);
        }
        else
        {
            transform.rotation = rotation;
            transform.position = position;
        }

        if (m_bShaking)
        {
            float elapsed = Time.time - m_fShakeBeginTime;
            // A shake time of zero or less ends a non-looping shake on its first frame, so the
            // division below is never reached with a zero divisor.
            if (!m_bShakeLoop && elapsed >= m_fShakeTime)
            {
                m_bShaking = false;
            }
            else
            {
                // The offset shrinks linearly to zero over the shake time; a looping shake keeps
                // its full range.
                float scale = m_bShakeLoop ? 1f : 1f - elapsed / m_fShakeTime;
                // A 0.5 s shake that is 0.25 s in has scale 0.5, so each axis moves at most half
                // its range; the offset is in the camera's local axes because it is rotated by
                // transform.rotation.
                Vector3 offset = new Vector3(Random.Range(-1f, 1f) * m_vShakeRange.x, Random.Range(-1f, 1f) * m_vShakeRange.y, Random.Range(-1f, 1f) * m_vShakeRange.z);
                // The offset is added after following, so with damping the next frame's Lerp
                // starts from the shaken position and part of the offset carries over.
                transform.position = transform.position + transform.rotation * offset * scale;
            }
        }
    }

    /// <summary>
    /// 相机应在的位置与朝向：注视点沿 Euler(yAngel, xAngel, 0) 的 -Z 方向后退 distance
    /// </summary>
    private void GetOrbit(out Vector3 position, out Quaternion rotation)
    {
        if (bLockTarget)
        {
            xAngel = m_LookTarget.eulerAngles.y;
        }
        // A target at the origin facing +Z, with UpDistance 1.5 and targetDistance 2, gives the
        // look point (0, 1.5, 2).
        Vector3 lookPos = m_LookTarget.position + Vector3.up * UpDistance + m_LookTarget.forward * targetDistance;
        rotation = Quaternion.Euler(yAngel, xAngel, 0f);
        // Rotating (0, 0, -distance) puts the camera behind the look point along the view
        // direction; with yAngel 30 and distance 10 it ends 5 units above and about 8.66 units
        // back horizontally, pitched down at the point.
        position = rotation * new Vector3(0f, 0f, -distance) + lookPos;
    }

    public Camera GetCamera()
    {
        // The component is fetched again here so callers that run before Awake still get it.
        if (m_Camera == null)
        {
            m_Camera = GetComponent<Camera>();
        }
        return m_Camera;
    }

    /// <summary>
    /// bImmediately 时立即到位，否则按阻尼移过去
    /// </summary>
    public void SetTarget(Transform target, bool bImmediately = false)
    {
        m_LookTarget = target;
        // Without bImmediately only the target changes, and LateUpdate then moves the camera over,
        // damped if needDamping is on.
        if (bImmediately && m_LookTarget != null)
        {
            Vector3 position;
            Quaternion rotation;
            GetOrbit(out position, out rotation);
            transform.rotation = rotation;
            transform.position = position;
        }
    }

    public void SetFieldOfView(float fov)
    {
        GetCamera().fieldOfView = fov;
        // The front camera gets the same field of view so the effects it draws line up with the
        // scene.
        if (m_FrontCamera != null)
        {
            m_FrontCamera.GetComponent<Camera>().fieldOfView = fov;
        }
    }

    /// <summary>
    /// 停止震屏并立即回到跟随位置
    /// </summary>
    public void ResetCam()
    {
        // Clearing the loop flag as well stops a looping shake, which would otherwise never end by
        // time.
        m_bShaking = false;
        m_bShakeLoop = false;
        if (m_LookTarget != null)
        {
            Vector3 position;
            Quaternion rotation;
            GetOrbit(out position, out rotation);
            transform.rotation = rotation;
            transform.position = position;
        }
    }

    /// <summary>
    /// 震屏：range 是相机本地坐标下各轴的最大偏移；bLoop 时一直震到 ResetCam
    /// </summary>
    public void ShakeCamera(float time, Vector3 range, bool bLoop)
    {
        // A new call replaces any running shake and restarts its timer from now.
        m_bShaking = true;
        m_bShakeLoop = bLoop;
        m_fShakeTime = time;
        m_fShakeBeginTime = Time.time;
        m_vShakeRange = range;
    }

    public void SetBloomState(bool state)
    {
        m_bBloom = state;
    }

    public void SetBloomValue(Color color, float threshold, float intensity, float blurSize)
    {
        m_BloomColor = color;
        m_fBloomThreshold = threshold;
        m_fBloomIntensity = intensity;
        m_fBloomBlurSize = blurSize;
    }

    public void ShowRadialBlur(float time, float strength)
    {
        m_fRadialBlurStrength = strength;
        m_fRadialBlurEndTime = Time.time + time;
    }

    /// <summary>
    /// 前置相机：子相机只画 SpecialEffect 层并叠在主相机之上，主相机此时不画该层
    /// </summary>
    public void ShowFrontCamera()
    {
        // The layer index becomes a one-bit mask so it can be added to or removed from culling
        // masks.
        int effectMask = 1 << LayerMask.NameToLayer("SpecialEffect");
        Camera mainCamera = GetCamera();
        if (m_FrontCamera == null)
        {
            m_FrontCamera = new GameObject("FrontCamera");
            m_FrontCamera.transform.parent = transform;
            m_FrontCamera.transform.localPosition = Vector3.zero;
            m_FrontCamera.transform.localRotation = Quaternion.identity;
            Camera frontCamera = m_FrontCamera.AddComponent<Camera>();
            // CopyFrom brings over the main camera's projection and other settings; the lines
            // after it override clearing, culling and depth.
            frontCamera.CopyFrom(mainCamera);
            // Clearing only depth keeps the main camera's image underneath, so effects draw over
            // the scene instead of replacing it.
            frontCamera.clearFlags = CameraClearFlags.Depth;
            frontCamera.cullingMask = effectMask;
            frontCamera.depth = mainCamera.depth + 1;
        }
        m_FrontCamera.SetActive(true);
        // Removing the layer from the main camera keeps the effects from being drawn twice.
        mainCamera.cullingMask = mainCamera.cullingMask & ~effectMask;
    }

    public void HideFrontCamera()
    {
        if (m_FrontCamera == null)
        {
            return;
        }
        m_FrontCamera.SetActive(false);
        Camera mainCamera = GetCamera();
        // OR puts the effect layer back into the main camera's mask.
        mainCamera.cullingMask = mainCamera.cullingMask | (1 << LayerMask.NameToLayer("SpecialEffect"));
    }
}
