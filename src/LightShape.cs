/*
 * Draws three LineRenderers as a jagged line from the zero vector to a point length units along z,
 * re-randomising the interior vertices every third frame.
 */
using UnityEngine;
using System.Collections.Generic; 
public class LightShape : MonoBehaviour {
	

	public LineRenderer LineRender1;
	public LineRenderer LineRender2;
	public LineRenderer LineRender3;

    List<LineRenderer> m_LineRenderList = new List<LineRenderer>();

	int m_LinePartCount = 3;

	Vector3 m_DesPos = new Vector3 (0.0f,0.0f,0.0f);

	Vector3 m_SrcPos = Vector3.zero;

	int m_RefreshCount = 0;

	// Use this for initialization
	void Start () {

        if (m_LineRenderList.Count == 0)
        {
            m_LineRenderList.Add(LineRender1);
            m_LineRenderList.Add(LineRender2);
            m_LineRenderList.Add(LineRender3);
        }

        for (int i=0; i<m_LineRenderList.Count; ++i)
        {
            m_LineRenderList[i].SetVertexCount(m_LinePartCount);

            for (int j = 0; j < m_LinePartCount; ++j)
            {
                m_LineRenderList[i].SetPosition(j, Vector3.zero);
            }

            m_LineRenderList[i].SetPosition(0, m_SrcPos);

            m_LineRenderList[i].SetPosition(m_LinePartCount - 1, m_DesPos);
        }

	}

	public void SetLength(float length)
	{
		m_DesPos.Set(0.0f,0.0f,length);

		float t1 = Random.Range(1.0f, 3.5f);
		// Longer lines get more vertices: for length 7 and t1 = 2 the count is 3 + 3 = 6; lengths
		// from 0 up to 1 give 3. The new count takes effect at the next redraw in Update.
		m_LinePartCount = 3 + (int)(length/t1); 

		
	}
	// Update is called once per frame
	void Update () {

		// The counter runs 0, 1, then redraws at 2 and resets, so the line is rebuilt on every
		// third Update.
		if (m_RefreshCount < 2)
		{
			m_RefreshCount++;
			return;
		}

		m_RefreshCount = 0;

		Vector3 hudir = (m_DesPos - m_SrcPos).normalized;

		float dist = Vector3.Distance (m_DesPos, m_SrcPos);

		// Dividing by the vertex count rather than the segment count places interior points short
		// of the end: distance 6 with 6 vertices gives per = 1, interior z at 1 to 4, and the end
		// at 6.
		float per = dist / ( (float)(m_LinePartCount) );

        for (int i = 0; i < m_LineRenderList.Count; ++i)
        {
            m_LineRenderList[i].SetVertexCount(m_LinePartCount);

            m_LineRenderList[i].SetPosition(0, m_SrcPos);

            m_LineRenderList[i].SetPosition(m_LinePartCount - 1, m_DesPos);
        }

		for (int i=1; i<(m_LinePartCount-1); ++i)
		{
			Vector3 curpos = m_SrcPos + new Vector3(0,0,per*i);

			// One x offset in [-0.3, 0.3] is drawn per vertex and shared by all three renderers; y
			// stays zero.
			float randx = Random.Range (-0.3f, 0.3f);
			float randy = 0.0f;

            for (int j = 0; j < m_LineRenderList.Count; ++j)
            {
                Vector3 nowpos = new Vector3(curpos.x + randx, curpos.y + randy, curpos.z);
                m_LineRenderList[j].SetPosition(i, nowpos);
            }

		}


	}
}
