/*
 * Four picker modes numbered 1 to 4, so no member holds 0.
 */
using UnityEngine;

using LormeVel.FLE;

public enum IOSDateTimePickerMode{


	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountDownTimer = 4
	
}
