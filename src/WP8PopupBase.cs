/*
 * Holds the title and message used by event-dispatching popup components.
 */
using UnityEngine;

public class WP8PopupBase : LormeVel.FLE.EventDispatcher {

	public string title;
	public string message;
}
