/// <summary>
/// Rows of the sound table Resources/Tables/5DragonSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum FiveDragonSoundId
{
	FIVEDRAGON_BG_DRAGON = 0,
	FIVEDRAGON_BG_LOBBY = 1,
	FIVEDRAGON_CLICK = 2,
	FIVEDRAGON_CLICK_SPIN = 3,
	FIVEDRAGON_CREDIT_CHANGE = 4,
	FIVEDRAGON_FREEGAME_FIRE = 5,
	FIVEDRAGON_GAMBLE_TURN = 6,
	FIVEDRAGON_GAMBLE_WIN = 7,
	FIVEDRAGON_NONE = 8,
	FIVEDRAGON_SCATTER_HAVE = 9,
	FIVEDRAGON_WHIRL_END = 10,
	FIVEDRAGON_WHIRL_START = 11,
	FIVEDRAGON_WIN_LINE = 12,
	FIVEDRAGON_WIN_MEDIUM = 13,
	FIVEDRAGON_WIN_REDBAG_FREEGAME = 14,
	FIVEDRAGON_WIN_WILD_FREEGAME = 15,
}
