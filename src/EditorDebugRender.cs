/*
 * Draws skill range shapes (circle, fan, rectangle, square) as blue debug lines on the XZ plane
 * that last a fraction of a second, so they stay visible when called every frame. Circle and fan
 * sample their points into one shared static list that each call clears first.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorDebugRender
{
    static List<Vector3> posList = new List<Vector3>();

    //圆  pos 点的坐标   r半径
    public static void DrawCircle(Vector3 pos, float r)
    {
        posList.Clear();
        // Angles step by 0.1 radian, giving 63 points from 0 to 6.2; the line after the loop
        // closes the gap back to the first point.
        for (float t = 0; t < 2*Mathf.PI; t+=0.1f)
        {
            float x = r*Mathf.Cos(t );
            float z = r*Mathf.Sin(t);
            Vector3 dir = new Vector3(x, 0, z);
            posList.Add(dir+pos);
        }

        for (int index = 0; index < posList.Count - 1; index ++)
        {
            Debug.DrawLine(posList[index], posList[index + 1], Color.blue,0.2f);
        }
        Debug.DrawLine(posList[posList.Count-1], posList[0], Color.blue, 0.2f);
    }

    //扇形   pos为 角色所在的位置   r 半径   rad角度
    public static void DrawFan(Vector3 pos, float r, float rad)
    {
        posList.Clear();

        // The arc is centred on 90 degrees, the +Z direction, with rad as the full angle in
        // radians clamped to 0 to 180 degrees; e.g. rad 1.0 spans about 1.07 to 2.07. The fan
        // never turns with any facing.
        float minAngle = Mathf.Clamp(90 * Mathf.Deg2Rad - 0.5f * rad, 0, 90* Mathf.Deg2Rad);
        float maxAngle =  Mathf.Clamp(90 * Mathf.Deg2Rad + 0.5f * rad,90*Mathf.Deg2Rad, 180 * Mathf.Deg2Rad);
        float t = minAngle;
        for (; t <= maxAngle; t += 0.1f)
        {
            float x = r * Mathf.Cos(t);
            float z = r * Mathf.Sin(t);
            Vector3 dir = new Vector3(x, 0, z);
            posList.Add(dir + pos);
        }

        if (posList.Count == 0)
            return;

        for (int index = 0; index < posList.Count - 1; index++)
        {
            Debug.DrawLine(posList[index], posList[index + 1], Color.blue, 0.1f);
        }
        Debug.DrawLine(posList[posList.Count - 1], posList[0], Color.blue, 0.1f);
        // These two lines join the arc ends to pos to form the wedge sides; the line before them
        // draws a chord across the arc.
        Debug.DrawLine(posList[posList.Count - 1], pos, Color.blue, 0.1f);
        Debug.DrawLine(posList[0], pos, Color.blue, 0.1f);
    }

    //长方形攻击范围     pos为角色所在的位置   dir 为目标的朝向   length 长方形的长度   width长方形的宽度
    public static void DrawRectangular(Vector3 pos, Vector3 dir, float length, float width)
    {
        dir.Normalize();

        // Crossing dir with up gives the horizontal side axis; the rectangle starts at pos and
        // extends length along dir, half the width to each side.
        Vector3 axis = Vector3.Cross(dir,Vector3.up);
        axis.y = 0;
        axis.Normalize();

        Vector3 p1 = pos + axis * width * 0.5f;
        Vector3 p2 = pos + axis * width * 0.5f + dir *length;
        Vector3 p3 = pos - axis * width * 0.5f + dir * length;
        Vector3 p4 = pos - axis * width * 0.5f;

        Debug.DrawLine(p1,p2, Color.blue, 0.1f);
        Debug.DrawLine(p2, p3, Color.blue, 0.1f);
        Debug.DrawLine(p3, p4, Color.blue, 0.1f);
        Debug.DrawLine(p4, p1, Color.blue, 0.1f);
    }

    //正方形攻击范围      pos为角色所在 位置   dir目标面向 Side为边长
    public static void DrawSquare(Vector3 pos,Vector3 dir,float Side)
    {
            dir.Normalize();

            Vector3 axis = Vector3.Cross(dir,Vector3.up);
            axis.y = 0;
            axis.Normalize();

            // Unlike the rectangle, the square is centred on pos, reaching half a side each way
            // along dir and the side axis.
            Vector3 p1 = pos + axis * Side * 0.5f - dir * Side * 0.5f;
            Vector3 p2 = pos + axis * Side * 0.5f +dir * Side * 0.5f;
            Vector3 p3 = pos - axis * Side * 0.5f +dir * Side * 0.5f;
            Vector3 p4 = pos - axis * Side * 0.5f - dir * Side*0.5f ;

            Debug.DrawLine(p1, p2, Color.blue, 0.1f);
            Debug.DrawLine(p2, p3, Color.blue, 0.1f);
            Debug.DrawLine(p3, p4, Color.blue, 0.1f);
            Debug.DrawLine(p4, p1, Color.blue, 0.1f);


    }

}
