/*
 * Two ad engine choices, with iAdAppNetwork as 0 and GoogleMobileAd as 1.
 */
using UnityEngine;
using LormeVel.FLE;

public enum UM_IOSAdEngineOprions {

	iAdAppNetwork		= 0, 
	GoogleMobileAd		= 1
}
