/*
 * Declares a callback type that receives the GameObject created for a bullet.
 */
using UnityEngine;

public delegate void BulletCreateFinish(GameObject obj);
