/// <summary>
/// Rows of the sound table Resources/Tables/BanderDaDuSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BanderDaDuSoundId
{
	BANDERDADU_BG = 0,
	BANDERDADU_PLAYRSELF = 1,
	BANDERDADU_START = 2,
	BANDERDADU_TIME = 3,
	BANDERDADU_UICLICK = 4,
	BANDERDADU_UICLOSE = 5,
	BANDERDADU_WIN = 6,
}
