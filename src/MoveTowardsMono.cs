/*
 * Moves its object toward a target transform at 5 units per second and destroys it once within 0.3
 * units. Without a target it counts frames, never resetting the count, and destroys itself on the
 * 31st such frame.
 */
using UnityEngine;

public class MoveTowardsMono : MonoBehaviour
{
    private Transform aimTrans = null;
    private int index = 0;

    public void SetAinTrans(Transform _trans)
    {
        aimTrans = _trans;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (aimTrans == null)
        {
            index++;
            if (index > 30)
            {
                GameObject.Destroy(gameObject);
            }
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, aimTrans.position, 5f * Time.deltaTime);

        if (Vector3.Distance(transform.position, aimTrans.position) < 0.3f)
        {
            GameObject.Destroy(gameObject);
        }
	}
}
