/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_BanderSK, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum BanderSKTextId
{
	Key_GAME11BDSK_RULE_TITLE1 = 1,
	Key_GAME11BDSK_RULE_TITLE2 = 2,
	Key_GAME11BDSK_RULE_TITLE3 = 3,
	Key_GAME11BDSK_RULE_TITLE4 = 4,
}
