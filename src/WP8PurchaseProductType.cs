/*
 * Two product types, with consumable as 0 and durable as 1.
 */
using UnityEngine;

public enum WP8PurchaseProductType {
	Consumable	= 0,
	Durable		= 1
}
