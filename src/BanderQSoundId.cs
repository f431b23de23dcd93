/// <summary>
/// Rows of the sound table Resources/Tables/BanderQSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BanderQSoundId
{
	BANDERQ_UICLICK = 0,
	BANDERQ_UICLOSE = 1,
}
