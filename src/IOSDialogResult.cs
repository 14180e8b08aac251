/*
 * Five dialog outcomes numbered 0 to 4; unlike AndroidDialogResult, there is no CLOSED value.
 */
using UnityEngine;
using LormeVel.FLE;


public enum IOSDialogResult {

	YES		= 0, 
	NO		= 1,
	RATED	= 2,
	REMIND	= 3,
	DECLINED = 4

}
