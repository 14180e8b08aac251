/*
 * Five dialog outcomes numbered 0 to 4, the same set as IOSDialogResult.
 */
using UnityEngine;
using LormeVel.FLE;


public enum WP8DialogResult {
	
	YES			= 0, 
	NO			= 1,
	RATED		= 2,
	REMIND		= 3,
	DECLINED	= 4
}
