/// <summary>
/// Rows of the sound table Resources/Tables/BirdsPartySound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BirdsPartySoundId
{
	BIRDSPARTY_BET = 0,
	BIRDSPARTY_BET_ADD = 1,
	BIRDSPARTY_BG_FREE = 2,
	BIRDSPARTY_BUTTON_CLICL = 3,
	BIRDSPARTY_BUTTON_SPIN = 4,
	BIRDSPARTY_COIN_RAINING = 5,
	BIRDSPARTY_ELIMINATE = 6,
	BIRDSPARTY_LEVEL_CHANGE = 7,
	BIRDSPARTY_WIN_BIG = 8,
	BIRDSPARTY_WIN_FREE = 9,
}
