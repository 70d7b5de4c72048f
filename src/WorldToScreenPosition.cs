/*
 * Each frame, places this object 0.3 units above parentTrans, doing nothing while it is
 * unassigned.
 */
using UnityEngine;

public class WorldToScreenPosition : MonoBehaviour
{
    public Transform parentTrans;

    void Update()
    { 
        if (parentTrans == null)
        {
            return;
        }
        transform.position = new Vector3(parentTrans.position.x, parentTrans.position.y + 0.3f, parentTrans.position.z);
    }
}
