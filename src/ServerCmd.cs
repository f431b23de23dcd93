/// <summary>
/// The cmd numbers of the server's messages, as the client sends and receives them; NetManager
/// dispatches received messages by this value.
/// </summary>
public enum ServerCmd
{
	CMD_LOGIN = 1,
	CMD_REGISTER = 2,
	CMD_GAMELIST = 3,
	CMD_SERVERLIST = 4,
	CMD_ASSET_CHG = 5,
	CMD_SET_PLAYER_INFO = 6,
	CMD_QUICK_MATCH = 27,
	CMD_ROOM_ENTER = 28,
	CMD_ROOM_SITDOWN = 29,
	CMD_ROOM_STANDUP = 30,
	CMD_GAME_MESSAGE = 31,
	CMD_ROOM_BACKLOBBY = 32,
	CMD_QUERY_MAILBOX = 39,
	CMD_READ_MAIL = 40,
	CMD_SEND_MAIL = 41,
	CMD_QUERY_CURRENTFIXROOM = 46,
	CMD_RECONNECT_LOGIN = 52,
	CMD_QUERY_RULES_NEWS = 66,
	CMD_GET_URL_AD = 83,
	CMD_OPEN_INPUT_MONEY = 87,
	CMD_WIN_WINNER = 108
}
