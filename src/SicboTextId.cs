/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_sicbo, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum SicboTextId
{
	KEY_GAME13_BOX_CONTENT_LEAVE = 1,
	KEY_GAME13_BOX_TITLE_LEAVE = 2,
	KEY_GAME13_PROMPT_BET_2XBET = 3,
	KEY_GAME13_PROMPT_BET_CLEAR = 4,
	KEY_GAME13_PROMPT_BET_SAME = 5,
	KEY_GAME13_PROMPT_BET_UNDO = 6,
	KEY_GAME13_PROMPT_CHIPS_NOTENOUGT = 7,
	KEY_GAME13_PROMPT_CONFIRM_ERROR = 8,
	KEY_GAME13_PROMPT_INPUT_ERROR = 9,
	KEY_GAME13_TITLE = 10,
}
