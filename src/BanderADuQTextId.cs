/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_BanderADuQ, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum BanderADuQTextId
{
	KEY_GAME10BDADuQ_TITLE1 = 1,
	KEY_GAME10BDADuQ_TITLE2 = 2,
	KEY_GAME10BDADuQ_TITLE3 = 3,
}
