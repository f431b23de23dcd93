/// <summary>
/// Rows of the sound table Resources/Tables/7pokerSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum SevenPokerSoundId
{
	SevenPoker_BG = 0,
	SevenPoker_CARDTYPE_4OFKIND = 1,
	SevenPoker_CARDTYPE_5OFKIND = 2,
	SevenPoker_CARDTYPE_ROYALFLUSH = 3,
	SevenPoker_CARDTYPE_STRAIGHTFLUSH = 4,
	SevenPoker_CHIPS_MOVETO_TABLE = 5,
	SevenPoker_CHIPS_REDEEM = 6,
	SevenPoker_CHIPS_TAKEOUT = 7,
	SevenPoker_CLICK = 8,
	SevenPoker_CLOSE = 9,
	SevenPoker_FUL_GOLD = 10,
	SevenPoker_GAME_BET = 11,
	SevenPoker_GAME_FOLD = 12,
	SevenPoker_GAME_IN = 13,
	SevenPoker_GAME_LOSE = 14,
	SevenPoker_GAME_OUT = 15,
	SevenPoker_GAME_WIN = 16,
	SevenPoker_GAME_WIN_BIG = 17,
	SevenPoker_JIPPY_LOOP = 18,
	SevenPoker_JIPPY_WIN = 19,
}
