/*
 * Declares QTE states whose codes skip 6 and 7 and put move at 5.
 */
using UnityEngine;

public enum EQTEState
{
	QTE_null,
	QTE_move = 5,
    QTE_Up = 1,
    QTE_UPok,
    QTE_Down,
    QTE_DownOK,
    QTE_Door=8,
    QTE_DoorOpen=9,
}
