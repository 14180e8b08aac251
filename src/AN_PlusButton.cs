/*
 * Defines plus-button sizes numbered 0 to 3 and annotation styles numbered 0 to 2.
 */
using UnityEngine;
using LormeVel.FLE;
public enum AN_PlusBtnSize{
	SIZE_SMALL 		= 0,
	SIZE_MEDIUM 	= 1,
	SIZE_TALL 		= 2,
	SIZE_STANDARD 	= 3
};

public enum AN_PlusBtnAnnotation{
	ANNOTATION_NONE 	= 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
};
