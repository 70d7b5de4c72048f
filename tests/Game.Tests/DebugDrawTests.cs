/*
 * Checks that EditorDebugRender draws closed outlines by reading back Debug.DrawnLines as start
 * and end pairs; the list is cleared before each shape and at the end, so other tests start with
 * it empty.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DebugDrawTests
{
    [Fact]
    public void EditorDebugRenderDrawsClosedShapes()
    {
        Debug.DrawnLines.Clear();
        EditorDebugRender.DrawSquare(Vector3.zero, Vector3.forward, 2);
        Assert.Equal(4, Debug.DrawnLines.Count);
        // A square of size 2 centred on the origin has half size 1, so its first side runs from
        // (-1,0,-1) to (-1,0,1).
        Assert.Equal(new Vector3(-1, 0, -1), Debug.DrawnLines[0].Key);
        Assert.Equal(new Vector3(-1, 0, 1), Debug.DrawnLines[0].Value);
        Assert.Equal(Debug.DrawnLines[0].Key, Debug.DrawnLines[3].Value);

        Debug.DrawnLines.Clear();
        EditorDebugRender.DrawCircle(new Vector3(5, 0, 5), 2);
        // 63 samples from 0 to 6.2 radians and the closing line.
        Assert.Equal(63, Debug.DrawnLines.Count);
        // A radius of 2 at angle 0 around (5,0,5) gives (7,0,5), and the closing line returns to
        // that point.
        Assert.Equal(new Vector3(7, 0, 5), Debug.DrawnLines[0].Key);
        Assert.Equal(new Vector3(7, 0, 5), Debug.DrawnLines[62].Value);

        Debug.DrawnLines.Clear();
        EditorDebugRender.DrawFan(Vector3.zero, 3, 1.0f);
        // The fan's last segment ends at its centre, here the origin.
        Assert.Equal(new Vector3(0, 0, 0), Debug.DrawnLines[Debug.DrawnLines.Count - 1].Value);
        Debug.DrawnLines.Clear();
    }
}
