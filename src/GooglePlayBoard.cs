/*
 * Collection types with GLOBAL 0 and FRIENDS 1, the reverse of GCCollectionType, plus three time
 * spans.
 */
using UnityEngine;

using LormeVel.FLE;

public enum GPCollectionType {
	GLOBAL  = 0,
	FRIENDS = 1
}

public enum GPBoardTimeSpan {
	TODAY    = 0,
	WEEK	 = 1,
	ALL_TIME = 2
}
