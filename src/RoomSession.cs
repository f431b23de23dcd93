/// <summary>
/// A room session's listener contract and event data, as RoomEventHandler uses them.
/// </summary>
public class RoomSession
{
	public interface SessionListenerBase
	{
	}

	public class RoomEventInfo
	{
	}
}
