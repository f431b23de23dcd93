/// <summary>
/// Rows of the sound table Resources/Tables/CashCoveSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum CashCoveSoundId
{
	CASHCOVE_BET_CHANGE = 0,
	CASHCOVE_BG_DRAGON = 1,
	CASHCOVE_BG_FREEGAME = 2,
	CASHCOVE_CLICK = 3,
	CASHCOVE_CLICK_SPIN = 4,
	CASHCOVE_FREE_OVER = 5,
	CASHCOVE_FREE_TRIGER = 6,
	CASHCOVE_WIN_MASSIVE = 7,
	CASHCOVE_WHIRL_START = 8,
	CASHCOVE_WHIRL_END = 9,
	CASHCOVE_WIN_FISH = 10,
	CASHCOVE_WIN_LINE = 11,
}
