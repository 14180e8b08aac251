/*
 * A single ad engine choice, GoogleMobileAd, whose value 0 is also the enum default.
 */
using UnityEngine;

using LormeVel.FLE;

public enum UM_WP8AdEngineOprions {
	GoogleMobileAd = 0
}
