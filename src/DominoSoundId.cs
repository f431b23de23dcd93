/// <summary>
/// Rows of the sound table Resources/Tables/Domino99Sound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum DominoSoundId
{
	DOMINO_ADD_CHIPS = 0,
	DOMINO_ALL_IN = 1,
	DOMINO_BACKGROUND = 2,
	DOMINO_BIG_WIN = 3,
	DOMINO_BI_SERIES = 4,
	DOMINO_CHECK = 5,
	DOMINO_CHIP = 6,
	DOMINO_CLICK = 7,
	DOMINO_CLOSE = 8,
	DOMINO_DEA_CARD = 9,
	DOMINO_DRAGE_CHIPS = 10,
	DOMINO_FLIPPING_CARDS = 11,
	DOMINO_FOLD = 12,
	DOMINO_GAME_IN = 13,
	DOMINO_JACKPOT = 14,
	DOMINO_NONE = 15,
	DOMINO_PEEP_CARD = 16,
	DOMINO_PLAYER_SIT = 17,
	DOMINO_SEND_CARD = 18,
	DOMINO_SIX_GOD = 19,
	DOMINO_SMALL_SERIES = 20,
	DOMINO_THROW_CARD = 21,
	DOMINO_TIME_OUT = 22,
	DOMINO_TRUN_ON = 23,
	DOMINO_TWIN_SERIES = 24,
	DOMINO_WIN = 25,
}
