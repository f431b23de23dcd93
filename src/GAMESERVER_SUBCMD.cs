/// <summary>
/// The sub-commands of the slot games' messages (cmd 31, gameid "19", "20", "21"), as the clients send
/// them and the server answers.
/// </summary>
public enum GAMESERVER_SUBCMD
{
	SUBS_GAME_START = 1,
	SUBS_GAME_SMALLGAME_START = 2,
	SUBS_IS_ONLINE = 3,
	SUBS_LEAVE = 8,
	SUBS_BROAD_CHANGE_BET = 10,
	SUBS_GM_MESSAGE = 12,
	SUBS_SET_AUTO_TIMES = 15,
	SUBS_QUERY_ROOM_HISTROY_DETAIL = 16,
	SUBS_STOP_SHOWRESULT = 17,
	SUBS_REFRESH_BALANCE = 18,
	SUBS_HOLD_REEL = 19,
	SUBS_QUERY_ROOMLIST = 20,
}
