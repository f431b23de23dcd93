/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_cashcove, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum CashCoveTextId
{
	KEY_GAME18_DOWNLOAD_PROMPT_CONTENT = 1,
	KEY_GAME18_TEXT_WHIRL_LUCK = 2,
	KEY_GAME18_TEXT_WHIRL_OVER = 3,
	KEY_GAME18_TEXT_WHIRL_SPINE = 4,
	KEY_GAME18_TEXT_WHIRL_START = 5,
	KEY_GAME18_TEXT_WHIRL_START_FREE = 6,
	KEY_GAME18_TEXT_WHIRL_STATUS = 7,
	KEY_GAME18_TEXT_WHIRL_SYMBOL_THREE = 8,
	KEY_GAME18_TEXT_WHIRL_SYMBOL_TWO = 9,
}
