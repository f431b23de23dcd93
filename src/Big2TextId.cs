/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_Big2, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum Big2TextId
{
	KEY_GAME14_MUSTHAVECARD = 1,
	KEY_GAME14_MinBuyIn = 2,
	KEY_GAME14_PassTitle = 3,
	KEY_GAME14_MOVE_START = 4,
	KEY_GAME14_MOVE_PLAY = 5,
	KEY_GAME14_MOVE_PASS = 6,
	KEY_GAME14_MOVE_WIN = 7,
}
