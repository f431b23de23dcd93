/// <summary>
/// Rows of the sound table Resources/Tables/SICBOSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum SicboSoundId
{
	SICBO_BG = 0,
	SICBO_CHIPS = 1,
	SICBO_CHIPS_ADD = 2,
	SICBO_CLICK = 3,
	SICBO_TICK = 4,
	SICBO_WIN = 5,
	SICBO_WIN_LUCK = 6,
}
