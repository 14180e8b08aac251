/*
 * Three achievement sort orders with explicit values 0 to 2.
 */
using UnityEngine;
using LormeVel.FLE;


public enum GP_AchievementSortOrder {
	SORT_ORDER_MISSING		= 0,
	SORT_ORDER_RECENTLY_UPDATED	= 1,
	SORT_ORDER_EARNED			= 2
}
