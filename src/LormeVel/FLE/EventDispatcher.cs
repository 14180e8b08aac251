using System.Collections.Generic;
using UnityEngine;

namespace LormeVel.FLE {

	/// <summary>
	/// Keeps listeners by event name; dispatch calls those added for that name.
	/// </summary>
	public class EventDispatcher : MonoBehaviour {

		private Dictionary<string, EventHandlerFunction> listeners = new Dictionary<string, EventHandlerFunction>();
		private Dictionary<string, DataEventHandlerFunction> dataListeners = new Dictionary<string, DataEventHandlerFunction>();

		public void addEventListener(string eventName, EventHandlerFunction handler) {
			EventHandlerFunction added;
			listeners.TryGetValue(eventName, out added);
			listeners[eventName] = added + handler;
		}

		public void addEventListener(string eventName, DataEventHandlerFunction handler) {
			DataEventHandlerFunction added;
			dataListeners.TryGetValue(eventName, out added);
			dataListeners[eventName] = added + handler;
		}

		public void dispatch(string eventName) {
			dispatch(eventName, null);
		}

		/// <summary>
		/// Listeners without data are called first, then those that take the event.
		/// </summary>
		public void dispatch(string eventName, object data) {
			EventHandlerFunction handler;
			if (listeners.TryGetValue(eventName, out handler)) {
				handler();
			}
			DataEventHandlerFunction dataHandler;
			if (dataListeners.TryGetValue(eventName, out dataHandler)) {
				dataHandler(new CEvent(eventName, data));
			}
		}
	}
}
