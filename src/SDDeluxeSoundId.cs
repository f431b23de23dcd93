/// <summary>
/// Rows of the sound table Resources/Tables/SDDeluxeSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum SDDeluxeSoundId
{
	SDDELUXE_BET_CHANGE = 0,
	SDDELUXE_BET_WIN = 1,
	SDDELUXE_BG_GAME = 2,
	SDDELUXE_CLICK = 3,
	SDDELUXE_CLICK_SPIN = 4,
	SDDELUXE_WIN_COIN_FLY = 5,
	SDDELUXE_WIN_WILD = 6,
	SDDELUXE_WHIRL_END = 7,
	SDDELUXE_WHIRL_START = 8,
	SDDELUXE_WIN_LINE = 9,
}
