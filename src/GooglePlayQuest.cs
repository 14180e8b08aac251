using UnityEngine;
using LormeVel.FLE;


public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST	= 0,
	SORT_ORDER_ENDING_SOON_FIRST		= 1
}

/// <summary>
/// Quest states start at 1; zero, the default value, matches no state.
/// </summary>
public enum GP_QuestState {
	STATE_UPCOMING		= 1, //Quest is upcoming, some elements may not be defined.
	STATE_OPEN			= 2, //Quest is open for enrollment.
	STATE_ACCEPTED		= 3, //Player has accepted the quest.
	STATE_COMPLETED		= 4, //Player has completed the quest.
	STATE_EXPIRED		= 5, //Quest has expired.
	STATE_FAILED		= 6 //Quest has failed.
}
