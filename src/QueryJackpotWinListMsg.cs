/// <summary>
/// The jackpot winners the server listed for a game.
/// </summary>
public class QueryJackpotWinListMsg
{
	/// <summary>
	/// The GlobalEventNotify event that carries it (the jackpot page listens).
	/// </summary>
	public const int EventId = 15;

	public ClientProto.SC_CMD_QUERY_JACKPOT_WINLIST winList;
}
