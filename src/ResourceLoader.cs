/*
 * Shared callback signatures. AstarFinsh receives a success flag and the array of path positions.
 */
using UnityEngine;

public delegate void CommonResLoadFinish();

public delegate void BackMoveCallBcak();

public delegate void CallBackObjPool();

public delegate void AstarFinsh(bool isSuccess, Vector3[] posList);
