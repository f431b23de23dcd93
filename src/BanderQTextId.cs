/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_BanderQ, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum BanderQTextId
{
	KEY_GAME9BDQ_RULE_TITLE1 = 1,
	KEY_GAME9BDQ_RULE_TITLE2 = 2,
	KEY_GAME9BDQ_RULE_TITLE3 = 3,
}
