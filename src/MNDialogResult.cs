/*
 * Six dialog outcomes numbered 0 to 5, with the same values as AndroidDialogResult.
 */
using UnityEngine;
using LormeVel.FLE;


public enum MNDialogResult {

	YES			= 0, 
	NO			= 1,
	RATED		= 2,
	REMIND		= 3,
	DECLINED	= 4,
	CLOSED		= 5
}
