/*
 * Names two camera capture kinds, with a thumbnail as 0 and a full-size photo as 1.
 */
using UnityEngine;

using LormeVel.FLE;

public enum AN_CameraCaptureType{
	Thumbnail 	= 0,
	FullSizePhoto = 1
}
