/*
 * Routes client events by number: each number keeps one combined delegate, AddListener and
 * RemoveListener join or take out callbacks, and FireEvent calls them in the order added.
 */
using System.Collections.Generic;

public delegate void GlobalEventCallback(int eventId, object data);

/// <summary>
/// Events inside the client by number: listeners added for a number hear every FireEvent of it.
/// </summary>
public class GlobalEventNotify : RenteZo<GlobalEventNotify>
{
	private Dictionary<int, GlobalEventCallback> mListeners = new Dictionary<int, GlobalEventCallback>();

	public void AddListener(int eventId, GlobalEventCallback callback)
	{
		GlobalEventCallback listeners;
		mListeners.TryGetValue(eventId, out listeners);
		// A missing number leaves listeners null, and null + callback is just callback; adding one
		// callback twice makes it heard twice.
		mListeners[eventId] = listeners + callback;
	}

	public void RemoveListener(int eventId, GlobalEventCallback callback)
	{
		GlobalEventCallback listeners;
		if (mListeners.TryGetValue(eventId, out listeners))
		{
			// Removing the last callback stores null under the number, which FireEvent's null
			// check skips.
			mListeners[eventId] = listeners - callback;
		}
	}

	public void FireEvent(int eventId, object data)
	{
		GlobalEventCallback listeners;
		if (mListeners.TryGetValue(eventId, out listeners) && listeners != null)
		{
			listeners(eventId, data);
		}
	}
}
