/// <summary>
/// The lobby core's event ids (GlobalEventNotify) that the point hall listens to and fires: the
/// room list and the seated counts that LobbyManager received, and the coins shown (the lobby's 18).
/// </summary>
public static class GameEventFile
{
	public enum EGameEventTypeCore
	{
		UPDATE_MONEY = 18,
		QUERY_ROOM_LIST_NOTIFY = 501,
		QUERY_ROOM_PLAYER_COUNT_NOTIFY = 502
	}
}

/// <summary>
/// The rooms of a stake, as QUERY_ROOM_LIST_NOTIFY carries them.
/// </summary>
public class RoomListEvent
{
	public ClientProto.SC_CMD_QUERY_ROOMLIST roomData;
}

/// <summary>
/// The players seated in the rooms of a stake, as QUERY_ROOM_PLAYER_COUNT_NOTIFY carries them.
/// </summary>
public class RoomPlayerCountEvent
{
	public ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT playerCount;
}
