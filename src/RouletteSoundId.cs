/// <summary>
/// Rows of the sound table Resources/Tables/RouletteSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum RouletteSoundId
{
	ROULETTE_BETCONFIRM = 0,
	ROULETTE_BETWIN = 1,
	ROULETTE_BG = 2,
	ROULETTE_CHIPADDON = 3,
	ROULETTE_CHIPS = 4,
	ROULETTE_CLICK2 = 5,
	ROULETTE_LUCKYWIN = 6,
	ROULETTE_NOMOREBET = 7,
	ROULETTE_PLACEYOURBETS = 8,
	ROULETTE_STARTDEALING = 9,
	ROULETTE_TICK = 10,
}
