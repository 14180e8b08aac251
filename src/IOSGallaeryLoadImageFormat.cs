/*
 * Two image formats for loading, with PNG as 0 and JPEG as 1.
 */
using UnityEngine;
using LormeVel.FLE;

public enum IOSGallaeryLoadImageFormat {
	PNG		= 0,
	JPEG	= 1
}
