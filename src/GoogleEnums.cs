/*
 * Purchase states numbered 0 to 2 and three gender values, with Unknown as 0.
 */
using UnityEngine;
using LormeVel.FLE;

public enum GooglePurchaseState{

	PURCHASED	= 0,
	CANCELED	= 1,
	REFUNDED    = 2

}

public enum GoogleGender{
	Unknown = 0,
	Male = 1,
	Female =2
}
