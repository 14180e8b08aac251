/*
 * Four log levels with implicit values 0 to 3, ordered from VERBOSE to ERROR.
 */
using UnityEngine;


using LormeVel.FLE;


public enum GPLogLevel {
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}
