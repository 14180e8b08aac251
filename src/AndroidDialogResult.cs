/*
 * Six dialog outcomes numbered 0 to 5, running from YES to CLOSED.
 */
using UnityEngine;
using LormeVel.FLE;


public enum AndroidDialogResult {

	YES			= 0, 
	NO			= 1,
	RATED		= 2,
	REMIND		= 3,
	DECLINED	= 4,
	CLOSED		= 5
}
