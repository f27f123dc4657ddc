/// <summary>
/// Keeps a process-wide map from event name to one multicast callback, so code can subscribe,
/// unsubscribe and broadcast by string name. The AddSubscriber variants share one body. They append
/// the callback to an existing chain, or start a new chain headed by the shared no-op stored in
/// emptyCallback. The RemoveSubscriber variants detach a callback from a chain that already exists.
/// The Publish variants invoke the whole chain with the payload when the name is known. Numbered
/// variants of each operation have identical bodies, apart from which no-op handler an Add variant
/// would install first. The event-name fields supply the strings that callers pass as keys.
/// </summary>
public class EventBus
{
	/// <summary>
	/// These names are public static and not readonly, so an assignment changes the key that later
	/// Add and Publish calls use; keys match by exact, case-sensitive string equality.
	/// </summary>
	public static string OrientationChangeEvent = "ORIENTATION_CHANGE";

	public static string CoinsChangedEvent = "CHANGE_COINS";

	public static string BuySucceededEvent = "SUCCESS_BUY";

	public static string OpenGamesEvent = "OPEN_GAMES";

	public static string LoadMainConfigEvent = "LOAD_MAIN_CONFIG";

	public static string GameStateChangeEvent = "GAMESTATE_CHANGE";

	public static string ValidationSucceededEvent = "SUCCESS_VALIDATION";

	public static string ChangeUrlEvent = "CHANGE_URL";

	/// <summary>
	/// Each value is the chain built by Delegate.Combine, whose invocation order is the order of
	/// subscription; entries are added but never deleted.
	/// </summary>
	private static global::System.Collections.Generic.Dictionary<string, global::EventBus.EventCallback> subscribers = new global::System.Collections.Generic.Dictionary<string, global::EventBus.EventCallback>();

	/// <summary>
	/// Set once, by whichever Add variant first creates a new entry, and then reused as the head of
	/// every new chain. It is never reset to null, so later variants skip their own no-op
	/// assignment.
	/// </summary>
	private static global::EventBus.EventCallback emptyCallback;

	/// <summary>
	/// Subscribers and no-ops share this signature, which lets Delegate.Combine and Delegate.Remove
	/// join and split them into one multicast chain that can be cast back to EventCallback.
	/// </summary>
	public delegate void EventCallback(object payload);

	/// <summary>
	/// Delegate.Remove drops the last matching occurrence, so a callback added twice must be
	/// removed twice. An unknown name, or a callback not on the chain, leaves the map as it was.
	/// </summary>
	public static void RemoveSubscriber07(string eventName, global::EventBus.EventCallback callback)
	{
		// The guard keeps the indexer from throwing KeyNotFoundException for a name that was never
		// subscribed.
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			// Remove returns a plain Delegate, hence the cast; the entry is reassigned even when
			// nothing was removed.
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	/// <summary>
	/// Example: the first Add for "CHANGE_COINS" with h stores the chain [no-op, h]. A later Add
	/// with g makes it [no-op, h, g], and a Publish then calls no-op, h and g in that order.
	/// </summary>
	public static void AddSubscriber02(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			// Combine appends, so the new callback runs after all earlier ones; adding the same
			// callback again places a second copy that runs twice per Publish.
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			// The early return keeps an existing name away from Dictionary.Add, which throws
			// ArgumentException on a duplicate key.
			return;
		}
		// Because emptyCallback is never cleared, this branch assigns it at most once across all
		// Add variants together.
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler07;
		}
		// Delegates are immutable, so += builds a new chain in handler and leaves emptyCallback
		// holding only the no-op.
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		// A null callback leaves the stored chain as just the no-op, because Combine ignores a
		// null operand.
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// Matching compares method and target. Passing the same delegate instance, or a method group
	/// for the same method and target, removes the callback; a second lambda with an identical body
	/// is a different method and removes nothing.
	/// </summary>
	public static void RemoveSubscriber06(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void RemoveSubscriber08(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	/// <summary>
	/// Same steps as AddSubscriber02. The no-op named here is installed only if no earlier Add call
	/// has already taken the new-entry branch.
	/// </summary>
	public static void AddSubscriber05(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler04;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// Removing every real subscriber leaves the name in the map; Publish then still finds it and
	/// invokes only the no-op head.
	/// </summary>
	public static void RemoveSubscriber02(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	/// <summary>
	/// A null eventName makes ContainsKey throw ArgumentNullException before anything changes. The
	/// same holds for every Remove and Publish variant.
	/// </summary>
	public static void AddSubscriber08(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler05;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void AddSubscriber07(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler10;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// Code outside the class cannot name the private no-op head, so it cannot remove it; the entry
	/// therefore stays non-null and Publish invokes it without a null check.
	/// </summary>
	public static void RemoveSubscriber14(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void AddSubscriber01(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler01;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// Example: if AddSubscriber07 created the first entry, emptyCallback already holds
	/// NoOpHandler10. This variant then skips its NoOpHandler11 assignment, and new chains still
	/// start with NoOpHandler10.
	/// </summary>
	public static void AddSubscriber09(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler11;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// Runs the chain synchronously on the caller's thread, no-op first. An exception from one
	/// callback stops the callbacks after it and propagates to the publisher. An unknown name does
	/// nothing.
	/// </summary>
	public static void Publish01(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			// The chain is fetched once as an immutable delegate. Callbacks that subscribe or
			// unsubscribe while it runs do not change this invocation; their changes apply from
			// the next Publish.
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber03(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler10;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void RemoveSubscriber04(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void RemoveSubscriber10(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void RemoveSubscriber01(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	/// <summary>
	/// The payload travels as object, so each callback must cast it back to whatever type the
	/// publisher passed; a wrong cast throws inside that callback and stops the rest of the chain.
	/// </summary>
	public static void Publish02(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber04(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler08;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void RemoveSubscriber03(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void RemoveSubscriber05(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	/// <summary>
	/// A null payload is handed to each callback unchanged, and each callback must handle it
	/// itself.
	/// </summary>
	public static void Publish03(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber06(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler04;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void Publish04(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void RemoveSubscriber09(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void Publish13(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber10(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler05;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void Publish05(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void Publish06(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber11(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler03;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void RemoveSubscriber11(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void AddSubscriber12(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler06;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void AddSubscriber13(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler02;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void RemoveSubscriber12(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void AddSubscriber14(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler10;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void Publish07(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber15(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler04;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void RemoveSubscriber13(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Remove((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
		}
	}

	public static void Publish08(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber16(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler09;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void Publish09(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void Publish10(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber18(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler11;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	public static void Publish11(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void Publish12(string eventName, object payload)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName](payload);
		}
	}

	public static void AddSubscriber17(string eventName, global::EventBus.EventCallback callback)
	{
		if (EventBus.subscribers.ContainsKey(eventName))
		{
			EventBus.subscribers[eventName] = (global::EventBus.EventCallback)global::System.Delegate.Combine((global::System.Delegate)EventBus.subscribers[eventName], (global::System.Delegate)callback);
			return;
		}
		if (EventBus.emptyCallback == null)
		{
			EventBus.emptyCallback = EventBus.NoOpHandler09;
		}
		global::EventBus.EventCallback handler = EventBus.emptyCallback;
		handler += callback;
		EventBus.subscribers.Add(eventName, handler);
	}

	/// <summary>
	/// The empty bodies make the head of each chain harmless to invoke, and keep a chain non-null
	/// after all real subscribers are gone.
	/// </summary>
	private static void NoOpHandler01(object payload)
	{
	}

	private static void NoOpHandler02(object payload)
	{
	}

	private static void NoOpHandler03(object payload)
	{
	}

	private static void NoOpHandler04(object payload)
	{
	}

	private static void NoOpHandler05(object payload)
	{
	}

	private static void NoOpHandler06(object payload)
	{
	}

	private static void NoOpHandler07(object payload)
	{
	}

	private static void NoOpHandler08(object payload)
	{
	}

	private static void NoOpHandler09(object payload)
	{
	}

	private static void NoOpHandler10(object payload)
	{
	}

	private static void NoOpHandler11(object payload)
	{
	}
}
