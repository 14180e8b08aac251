/*
 * Two gravity values, with TOP implicitly 0 and BOTTOM implicitly 1.
 */
using UnityEngine;

public enum iAdGravity {
	TOP,
	BOTTOM
}
