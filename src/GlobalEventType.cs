/// <summary>
/// Numbers of GlobalEventNotify events the lobby's pages listen to.
/// </summary>
public enum GlobalEventType
{
	/// <summary>
	/// LobbyManager has the quick-seat tables of a game (GetQuickSeatConfig).
	/// </summary>
	SC_QUICKSEAT_INFO = 28,

	// P12
	/// <summary>
	/// A room page's table list arrived: the newcomer's guide may go on.
	/// </summary>
	ON_NEW_BIE_CONTROl = 43
}
