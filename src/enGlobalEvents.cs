/// <summary>
/// The numbers of the events GlobalEventNotify carries for the number games.
/// </summary>
public enum enGlobalEvents
{
	GAME_MESSAGE_NOTIFY = 9,
	ROOM_REVERT = 14,
	// The room's data (the lottery roots' 6), a game's word (cmd 109), the lottery's winning
	// numbers (cmd 107) and a draw's winners (cmd 108)
	ROOM_DATA = 6,
	LOBBY_WORD_GAME = 26,
	LOTTERY_WIN_NUMBER = 4001,
	LOTTERY_WIN_WINNER = 4002,
	// the language chosen (UISettingPage fires it as 5)
	CHANGE_LANGUAGE = 5
}
