/*
 * Four purchase codes with implicit values 0 to 3, in the order declared.
 */
using UnityEngine;

public enum WP8PurchaseCodes {
	SUCCSES,
	CANCELED,
	ERROR,
	PURCHASED
}
