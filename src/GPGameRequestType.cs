/*
 * Two game request kinds, gift as 1 and wish as 2, so no member holds 0.
 */
using LormeVel.FLE;


public enum GPGameRequestType {

	TYPE_GIFT		= 1,
	TYPE_WISH		= 2
}
