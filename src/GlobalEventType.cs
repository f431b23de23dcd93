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

	// P12
	/// <summary>
	/// A room page's table list arrived: the newcomer's guide may go on.
	/// </summary>
	ON_NEW_BIE_CONTROl = 43
}
