/*
 * Four connection states, with UNDEFINED as 0 and DISCONNECTED as 3.
 */
using UnityEngine;

using LormeVel.FLE;

public enum UM_ConnectionState {

	UNDEFINED					= 0, 
	CONNECTING					= 1,
	CONNECTED					= 2,
	DISCONNECTED				= 3
}
