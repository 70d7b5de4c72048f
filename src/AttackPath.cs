/*
 * Moves a projectile object toward a target unit and plays a DamageData on the target when it
 * arrives. Init either fits a named iTween path template between the projectile and the target, or
 * leaves m_bPath false. With m_bPath false, Update steers the object straight at the target in the
 * XZ plane each frame. Update also turns the object to face the way it moved since the last frame.
 * On arrival, OnComplete plays the damage if a target remains and destroys the object; if the
 * target is lost, it only destroys the object.
 */
using UnityEngine;
using System.Collections;

public class AttackPath : MonoBehaviour
{
    public Unit TargetUnit = null;
    public float distance; //技能的攻击距离
    public float speed;  //飞行速度，该来来发射物的飞行速度 
    public string m_szPathName = string.Empty;
    public ModelAnimEffect m_Skill;
    public DamageData m_DamageData;
    /// <summary>是否有自定义轨迹</summary>
    public bool m_bPath = false;
    public float time = 4f;
    private Vector3 m_prevPos;
    private Vector3 m_curPos;

    /// <summary>
    /// 初始化方法
    /// </summary>
    /// <param name="skill">技能</param>
    public void Init(Unit _TargetUnit, string szTargetBone, float fDurtime, float fDistance, float fSpeed, string szPathName, ModelAnimEffect skill, DamageData damagedata, Vector3 vTargetOffset, float vPointY, bool bNonLock = false)
    {
        // A null target returns before any field is set, so TargetUnit stays null and the first
        // Update sends the object to OnComplete, which destroys it.
        if (null == _TargetUnit)
            return;
        m_DamageData = damagedata;

        this.time = fDurtime;
        this.distance = fDistance;
        this.m_Skill = skill;
        TargetUnit = _TargetUnit;
        this.speed = fSpeed;

        bool bIsTargetOffset = true;
        // For the Default bone type the path's end height is vPointY; any other bone type keeps
        // the target unit's own y.
        if (szTargetBone == TraceAttackSkillFrame.TargetVPointType.Default.ToString())
        {
            bIsTargetOffset = false;
        }
        Vector3 vTargetTartPosition = new Vector3(TargetUnit.Position.x, (bIsTargetOffset ? TargetUnit.Position.y : vPointY), TargetUnit.Position.z);

        m_prevPos = transform.position;
        m_curPos = transform.position;

        Hashtable args = new Hashtable();

        Vector3[] points = iTweenPath.GetPath(szPathName);//轨迹节点列表
        if ((null != points) && (points.Length >= 2))
        {
            m_bPath = true;
            Vector3 point_start = points[0];
            Vector3 point_end = points[points.Length - 1];

            float path_distance = Vector3.Distance(point_start, point_end);
            float real_distance = Vector3.Distance(gameObject.transform.position, (vTargetTartPosition + vTargetOffset));
            // Example: template endpoints 10 apart and a real gap of 5 give a scale of 0.5; a
            // zero-length template keeps scale 1.
            float distance_scale = (path_distance != 0f) ? (real_distance / path_distance) : 1f;

            Vector3 TargetDir = vTargetTartPosition - gameObject.transform.position;
            Vector3 OffsettDir = points[0] - gameObject.transform.position;

            // Temporary cubes convert template points to world space: each point becomes a child's
            // scaled local position under a pivot at the projectile, the pivot is turned, and the
            // children's world positions are read back.
            GameObject pathPivot = GameObject.CreatePrimitive(PrimitiveType.Cube);
            pathPivot.transform.position = gameObject.transform.position;
            GameObject[] nodeObjects = new GameObject[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                nodeObjects[i] = GameObject.CreatePrimitive(PrimitiveType.Cube);
                nodeObjects[i].transform.parent = pathPivot.transform;
                nodeObjects[i].transform.localPosition = points[i] * distance_scale;
            }

            pathPivot.transform.LookAt(vTargetTartPosition);
            // LookAt aims the pivot's forward axis at the target; the extra -90 degree yaw swings
            // the local +x axis onto that line, so the template's x direction points at the
            // target.
            pathPivot.transform.Rotate(new Vector3(0f, -90f, 0f));

            for (int i = 0; i < (points.Length - 1); i++)
            {
                // Entries of the array from GetPath are overwritten in place with world positions
                // before each temporary cube is destroyed.
                points[i] = nodeObjects[i].transform.position;
                GameObject.DestroyImmediate(nodeObjects[i]);
            }
            // The last point is set exactly to the target position plus offset, so the path ends
            // on the target whatever the scaling produced.
            points[points.Length - 1] = vTargetTartPosition + vTargetOffset;
            GameObject.DestroyImmediate(nodeObjects[points.Length - 1]);

            GameObject.DestroyImmediate(pathPivot);
            
            args.Add("path", points);
            // The fDurtime given to Init is replaced by straight-line start-to-end distance over
            // speed; for example, 12 units at speed 6 gives a 2 second tween.
            time = Vector3.Distance(points[0], points[points.Length - 1]) / speed;
            args.Add("time", time);
            args.Add("easetype", iTween.EaseType.linear);
            // iTween calls OnComplete by name on this object when the tween ends, which applies
            // the damage.
            args.Add("oncomplete", "OnComplete");
            iTween.MoveTo(gameObject, args);
        }
        else
        {
            m_bPath = false;
        }
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //setup a direction vector
        if (transform != null)
        {
            m_curPos = transform.position;
            Vector3 direction = (m_curPos - m_prevPos).normalized;
            // With no movement the normalized direction is zero, so the facing update is skipped.
            if (m_curPos != m_prevPos)
            {
                transform.LookAt(transform.position + direction);
            }
            m_prevPos = m_curPos;
        }
        
        // On a path, iTween moves the object and ends the flight, so manual steering stops here.
        if (m_bPath)
            return;

        bool isTrigger = false;
        if ((null == TargetUnit) || (null == TargetUnit.RootTrans))
        {
            isTrigger = true;
        }

        if (isTrigger)
        {
            OnComplete();
            return;
        }

        Vector3 direction1 = (TargetUnit.Position - transform.position).normalized;
        // Zeroing y keeps the straight flight at its own height and closes only the horizontal
        // gap.
        direction1.y = 0;
        transform.position = transform.position + direction1 * speed * TimeControl.Instance.GetDeltaTime();

        float fDist = GlobalFunction.XZSqrMagnitude(transform.position, TargetUnit.Position);
        // A value from XZSqrMagnitude below 0.5 counts as arrival.
        if (fDist < 0.5f)
            isTrigger = true;

        if (isTrigger)
        {
            OnComplete();
        }
    }

    void OnComplete()
    {
        // With the target gone, the object is destroyed without playing any damage.
        if (null == TargetUnit)
        {
            Destroy(gameObject);
            return;
        }

        if (null != m_DamageData)
        {
            m_DamageData.Play(TargetUnit);
        }
        Destroy(gameObject);
    }
}
