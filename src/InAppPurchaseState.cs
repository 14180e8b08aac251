/*
 * Four purchase states with implicit values 0 to 3, in the order declared.
 */
using UnityEngine;


using LormeVel.FLE;


public enum InAppPurchaseState {
	Purchased,
	Failed,
	Deferred,
	Restored
}
