using ClientProto;

/// <summary>
/// Names of the games by their type, from the game list the server sends after login.
/// </summary>
public static class GameTypeUtil
{
	/// <summary>
	/// The listed name of the game, or the type itself when the list does not hold it.
	/// </summary>
	public static string GetLabelByGameType(string gameType)
	{
		SC_CMD_GAMELIST_body gameList = RenteZo<LoginManager>.GetInstance().GetGameListBody();
		if (gameList != null && gameList.gamelist != null)
		{
			for (int i = 0; i < gameList.gamelist.Length; i++)
			{
				if (gameList.gamelist[i].gameid == gameType)
				{
					return gameList.gamelist[i].name;
				}
			}
		}
		return gameType;
	}
}
