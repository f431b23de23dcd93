/// <summary>
/// Rows of the sound table Resources/Tables/BanderADuQSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BanderADuQSoundId
{
	BANDERADuQ_BG = 0,
	BANDERADuQ_LOST = 1,
	BANDERADuQ_PLAYRSELF = 2,
	BANDERADuQ_SEE = 3,
	BANDERADuQ_START = 4,
	BANDERADuQ_TIME = 5,
	BANDERADuQ_UICLICK = 6,
	BANDERADuQ_UICLOSE = 7,
	BANDERADuQ_WIN = 8,
}
