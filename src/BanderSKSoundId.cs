/// <summary>
/// Rows of the sound table Resources/Tables/BanderSKSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BanderSKSoundId
{
	BANDERSK_UICLICK = 0,
	BANDERSK_UICLOSE = 1,
	BANDERSK_SENDCHIP = 2,
}
