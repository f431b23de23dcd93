/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_Lottery, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum LotteryTextId
{
	KEY_CNTYPETYPEB = 1,
	KEY_GAMETYPE_2DFRONT = 2,
	KEY_GAMETYPE_2DMIDDLE = 3,
	KEY_GAMETYPE_2DREAR = 4,
	// Game15Item reads BIG + 1 as small and ODD + 1 as even.
	KEY_GAMETYPE_BIG = 5,
	KEY_GAMETYPE_Small = 6,
	KEY_GAMETYPE_Edge = 7,
	KEY_GAMETYPE_REAR = 8,
	KEY_GAMETYPE_FRONT = 9,
	KEY_GAMETYPE_GUESS = 10,
	KEY_GAMETYPE_Head = 11,
	KEY_GAMETYPE_MIDDLE = 12,
	KEY_GAMETYPE_MIDDLE1 = 13,
	KEY_GAMETYPE_ODD = 14,
	KEY_GAMETYPE_Even = 15,
	KEY_GAMETYPE_Big = 16,
	KEY_GAMETYPE_Tail = 17,
}
