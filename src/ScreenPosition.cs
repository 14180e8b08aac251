/*
 * Nine screen positions with implicit values 0 to 8, listed row by row from upper-left to
 * lower-right.
 */
using UnityEngine;
using LormeVel.FLE;

public enum ScreenPosition {

	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}
