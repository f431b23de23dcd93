/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_sddeluxe, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum SDDeluxeTextId
{
	KEY_GAME20_DOWNLOAD_PROMPT_CONTENT = 1,
	KEY_GAME20_RULE_ODDS = 2,
}
