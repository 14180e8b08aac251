/*
 * Eight analytics hit types numbered 0 to 7, with PAGEVIEW first.
 */
using UnityEngine;
using LormeVel.FLE;

public enum GoogleAnalyticsHitType{
	PAGEVIEW = 0, 
	APPVIEW = 1,
	EVENT = 2, 
	TRANSACTION = 3, 
	ITEM = 4, 
	SOCIAL = 5, 
	EXCEPTION = 6, 
	TIMING = 7
}
