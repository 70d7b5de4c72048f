/*
 * Lets the player draw freehand strokes with the left mouse button, turning screen points into
 * world points with a camera on this GameObject. Each press creates a child LineRenderer for a new
 * stroke, and each frame the button is held adds one point, also recorded in positionList with its
 * stroke index. Snapshot stops drawing and rescales every recorded point, rewriting the strokes;
 * Clear destroys them and resets for new drawing.
 */
using UnityEngine;
using System.Collections.Generic;

public class joint
{
    public Vector3 org;
    public Vector3 end;
}

/// <summary>
/// A recorded point plus the lineList index of the stroke it belongs to.
/// </summary>
public class jointl
{
    public Vector3 pos;
    public int lineIndex;
}

public class LineMono2 : MonoBehaviour 
{
    private LineRenderer lineRenderer;
    private Vector3 position;//位置
    private int index;//坐标索引
    private int LengthOfLineRenderer;
    private Camera camera;
    private bool isRender = false;

    [HideInInspector]
    public bool isDrawLine = true;

    public float offset_x;//摄像头偏移
    public float offset_y;//摄像头偏移

    private List<jointl> positionList = new List<jointl>();//坐标点集合
    private List<LineRenderer> lineList = new List<LineRenderer>();

    /// <summary>
    /// Starts at -1 so the first addNewLine makes it 0, matching that stroke's position in
    /// lineList.
    /// </summary>
    private int lineIndex = -1;

    void Start()
    {
        positionList.Clear();
        if (camera==null)
        {
            camera = this.gameObject.GetComponent<Camera>();
        }
    }

    private void addNewLine()
    {
        GameObject LineRendererGo = new GameObject();//添加组件来放线条
        LineRendererGo.transform.parent = this.gameObject.transform;
        LineRendererGo.transform.localPosition = Vector3.zero;
        LineRendererGo.transform.localScale = Vector3.one;
        LineRendererGo.layer = this.gameObject.layer;
        lineRenderer = LineRendererGo.AddComponent<LineRenderer>();//每一笔都是一个新组件 方便清理
        lineRenderer.material = new Material(Shader.Find("Mobile/Particles/Additive"));
        lineRenderer.SetColors(Color.black, Color.black);//颜色
        lineRenderer.SetWidth(0.03f, 0.03f);//粗细
        lineRenderer.receiveShadows = false;
        lineRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        lineList.Add(lineRenderer);

        lineIndex++;

        // Per-stroke counters restart so each stroke writes from vertex 0.
        index = 0;
        LengthOfLineRenderer = 0;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isRender = true;
            if (isDrawLine)
            {
                //鼠标左键按下线条渲染功能开始  记录鼠标位置  首先新创建一个线条组 
                addNewLine();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isRender = false;
            //鼠标抬起
        }

        if (isRender && isDrawLine)
        {
            if (Input.GetMouseButton(0))
            {
                //鼠标按下中  每一帧根据鼠标的位置更新LineRenderer的位置    将屏幕上的点坐标换算成世界坐标     并移动摄像头正面
                position = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x+offset_x, Input.mousePosition.y+offset_y, -10f));
                LengthOfLineRenderer++;
                lineRenderer.SetVertexCount(LengthOfLineRenderer);//顶点数量
            }
            // LengthOfLineRenderer grows by one per frame, so this normally writes and records
            // just the newest vertex.
            while (this.index < LengthOfLineRenderer)
            {
                //保存坐标点
                jointl pos = new jointl();
                pos.pos = position;
                pos.lineIndex = lineIndex;
                positionList.Add(pos);
                lineRenderer.SetPosition(this.index, position);
                this.index++;
            }
        }
    }
    //记录对应点坐标
    public void Snapshot()
    {
        this.isDrawLine = false;
        int i = 0;
        int LineIndex = 0;
        for (int j = 0; j < positionList.Count; j++)
        {
            jointl joint = positionList[j];
            // x becomes 0.9x, since the 0.5 and 0.45 cancel, and y is scaled by 0.9 about 10000:
            // (1.0, 10010) becomes (0.9, 10009). Each call scales again.
            joint.pos.x = (joint.pos.x - 0.5f) * 0.9f + 0.45f;
            joint.pos.y = (joint.pos.y - 10000) * 0.9f + 10000;
            positionList[j] = joint;
            // Points are stored stroke by stroke, so the vertex counter restarts whenever the
            // stroke index changes.
            if (LineIndex != joint.lineIndex)
            {
                LineIndex = joint.lineIndex;
                i = 0;
            }
            lineList[joint.lineIndex].SetPosition(i, joint.pos);
            i++;
        }
    }
    //清理之前保存的坐标点
    public void Clear()
    {
        LengthOfLineRenderer = 0;
        index = 0;
        positionList.Clear();
        this.isDrawLine = true;

        //清楚保存的组件
        for (int i = 0; i < lineList.Count;i++)
        {
            // Destroying each stroke's GameObject removes its LineRenderer; lineIndex returns to
            // -1 so new strokes line up with the emptied list.
            Destroy(lineList[i].gameObject);
        }
        lineList.Clear();
        lineIndex = -1;
    }
}
