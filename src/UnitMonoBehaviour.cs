/*
 * Component that records the UID of the unit owning this object.
 */
using UnityEngine;

public class UnitMonoBehaviour : MonoBehaviour
{
    public long OwnerUID;
	
}
