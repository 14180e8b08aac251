/*
 * Two data send modes, with reliable as 0 and unreliable as 1.
 */
using UnityEngine;
using LormeVel.FLE;


public enum GameCenterDataSendType {
	RELIABLE = 0,
	UNRELIABLE = 1
}
