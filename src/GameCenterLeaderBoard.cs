/*
 * Collection and time span choices; here GLOBAL is 1 and FRIENDS is 0.
 */
using UnityEngine;
using LormeVel.FLE;

public enum GCCollectionType  {
	GLOBAL	= 1,
	FRIENDS	= 0
}

public enum GCBoardTimeSpan {
	TODAY    = 0,
	WEEK	 = 1,
	ALL_TIME = 2
}
