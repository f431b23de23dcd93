/// <summary>
/// Numbers of GlobalEventNotify events the lobby's pages listen to.
/// </summary>
public enum GlobalEventType
{
	/// <summary>
	/// LobbyManager has the quick-seat tables of a game (GetQuickSeatConfig); the Big2 seat page
	/// listens to it as 19.
	/// </summary>
	SC_QUICKSEAT_INFO = 19,

	// The point table's events, fired by its root (RootForPointGame) from the room's messages.
	enGlobalEvent_GameStart = 51,
	enGlobalEvent_ClientStatusChanged = 52,
	enGlobalEvent_RoomMemberStatusChanged = 53,
	enGlobalEvent_UserAction = 54,
	enGlobalEvent_ApplyLeave = 55,
	enGlobalEvent_UpdateSitdown = 56,
	enGlobalEvent_JackPot_Push = 57,
	enGlobalEvent_GameReconnect = 58,

	/// <summary>
	/// A room page's table list arrived: the newcomer's guide may go on.
	/// </summary>
	ON_NEW_BIE_CONTROl = 43
}
