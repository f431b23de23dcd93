/// <summary>
/// Every handler body is empty, so room responses, requests, notices, state changes, joins, leaves,
/// timeouts, warnings and errors all arrive here and have no effect.
/// </summary>
public class RoomEventHandler : RoomSession.SessionListenerBase
{
	public RoomEventHandler ()
	{
	}

	public void HandleResponse (string name, RoomSession.RoomEventInfo info)
	{
	}

	public void HandleSessionClosed (RoomSession session)
	{
	}

	public void HandleRequest (string a, RoomSession.RoomEventInfo b)
	{
	}

	public void HandleInfo (string a)
	{
	}

	public void HandleSession (RoomSession a)
	{
	}

	public void HandleNotice (string message)
	{
	}

	public void HandlePairMessage (string a, string b)
	{
	}

	public void HandleStateChange (RoomSession session)
	{
	}

	public void HandleNamedValue (string name, string value)
	{
	}

	public void HandleTimeout (string message)
	{
	}

	public void HandleLeave (string message)
	{
	}

	public void HandleJoin (RoomSession a)
	{
	}

	public void HandleWarning (string a)
	{
	}

	public void HandleError (string a)
	{
	}
}
