/*
 * Activity result codes: OK is -1, canceled is 0 and RESULT_FIRST_USER is 1.
 */
using UnityEngine;
using LormeVel.FLE;

public enum AdroidActivityResultCodes {

	RESULT_OK			= -1,
	RESULT_CANCELED		= 0,
	RESULT_FIRST_USER	= 1
}
